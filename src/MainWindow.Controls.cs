using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Shapes;

namespace TelviLix
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Kept as a field, unlike the other menu items, which are locals.
        /// </summary>
        internal MenuItem menuOpen;
        internal MenuItem menuAbout;
        /// <summary>
        /// Root layout grid. Rows 0 and 2 size to content and row 1 takes the rest.
        /// </summary>
        internal Grid grid1;
        internal Label label1;
        /// <summary>
        /// Has no handler here, so its state is only read, not reacted to.
        /// </summary>
        internal CheckBox checkBox_SimulateComm;
        internal CheckBox checkBox_AutoExitMsgBox;
        /// <summary>
        /// Selection changes are handled by treeView1_SelectedItemChanged.
        /// </summary>
        internal TreeView treeView1;
        internal GroupBox groupBox1;
        /// <summary>
        /// Its value is processed on LostFocus, so typing alone does not apply it.
        /// </summary>
        internal TextBox textBox_SlvID;
        internal Label label44;
        /// <summary>
        /// Its value is processed on LostFocus, like textBox_SlvID.
        /// </summary>
        internal TextBox textBox_UID1;
        internal Label label45;
        internal TextBox textBox_SetI2CAddr;
        internal TextBox textBox_SetChipID;
        internal Button btn_ReadID;
        internal Button btn_WriteID;
        /// <summary>
        /// Placed in grid row 2 below the body.
        /// </summary>
        internal StatusBar statusBar1;
        /// <summary>
        /// The only item in the status bar.
        /// </summary>
        internal Ellipse StatusLed;
        /// <summary>
        /// Fills the body area left over after the side panel docks left, because it is the body's
        /// last child.
        /// </summary>
        internal TabControl tabControl1;
        internal TabItem tabItem7;
        internal GroupBox groupBox_TempParamCfg;
        internal Label label115;
        internal Label label116;
        internal Label label117;
        internal Label label118;
        internal Label label119;
        internal Label label120;
        internal Label label121;
        internal Label label122;
        internal Label label123;
        internal Label label124;
        internal Label label125;
        internal Label label126;
        internal Label label127;
        internal Label label128;
        internal Label label129;
        internal Label label130;
        /// <summary>
        /// Its SelectionChanged fires whenever SelectedIndex is set in code, not only on user
        /// input.
        /// </summary>
        internal ComboBox comboBox_HallMode;
        internal RadioButton radioBtn_HallComMd0;
        internal RadioButton radioBtn_HallComMd1;
        internal RadioButton radioBtn_HallComMd3;
        internal RadioButton radioBtn_Hall0RevDis;
        internal RadioButton radioBtn_Hall0RevEn;
        internal RadioButton radioBtn_Hall1RevDis;
        internal RadioButton radioBtn_Hall1RevEn;
        internal RadioButton radioBtn_Hall2RevDis;
        internal RadioButton radioBtn_Hall2RevEn;
        internal ComboBox comboBox_HallFgMd;
        internal RadioButton radioBtn_HallForMdDis;
        internal RadioButton radioBtn_HallForMDEn;
        internal RadioButton radioBtn_HallStaMdDis;
        internal RadioButton radioBtn_HallStaMdEn;
        internal RadioButton radioBtn_HallCorMdDis;
        internal RadioButton radioBtn_HallCorMdEn;
        internal RadioButton radioBtn_HallPllDis;
        internal RadioButton radioBtn_HallPllEn;
        internal RadioButton radioBtn_HallLockSwiDis;
        internal RadioButton radioBtn_HallLockSwiEn;
        internal RadioButton radioBtn_HallStaOpDis;
        internal RadioButton radioBtn_HallStaOpEn;
        internal RadioButton radioBtn_HallCalMdDis;
        internal RadioButton radioBtn_HallCallMdEn;
        internal RadioButton radioBtn_HallSvMdDis;
        internal RadioButton radioBtn_HallSvMdEn;
        internal RadioButton radioBtn_HallLockExtEn;
        internal RadioButton radioBtn_HallLockExtDis;
        /// <summary>
        /// Paired with textBlock_HallLockSel, which shows its value.
        /// </summary>
        internal Slider slider_HallLockSel;
        internal TextBlock textBlock_HallLockSel;
        internal Slider slider_HallSwiMd;
        internal TextBlock textBlock_HallSwiMd;
        internal Label label_HallPu;
        internal RadioButton radioBtn_HallPu0;
        internal RadioButton radioBtn_HallPu1;
        internal GroupBox groupBox_HallLeadAngle;
        internal Label label131;
        /// <summary>
        /// The nine lead-angle sliders each have their own ValueChanged handler and a matching text
        /// block.
        /// </summary>
        internal Slider slider_HallLa0;
        internal TextBlock textBlock_HallLa0;
        internal Label label132;
        internal Slider slider_HallLa125;
        internal TextBlock textBlock_HallLa125;
        internal Label label133;
        internal Slider slider_HallLa250;
        internal TextBlock textBlock_HallLa250;
        internal Label label134;
        internal Slider slider_HallLa375;
        internal TextBlock textBlock_HallLa375;
        internal Label label135;
        internal Slider slider_HallLa500;
        internal TextBlock textBlock_HallLa500;
        internal Label label136;
        internal Slider slider_HallLa625;
        internal TextBlock textBlock_HallLa625;
        internal Label label137;
        internal Slider slider_HallLa750;
        internal TextBlock textBlock_HallLa750;
        internal Label label138;
        internal Slider slider_HallLa875;
        internal TextBlock textBlock_HallLa875;
        internal Label label139;
        internal Slider slider_HallLa999;
        internal TextBlock textBlock_HallLa999;
        /// <summary>
        /// These labels carry no handlers and are only added for display.
        /// </summary>
        internal Grid grid_HallLACurve;
        /// <summary>
        /// Display-only label, like label115.
        /// </summary>
        internal ContentControl contentCtrl_HallLaCurve;
        /// <summary>
        /// Display-only label, like label115.
        /// </summary>
        internal TextBlock textBlock_HallLaCurvePosition;
        /// <summary>
        /// Display-only label, like label115.
        /// </summary>
        internal RadioButton radioBtn_HallLimSel0;
        /// <summary>
        /// Display-only label, like label115.
        /// </summary>
        internal RadioButton radioBtn_HallLimSel1;
        /// <summary>
        /// Display-only label, like label115.
        /// </summary>
        internal RadioButton radioBtn_HallRsv1_0;
        /// <summary>
        /// Display-only label, like label115.
        /// </summary>
        internal RadioButton radioBtn_HallRsv1_1;
        /// <summary>
        /// Display-only label, like label115.
        /// </summary>
        internal TabItem tabItem1;
        /// <summary>
        /// Display-only label, like label115.
        /// </summary>
        internal GroupBox groupBox_mortorHwParam;
        /// <summary>
        /// Display-only label, like label115.
        /// </summary>
        internal Label label_JiDuiShu;
        /// <summary>
        /// Display-only label, like label115.
        /// </summary>
        internal TextBox textBox_JiDuiShu;
        /// <summary>
        /// Display-only label, like label115.
        /// </summary>
        internal Label label_DianZu;
        /// <summary>
        /// Display-only label, like label115.
        /// </summary>
        internal TextBox textBox_DianZu;
        /// <summary>
        /// Display-only label, like label115.
        /// </summary>
        internal Label label_DianGan;
        /// <summary>
        /// Display-only label, like label115.
        /// </summary>
        internal TextBox textBox_DianGan;
        /// <summary>
        /// Display-only label, like label115.
        /// </summary>
        internal Label label_FanDianDongShi;
        internal TextBox textBox_FanDianDongShi;
        internal Label label_CaiYandDianZu;
        internal TextBox textBox_CaiYandDianZu;
        internal Label label_FanDaBeiShu;
        internal ComboBox comboBox_FanDaBeiShu;
        internal TextBox textBox_RV;
        internal RadioButton radioButton_VdcAdj12;
        internal RadioButton radioButton_VdcAdj65;
        internal GroupBox groupBox_FOCParamerters;
        internal Label label_SMPMode;
        internal ComboBox comboBox_SMPMode;
        internal Label label10;
        internal Slider slider_BaseFreq;
        internal TextBlock txtBlock_BaseFreq;
        internal Label label_BaseFreq;
        internal Label label_PllSmo;
        internal RadioButton radioButton_PllSmo_Dis;
        internal RadioButton radioButton_PllSmo_En;
        internal Label label11;
        /// <summary>
        /// Has no ValueChanged handler here, unlike slider_BaseFreq.
        /// </summary>
        internal Slider slider_SampleTime;
        internal TextBlock txtBlock_SampleTime;
        internal Label label_SampleTime;
        internal Label label_AOEN;
        internal UniformGrid uniform_AOEN;
        /// <summary>
        /// Not given a GroupName, so it is exclusive only within uniform_AOEN.
        /// </summary>
        internal RadioButton radioBtn_MfpDis;
        internal RadioButton radioBtn_MfpEn;
        internal Label label12;
        internal Slider slider_SPDBw;
        internal TextBlock txtBlock_SpdBw;
        internal Label label_AOEK3;
        internal TextBox textBox_MfpEk3;
        internal Label label_EBWMode;
        internal Slider slider_EBWMode;
        internal TextBlock txtBlock_EBwMode;
        internal Label label5;
        internal UniformGrid uniform_label5;
        internal RadioButton radioButton_StaPll_Dis;
        internal RadioButton radioButton_StaPll_En;
        internal Label label14;
        internal Slider slider_LeadAngle;
        internal TextBlock txtBlock_LeadAngle;
        internal Label label_Angle;
        internal Label label6;
        internal ComboBox cmb_SegEn;
        internal Label label15;
        internal Slider slider_EKNum;
        internal TextBlock txtBlock_EKNum;
        internal Label label_SinAtan;
        internal RadioButton radioButton_Atan_Dis;
        internal RadioButton radioButton_Atan_En;
        internal Label label_TSMIN;
        internal Slider slider_TSMIN;
        internal TextBlock txtBlock_TSMIN;
        internal Label label9;
        internal UniformGrid uniform_label9;
        internal RadioButton radioButton_NewSingle_Dis;
        internal RadioButton radioButton_NewSingle_En;
        internal Label label_DTSEL0;
        internal Slider slider_DTSEL;
        /// <summary>
        /// Hosts txtBlock_DTSEL as its single Child.
        /// </summary>
        internal BulletDecorator bullet_DTSEL;
        internal TextBlock txtBlock_DTSEL;
        internal Label label_DTSEL;
        internal DockPanel dockpanel;
        internal Label label_EBW;
        internal TextBox textBox_EBw;
        internal Label label_AtoBw;
        internal TextBox textBox_AtoBw;
        internal Label label_KSILDE;
        internal Slider slider_KSILDE;
        internal TextBlock txtBlock_KSILDE;
        internal GroupBox groupBox_StartConfig;
        internal ComboBox comboBox_ContrlMode;
        internal TextBox textBox_StartDuty_Setup;
        internal TextBox textBox_StartCurrent;
        internal Slider slider_EFreQAcc;
        internal TextBlock textBlock_EFreQAcc;
        internal Slider slider_EFreQMin;
        internal TextBlock textBlock_EFreQMin;
        internal RadioButton radioButton_CloSpeed_0x;
        internal RadioButton radioButton_CloSpeed_1x;
        internal RadioButton radioButton_CloSpeed_2x;
        internal RadioButton radioButton_CloSpeed_4x;
        internal Label label29;
        internal RadioButton radioButton_EFreQHold_1x;
        internal RadioButton radioButton_EFreQHold_2x;
        internal RadioButton radioButton_EFreQHold_4x;
        internal RadioButton radioButton_EFreQHold_8x;
        internal GroupBox groupBox_RunConfig;
        internal TextBox textBox_DQKp;
        internal RadioButton radioButton_StaIncTime_1s;
        internal RadioButton radioButton_StaIncTime_2s;
        internal RadioButton radioButton_StaIncTime_4s;
        internal RadioButton radioButton_StaIncTime_6s;
        internal TextBox textBox_DQKi;
        internal Slider slider_StbInc;
        internal TextBlock textBlock_StbInc;
        internal TextBox textBox_WKp;
        internal Slider slider_StaInc;
        internal TextBlock textBlock_StaInc;
        internal TextBox textBox_WKi;
        internal RadioButton radioBtn_ITripEn0;
        internal RadioButton radioBtn_ITripEn1;
        /// <summary>
        /// Display-only label for slider_tblock.
        /// </summary>
        internal Label tblock_label;
        internal Slider slider_tblock;
        internal TextBlock textBlock_tblock;
        internal TabItem tabItem2;
        internal GroupBox groupBox_AligneCfg;
        internal Label label52;
        internal Label label53;
        internal Label label54;
        internal Label label56;
        internal Label label55;
        internal RadioButton radioBtn_RPD10_6us;
        internal RadioButton radioBtn_RPD10_4us;
        internal RadioButton radioBtn_RPD11_2us;
        internal RadioButton radioBtn_RPD11_4us;
        internal Slider slider_RPD12;
        internal TextBlock textBlock_RPD12;
        internal RadioButton radioBtn_RPD20_6us;
        internal RadioButton radioBtn_RPD20_4us;
        internal Slider slider_RPD21;
        internal TextBlock textBlock_RPD21;
        internal GroupBox groupBox_ShunniWindConfig;
        internal Label label_RSD230;
        internal Label label_RSD31;
        internal Label label_RsdFltSel;
        internal Label label_RvsAlignEn;
        internal UniformGrid uniform_RvsAlignEn;
        internal RadioButton radioBtn_RvsAlignEn0;
        internal RadioButton radioBtn_RvsAlignEn1;
        internal UniformGrid uniform_RsdFltSel;
        internal RadioButton radioBtn_IsdFltSel0;
        internal RadioButton radioBtn_IsdFltSel1;
        internal RadioButton radioBtn_IsdFltSel2;
        internal RadioButton radioBtn_IsdFltSel3;
        internal RadioButton radioBtn_ThresholdL;
        internal RadioButton radioBtn_ThresholdH;
        internal Slider slider_IsdMd2Time;
        internal TextBlock textBlock_IsdMd2Time;
        internal WrapPanel HA_du_ti;
        internal Label label_hadu;
        internal TextBox textBox_HaDu;
        internal Label label_hati;
        internal TextBox textBox_HaTi;
        internal Label label_HallAlignSpeed;
        internal TextBox textBox_HallAlignSpeed;
        internal Label label_RsdBrakeEn;
        internal ComboBox comboBox_RsdBrakeEn;
        internal GroupBox groupBox_FGRD;
        internal Label label_FgIdleSet;
        internal UniformGrid uniform_FgIdleSet;
        internal RadioButton radioBtn_FgIdleSetDis;
        internal RadioButton radioBtn_FgIdleSetEn;
        internal Label label_RSDPU;
        internal UniformGrid uniform_RSDPU;
        internal RadioButton radioBtn_RdsPu0;
        internal RadioButton radioBtn_RdsPu1;
        internal Label label_FgRdMd;
        internal ComboBox comboBox_FgRdMd;
        internal Label label_RdRev;
        internal UniformGrid uniform_RdRev;
        internal RadioButton radioBtn_LowSpdEn0;
        internal RadioButton radioBtn_LowSpdEn1;
        internal Label label_FgMod;
        internal UniformGrid uniform_FgMod;
        internal RadioButton radioBtn_FgMod0;
        internal RadioButton radioBtn_FgMod1;
        internal Label label_FgPu;
        internal UniformGrid uniform_FgPu;
        internal RadioButton radioBtn_FgPu0;
        internal RadioButton radioBtn_FgPu1;
        internal Label label_FgTimeSel;
        internal UniformGrid uniform_FgTimeSel;
        internal RadioButton radioBtn_04s;
        internal RadioButton radioBtn_08s;
        internal RadioButton radioBtn_12s;
        internal RadioButton radioBtn_16s;
        internal GroupBox groupBox_OtherConfig;
        internal Label label41;
        internal RadioButton radioButton_PwmOnOffhys0;
        internal RadioButton radioButton_PwmOnOffhys1;
        internal RadioButton radioBtn_QuickStaDis;
        internal RadioButton radioBtn_QuickStaEn;
        internal TabItem tabItem3;
        internal GroupBox groupBox_ExtendCfg;
        internal Label label_ADCVRef;
        /// <summary>
        /// Its four buttons are exclusive only within this UniformGrid.
        /// </summary>
        internal UniformGrid radionBtn_vref;
        internal RadioButton radioBtn_45V;
        internal RadioButton radioBtn_50V;
        internal RadioButton radioBtn_30V;
        internal RadioButton radioBtn_40V;
        internal Label label_LimitSpeed;
        internal TextBox textBox_LimitSpeed;
        internal Label label_PwmOffDis;
        internal UniformGrid uniform_PwmOffDis;
        /// <summary>
        /// Reacts on Click, not Checked, so setting IsChecked in code does not run its handler.
        /// </summary>
        internal RadioButton radioBtn_PwmOffDis;
        internal RadioButton radioBtn_PwmOffEn;
        internal Label label_PwmRev;
        internal UniformGrid uniform_PwmRev;
        internal RadioButton radioBtn_PwmRevDis;
        internal RadioButton radioBtn_PwmRevEn;
        internal Label label_PwmFltEn;
        internal UniformGrid uniform_PwmFltEn;
        internal RadioButton radioBtn_PwmFltEn0;
        internal RadioButton radioBtn_PwmFltEn1;
        internal Label label_CurveEn;
        internal UniformGrid uniform_CurveEn;
        /// <summary>
        /// Reacts on Click, so only user clicks trigger the curve-speed logic.
        /// </summary>
        internal RadioButton radioBtn_CurveSpdDis;
        internal RadioButton radioBtn_CurveSpdEn;
        internal Label label_MinSpeed;
        internal TextBox textBox_MinSpeed;
        internal Label label_MaxSpeed;
        internal TextBox textBox_MaxSpeed;
        internal Label label_XMax;
        internal Slider slider_XMax;
        internal TextBox textBox_XMax;
        internal TextBlock textBlock_XMax;
        internal Label label_XMaxUnit;
        internal Label label_XON;
        internal Slider slider_XON;
        internal TextBox textBox_XON;
        internal TextBlock textBlock_XON;
        internal Label label_XON_Percent;
        internal GroupBox groupBox_speedctrl;
        internal Label label_SpdCtrlMode1;
        internal ComboBox comboBox_SpdCtrlMD1;
        internal Label label_StartClk1;
        internal ComboBox comboBox_StartClk1;
        internal Label label_SpeedVSet1;
        internal ComboBox comboBox_SpeedVSet1;
        internal GroupBox groupBox_CurveCfg;
        internal Label label_PwmX98;
        internal Label label_XON0;
        /// <summary>
        /// Reacts on Click, like radioBtn_PwmOffDis.
        /// </summary>
        internal RadioButton radioBtn_PwmX98Dis;
        internal RadioButton radioBtn_PwmX98En;
        internal Slider slider_XON0;
        internal TextBox textBox_XON0;
        internal TextBlock textBlock_XON0;
        internal Label label_XON0_Percent;
        internal Label label_RSDMode1;
        internal ComboBox comboBox_RSDMode1;
        internal Label label_RsdBrakeEn1;
        internal ComboBox comboBox_RsdBrakeEn1;
        internal Label label_ForwardStaSpeed1;
        internal UniformGrid uniform_ForwardStaSpeed1;
        internal RadioButton radioBtn_ForwardStaSpeed1_1x;
        internal RadioButton radioBtn_ForwardStaSpeed1_2x;
        internal RadioButton radioBtn_ForwardStaSpeed1_4x;
        internal RadioButton radioBtn_ForwardStaSpeed1_8x;
        internal Label label82_1;
        internal Slider slider_StaticSpeed1;
        internal TextBlock textBlock_StaticSpeed1;
        internal Label label_ReverseBrakeSpeed1;
        internal Slider slider_ReverseBrakeSpeed1;
        internal TextBlock textBlock_ReverseBrakeSpeed1;
        internal Label label_FgDiv1;
        internal ComboBox comboBox_FgDiv1;
        internal Label label_FgMul1;
        internal ComboBox comboBox_FgMul1;
        internal Label label_FgRdMd1;
        internal ComboBox comboBox_FgRdMd1;
        internal Label label_FgTimeSel1;
        internal UniformGrid uniform_FgTimeSel1;
        internal RadioButton radioBtn1_04s;
        internal RadioButton radioBtn1_08s;
        internal RadioButton radioBtn1_12s;
        internal RadioButton radioBtn1_16s;
        internal Label label_FgIdleSet1;
        internal UniformGrid uniform_FgIdleSet1;
        internal RadioButton radioBtn_FgIdleSetDis1;
        internal RadioButton radioBtn_FgIdleSetEn1;
        internal Label label_FgPu1;
        internal UniformGrid uniform_FgPu1;
        internal RadioButton radioBtn_FgPu0_1;
        internal RadioButton radioBtn_FgPu1_1;
        internal Label labelPwmOnOffhys1;
        internal UniformGrid uniform_PwmOnOffhys1;
        internal RadioButton radioButton_PwmOnOffhys0_1;
        internal RadioButton radioButton_PwmOnOffhys1_1;
        internal Label label_QuickSta1;
        internal UniformGrid uniform_QuickSta1;
        internal RadioButton radioBtn_QuickStaDis1;
        internal RadioButton radioBtn_QuickStaEn1;
        internal Label label_GliBlkEn1;
        internal UniformGrid uniform_GliBlkEn1;
        internal RadioButton radioBtn_GliBlkEn0_1;
        internal RadioButton radioBtn_GliBlkEn1_1;
        internal Label label_SpdCtrlMode2;
        internal ComboBox comboBox_SpdCtrlMD2;
        internal Label label_StartClk2;
        internal ComboBox comboBox_StartClk2;
        internal Label label_SpeedVSet2;
        internal ComboBox comboBox_SpeedVSet2;
        internal GroupBox groupBox_Curve;
        /// <summary>
        /// The grid handles MouseMove for pointer read-out on the curve.
        /// </summary>
        internal Grid gridCLCurve;
        internal Label labelPWM;
        internal Label labelRPM;
        /// <summary>
        /// Despite its name, this is a GroupBox on the speed tab, not a TabItem.
        /// </summary>
        internal GroupBox tabItem8_1;
        internal Label label49;
        internal ComboBox comboBox_RPDAlign;
        internal Label label50;
        internal Slider slider_AlignDuty;
        internal TextBlock textBlock_AlignDuty;
        internal Label label_AlignDutyUnit;
        internal Label label51;
        internal Slider slider_AlignTime;
        internal TextBlock textBlock_AlignTime;
        internal Label label_AlignTimeUnit;
        internal Label label_RSDMode;
        internal ComboBox comboBox_RSDMode;
        internal Label label82;
        internal Slider slider_StaticSpeed;
        internal TextBlock textBlock_StaticSpeed;
        internal Label label_ForwardStaSpeed;
        /// <summary>
        /// Despite its name, this is a UniformGrid that groups the four forward-speed buttons.
        /// </summary>
        internal UniformGrid readioBtn_ForwardStaSpeed;
        internal RadioButton radioBtn_ForwardStaSpeed_1x;
        internal RadioButton radioBtn_ForwardStaSpeed_2x;
        internal RadioButton radioBtn_ForwardStaSpeed_4x;
        internal RadioButton radioBtn_ForwardStaSpeed_8x;
        internal Label label_ReverseBrakeSpeed;
        internal Slider slider_ReverseBrakeSpeed;
        internal TextBlock textBlock_ReverseBrakeSpeed;
        internal Label label_FgDiv;
        internal ComboBox comboBox_FgDiv;
        internal Label label_FgMul;
        internal ComboBox comboBox_FgMul;
        internal ComboBox comboBox_SpdCtrlMD;
        internal Label start_clk_label;
        internal ComboBox comboBox_StartClk;
        internal Label speed_vset_label;
        internal ComboBox comboBox_SpeedVSet;
        internal Label gli_blk_en;
        internal UniformGrid radionBtn_gli_blk_en;
        internal RadioButton radioBtn_GliBlkEn0;
        internal RadioButton radioBtn_GliBlkEn1;
        internal TabItem tabItem8;
        /// <summary>
        /// The protection tab puts controls straight into the tab panel with no GroupBox.
        /// </summary>
        internal ComboBox comboBox_FaultRestoreTimes;
        internal Label label_LossPhase;
        internal RadioButton radioBtn_LossPhaseDis;
        internal RadioButton radioBtn_LossPhaseEn;
        internal TextBox textBox_LPNorhCur;
        internal RadioButton radioBtn_Lock0Dis;
        internal RadioButton radioBtn_Lock0En;
        internal Label label_LockMinSpeed;
        internal TextBox textBox_LockMinSpeed;
        internal Label label_Lock1;
        internal RadioButton radioBtn_Lock1Dis;
        internal RadioButton radioBtn_Lock1En;
        internal Label label_LockMaxSpeed;
        internal TextBox textBox_LockMaxSpeed;
        internal Label label_Lock2;
        internal RadioButton radioBtn_Lock2Dis;
        internal RadioButton radioBtn_Lock2En;
        internal Label label_LimitEn;
        internal ComboBox com_LimitEn;
        internal Label LockEmf;
        internal Slider slider_LockEmf;
        /// <summary>
        /// Its capitalised name differs from the other fields; references must match it exactly.
        /// </summary>
        internal TextBox TextBox_LockEmf;
        internal Label label_LimitITrip;
        internal Slider slider_LimitITrip;
        internal TextBox textBox_LimitITrip;
        internal Label label_LimitITripCalcul;
        internal Label label_ItripSrc;
        internal RadioButton radioBtn_ItripSrc0;
        internal RadioButton radioBtn_ItripSrc1;
        internal Label label_OcpDis;
        internal UniformGrid uniform_OcpDis;
        internal RadioButton radioBtn_OcpDis0;
        internal RadioButton radioBtn_OcpDis1;
        internal Label label_OcpDa;
        internal TextBox textBox_OcpDa;
        internal TextBlock textBlock_OcpDa_Voltage;
        internal Label label_OcpMod;
        internal UniformGrid uniform_OcpMod;
        internal RadioButton radioBtn_OcpMod0;
        internal RadioButton radioBtn_OcpMod1;
        internal RadioButton radioBtn_OcpMod2;
        internal Label label_OcpSel;
        internal UniformGrid uniform_OcpSel;
        internal RadioButton radioBtn_OcpSel0;
        internal RadioButton radioBtn_OcpSel1;
        internal RadioButton radioBtn_OcpSel2;
        internal RadioButton radioBtn_OcpSel3;
        internal Label label_OuvpThr;
        internal UniformGrid uniform_OuvpThr;
        internal RadioButton radioBtn_OuvpThr0;
        internal RadioButton radioBtn_OuvpThr1;
        internal Label uvlo_dis;
        internal ComboBox comboBox_uvlo_dis;
        internal Label label_OvpThr;
        internal Slider slider_OvpThr;
        internal TextBox textBox_OvpThr;
        internal Label label_OvpThrUnit;
        internal Label label_UvpThr;
        internal Slider slider_UvpThr;
        internal TextBox textBox_UvpThr;
        internal Label label_UvpThrUnit;
        internal Label label_OtpDis;
        internal UniformGrid uniform_OtpDis;
        internal RadioButton radioBtn_OtpDis0;
        internal RadioButton radioBtn_OtpDis1;
        internal Label label_OtpAdj;
        internal ComboBox comboBox_OtpAdj;
        internal Label label_LtpSel;
        internal ComboBox comboBox_LtpSel;
        internal Label label_LtpAdj;
        internal ComboBox comboBox_LtpAdj;
        internal Label label_LcpDa;
        internal Slider slider_LcpDa;
        internal TextBox textBox_LcpDa;
        internal Label label_LcpDaCalcul;
        internal Label label_LimitMod;
        internal UniformGrid uniform_LimitMod;
        internal RadioButton radioBtn_LimitMod1;
        internal RadioButton radioBtn_LimitMod2;
        internal RadioButton radioBtn_LimitMod3;
        internal RadioButton radioBtn_LimitMod4;
        internal Label label_LcpSel;
        internal ComboBox comboBox_LcpSel;
        internal Label label_IripRe;
        internal UniformGrid uniform_IripRe;
        internal RadioButton radioBtn_IripRe0;
        internal RadioButton radioBtn_IripRe1;
        internal Slider slider_LockEmfThd;
        internal TextBlock textBlock_LockEmfThd;
        internal RadioButton radioBtn_CarrierSel0;
        internal RadioButton radioBtn_CarrierSel1;
        internal RadioButton radioBtn_CarrierSel2;
        internal RadioButton radioBtn_CarrierSel3;
        internal ComboBox comboBox_SlpDis;
        internal ComboBox comboBox_IdleBrakeEn;
        internal RadioButton radioBtn_McOffSel0;
        internal RadioButton radioBtn_McOffSel1;
        internal RadioButton radioBtn_McOffSel2;
        internal RadioButton radioBtn_McOffSel3;
        internal Label idle_time;
        internal UniformGrid uniformgrid_idle_time;
        internal RadioButton radioBtn_IdleTime0;
        internal RadioButton radioBtn_IdleTime1;
        internal RadioButton radioBtn_IdleTime2;
        internal RadioButton radioBtn_IdleTime3;
        internal Label spd_blk0;
        internal WrapPanel spd_blk0_wrapPanel;
        internal TextBox textBox_SpdBlk0;
        internal TextBlock textBlock_SpdBlk0_InSpeed;
        internal TextBlock textBlock_SpdBlk0_OutSpeed;
        internal Label spd_blk1;
        internal WrapPanel spd_blk1_wrapPanel;
        internal TextBox textBox_SpdBlk1;
        internal TextBlock textBlock_SpdBlk1_InSpeed;
        internal TextBlock textBlock_SpdBlk1_OutSpeed;
        internal Label spd_blk2;
        internal WrapPanel spd_blk2_wrapPanel;
        internal TextBox textBox_SpdBlk2;
        internal TextBlock textBlock_SpdBlk2_InSpeed;
        internal TextBlock textBlock_SpdBlk2_OutSpeed;
        internal Label spd_blk_wid;
        internal WrapPanel spd_blk_wid_wrapPanel;
        internal TextBox textBox_SpdBlkWid;
        internal TextBlock textBlock_SpdBlkWid_Speed;
        internal Label thecomp_sel;
        internal Slider slider_TheCompSel;
        /// <summary>
        /// Despite its name, this is a TextBlock, not a TextBox.
        /// </summary>
        internal TextBlock textBox_TheCompSel;
        internal Label pwr_flt_sel;
        internal UniformGrid uniformGrid_pwr_flt_sel;
        internal RadioButton radioBtn_PwrFltSel0;
        internal RadioButton radioBtn_PwrFltSel1;
        internal RadioButton radioBtn_PwrFltSel2;
        internal RadioButton radioBtn_PwrFltSel3;
        internal Label label_CmpModeSel;
        internal ComboBox comboBox_CmpModeSel;
        internal Label label_Cmp0Phy;
        internal UniformGrid uniform_Cmp0Phy;
        internal RadioButton radioBtn_Cmp0Phy0;
        internal RadioButton radioBtn_Cmp0Phy1;
        internal RadioButton radioBtn_Cmp0Phy2;
        internal RadioButton radioBtn_Cmp0Phy3;
        internal Label label_AmpSingle;
        internal UniformGrid uniformgrid_ampsingle;
        internal RadioButton radioBtn_AmpSingle0;
        internal RadioButton radioBtn_AmpSingle1;
        internal Label label_AmpFs;
        internal UniformGrid uniform_AmpFs;
        internal RadioButton radioBtn_AmpFs0;
        internal RadioButton radioBtn_AmpFs1;
        internal Label label_DirInv;
        internal UniformGrid uniform_DirInv;
        internal RadioButton radioBtn_DirInv0;
        internal RadioButton radioBtn_DirInv1;
        internal Label label_DirEn0;
        internal UniformGrid uniform_DirEn0;
        internal RadioButton radioBtn_DirEn00;
        internal RadioButton radioBtn_DirEn01;
        internal Label label_LimitSel;
        internal Slider slider_LimitSel;
        internal TextBlock textBlock_LimitSel;
        internal Label label_UdcUqEn;
        internal UniformGrid uniform_UdcUqEn;
        internal RadioButton radioBtn_UdcUqEn0;
        internal RadioButton radioBtn_UdcUqEn1;
        internal Label label_EtcEn;
        internal UniformGrid uniform_EtcEn;
        internal RadioButton radioBtn_EtcEn0;
        internal RadioButton radioBtn_EtcEn1;
        internal Label label_LowSpdSel;
        internal ComboBox cmb_LowSpdSel;
        internal Label label_ChargeSel;
        internal ComboBox com_ChargeSel;
        internal Label label_ThecompMd;
        internal UniformGrid uniform_ThecompMd;
        internal RadioButton radioBtn_ThecompMd0;
        internal RadioButton radioBtn_ThecompMd1;
        internal TabItem tabItem4;
        internal GroupBox groupBox4;
        internal Label label87;
        internal Label label88;
        internal RadioButton radioBtn_dbgmd0;
        internal RadioButton radioBtn_dbgmd1;
        internal RadioButton radioBtn_dbgmd2;
        internal RadioButton radioBtn_dbgmd3;
        internal Label label89;
        internal Label label90;
        internal Label label91;
        internal Label label92;
        internal Label label93;
        internal Slider slider_SpdCtrl;
        internal TextBox textBox_SpdCtrl;
        internal Label label94;
        internal RadioButton radioBtn_MotorDirDis;
        internal RadioButton radioBtn_MotorDirEn;
        internal RadioButton radioBtn_PwmDis;
        internal RadioButton radioBtn_PwmEn;
        internal ComboBox comboBox_FocDebug12;
        internal ComboBox comboBox_FocDebug34;
        internal TextBox textBox_MotorStatus;
        /// <summary>
        /// Display-only; it has no handler.
        /// </summary>
        internal Label lblMessage;
        internal Ellipse flagEllipse;
        internal Label label_Speed;
        internal TextBox textBox_TargetSpeed;
        internal Label label_rpm;
        internal GroupBox groupBox5;
        internal Label label30;
        internal TextBox textBox_FaultStatus;
        internal TextBox textBox_FaultStatus2;
        internal Ellipse ellipse_DuZhan;
        internal Ellipse ellipse_LossPhase;
        internal Ellipse ellipse_OverVoltage;
        internal Ellipse ellipse_uvpsw;
        internal Ellipse ellipse_OverTemp;
        internal Ellipse ellipse_OverCurrent;
        internal Ellipse ellipse_IrefErr;
        internal Ellipse ellipse_HallAbn;
        internal Label label_DuZhan;
        internal Label label_PhaseLoss;
        internal Label label_OVOL;
        internal Label label_UVPSW;
        internal Label label_TSD;
        internal Label label_OCP;
        internal Ellipse ellipse_UnderVoltage;
        internal Ellipse ellipse_ltp;
        internal Ellipse ellipse_lcpe;
        internal Ellipse ellipse_lcpi;
        internal Label label_UVOL;
        internal GroupBox groupBox7;
        internal Label label31;
        internal Label label_OMEGA;
        internal Label label_UDC;
        internal Label label_WOUT;
        internal Label label_UQ;
        internal Label label_UD;
        internal Label label_IA_MAX;
        internal Label label_IB_MAX;
        internal Label label_ITRIP;
        internal Label label_HallOmega;
        internal Label label_IPDPOSITION;
        internal TextBox textBox_THETA;
        internal TextBox textBox_OMEGA;
        internal TextBox textBox_UDC;
        internal TextBox textBox_WOUT;
        internal TextBox textBox_UQ;
        internal TextBox textBox_UD;
        internal TextBox textBox_IA_MAX;
        internal TextBox textBox_IB_MAX;
        internal TextBox textBox_ITRIP;
        internal TextBox textBox_HallOmega;
        internal TextBox textBox_IPDPOSITION;
        internal Label label_IA_AREF;
        internal Label label_IB_AREF;
        internal Label label_IC_AREF;
        internal Label label_EMF;
        internal Label label_PWM_REAL;
        internal Label label_IQFDB;
        internal Label label_tim_arr;
        internal Label label_IC_MAX;
        internal Label label_POWER;
        internal Label label_RSV;
        internal TextBox textBox_IA_AREF;
        internal TextBox textBox_IB_AREF;
        internal TextBox textBox_IC_AREF;
        internal TextBox textBox_EMF;
        internal TextBox textBox_PWM_REAL;
        internal TextBox textBox_IQFDB;
        internal TextBox textBox_tim_arr;
        internal TextBox textBox_IC_MAX;
        internal TextBox textBox_POWER;
        internal TextBox textBox_RSV;
        internal TextBox textBox_StatusReg_SpdCtrl;
        internal GroupBox groupBox2;
        internal Label label_OnOffEn;
        internal Label label_StartDuty;
        internal Label label_StopDuty;
        internal Label label_TotalCnt;
        internal Label label_StartTime;
        internal Label label_StopTime;
        internal Label label_ExeCnt;
        internal Label label_FailCnt;
        /// <summary>
        /// Reacts on Click, so it does not fire when set in code.
        /// </summary>
        internal CheckBox checkBox_EnNewOnOffTest;
        internal TextBox textBox_StartDuty;
        internal TextBox textBox_StopDuty;
        internal TextBox textBox_TotalOnOffCnt;
        internal TextBox textBox_StartDurationTime;
        internal TextBox textBox_StopDurationTime;
        internal TextBox textBox_DoneCnt;
        internal TextBox textBox_FailCnt;
        internal Label label_StartUnit;
        internal Label label_StopUnit;
        internal Label label_StartDurationUnit;
        internal Label label_StopDurationUnit;
        /// <summary>
        /// Only Checked is handled, so unchecking runs nothing.
        /// </summary>
        internal CheckBox checkBox_DirSwitch;
        internal TabItem tabItem5;
        internal GroupBox groupBox_TempSolution;
        internal Label label21;
        internal Label label22;
        internal Label label23;
        internal ComboBox comboBox_HallMd;
        internal ComboBox comboBox_HallSwiMd;
        internal ComboBox comboBox_PwmFlgSel;
        internal Label label73;
        internal Label label84;
        internal TextBox textBox_A8;
        internal Label label48;
        internal Label label57;
        internal Label label58;
        internal TextBox textBox_A9;
        internal TextBox textBox_AA;
        internal TextBox textBox_AB;
        internal TextBox textBox_AC;
        internal Label label59;
        internal Label label68;
        internal TextBox textBox_AD;
        internal Label label70;
        internal Label label71;
        internal Label label85;
        internal TextBox textBox_AE;
        internal TextBox textBox_AF;
        internal TextBox textBox_B0;
        internal TextBox textBox_B1;
        internal Label label43;
        internal Label label46;
        internal Label label47;
        internal TextBox textBox_B2;
        internal TextBox textBox_B3;
        internal TextBox textBox_B4;
        internal Label label95;
        internal Label label96;
        internal Label label97;
        internal TextBox textBox_B5;
        internal TextBox textBox_B6;
        internal TextBox textBox_B7;
        internal Label label98;
        internal TextBox textBox_94;
        internal Label label99;
        internal TextBox textBox_mpf_k3;
        internal Label label100;
        internal TextBox textBox_B8;
        internal Label label101;
        internal TextBox textBox_B9;
        internal Label label102;
        internal TextBox textBox_BA;
        internal Label label103;
        internal TextBox textBox_BB;
        internal Label label104;
        internal TextBox textBox_BC;
        internal Label label105;
        internal TextBox textBox_BD;
        internal Label label106;
        internal TextBox textBox_BE;
        internal Label label107;
        internal TextBox textBox_BF;
        internal Label label108;
        internal TextBox textBox_97;
        internal Label label109;
        internal TextBox textBox_98;
        internal Label label110;
        internal TextBox textBox_99;
        internal Label label111;
        internal TextBox textBox_9A;
        internal Label label112;
        internal TextBox textBox_9B;
        internal Label label113;
        internal TextBox textBox_A1;
        internal Label label114;
        internal TextBox textBox_A2;
        internal TabItem tabItem6;
        internal Button btn_Generate;
        internal Button btn_WriteEfuse;
        internal Button btn_Erase;
        internal Button btn_Verify;
        internal Button btn_Open;
        internal Label label_CodeFile;
        internal TextBox textBox_CodeFile;
        internal Label label_SrcCrc;
        internal Ellipse ellipse_Verify;
        internal Label label_TargetCrc;
        internal Label label_VerifyStatus;
        internal Label label_SrcCodeFile;
        internal Label label_ChipCode;
        /// <summary>
        /// Reacts on Click, like checkBox_EnNewOnOffTest.
        /// </summary>
        internal CheckBox checkBox_EnableWritingMode;
        internal Label label_WriteFile;
        internal Label label_VerifyFile;
        internal Label label_WriteTotalCnt;
        internal TextBox textBox_TotalCnt;
        internal Label label_WritePassedCnt;
        /// <summary>
        /// Handles both KeyDown and LostFocus, so the count can be committed either way.
        /// </summary>
        internal TextBox textBox_PassedCnt;
        internal Label label_WriteFailedCnt;
        internal TextBox textBox_FailedCnt;
        internal Label label_CodeFileAddress;
        internal Label label_Bin_I2CAddr;
        internal TabItem tabItemS6;
        /// <summary>
        /// Handles PreviewTextInput, which runs before the text changes and can reject the
        /// keystroke.
        /// </summary>
        internal TextBox textBox_RegBC;
        /// <summary>
        /// Handles PreviewTextInput, like textBox_RegBC.
        /// </summary>
        internal TextBox textBox_RegBD;
        internal Button btn_CodeTest;
        internal Button btnDebug;
        internal Button btnStartBw;
        internal Button btn_OnOffTest;

        /// <summary>
        /// Wraps a new WrapPanel in a ScrollViewer so a long tab can scroll instead of clipping.
        /// Appends the tab to the end of the control and returns the inner panel, which is where
        /// callers add children.
        /// </summary>
        private static WrapPanel AddTab(TabControl tabs, TabItem tab)
        {
            // Callers add to this panel, never to tab.Content, because the content is the
            // ScrollViewer.
            WrapPanel panel = new WrapPanel();
            tab.Content = new ScrollViewer { Content = panel };
            // Appending rather than inserting keeps tab order equal to call order.
            tabs.Items.Add(tab);
            return panel;
        }

        /// <summary>
        /// Makes a WrapPanel the group's content, appends the group to the parent, and returns the
        /// inner panel. The group is attached before it is filled, so children added later land in
        /// a live tree.
        /// </summary>
        private static WrapPanel AddGroup(Panel parent, GroupBox group)
        {
            WrapPanel panel = new WrapPanel();
            group.Content = panel;
            parent.Children.Add(group);
            return panel;
        }

        /// <summary>
        /// A shared GroupName makes buttons exclusive with every button of that name under the same
        /// root, whatever panel holds them. Buttons made with a plain new RadioButton() and no name
        /// are exclusive only among siblings of the same parent. That is why those are always
        /// placed alone inside their own UniformGrid.
        /// </summary>
        private static RadioButton NewRadio(string groupName)
        {
            // Two unrelated choices must never share a name string, or checking one would clear
            // the other.
            return new RadioButton { GroupName = groupName };
        }

        /// <summary>
        /// Fills a list that the code selects by index and no resource names with the plain
        /// entries "0" .. count-1.
        /// </summary>
        private static void AddIndexItems(ComboBox comboBox, int count)
        {
            for (int i = 0; i < count; i++)
                comboBox.Items.Add(i.ToString());
        }

        /// <summary>
        /// Keeps a slider and the text that HandleParamDisplay writes and ConverUIToParam reads in
        /// step both ways: text written there moves the slider, and a drag, snapped to the ticks,
        /// writes the tick value back in the culture both of them use.
        /// </summary>
        private static void BindSliderText(Slider slider, FrameworkElement text)
        {
            slider.IsSnapToTickEnabled = true;
            slider.SetBinding(RangeBase.ValueProperty, new Binding("Text") { Source = text, Mode = BindingMode.TwoWay, ConverterCulture = CultureInfo.CurrentCulture });
        }

        /// <summary>
        /// Builds the whole window tree in code rather than from markup. Window events are wired
        /// first, then the three-row grid: menu in row 0, body in row 1, status bar in row 2. Tabs
        /// appear in the order their AddTab calls run, so moving a block reorders the tabs on
        /// screen. Most handlers are attached before the control joins the tree. Any IsChecked,
        /// Value or SelectedIndex set later will therefore fire them.
        /// </summary>
        private void InitializeComponent()
        {
            WrapPanel tab;
            WrapPanel group;

            Loaded += Window_Loaded;
            Closing += Window_Closing;
            KeyDown += Window_KeyDown;

            grid1 = new Grid();
            grid1.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid1.RowDefinitions.Add(new RowDefinition());
            grid1.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            Content = grid1;

            /* Menu */
            Menu menu = new Menu();
            grid1.Children.Add(menu);
            menuOpen = new MenuItem();
            menuOpen.Click += menuOpen_Click;
            menu.Items.Add(menuOpen);
            MenuItem menuSave = new MenuItem();
            menuSave.Click += MenuSave_Click;
            menu.Items.Add(menuSave);
            MenuItem menuLoadDefaultCfg = new MenuItem();
            menuLoadDefaultCfg.Click += MenuLoadDefaultCfg_Click;
            menu.Items.Add(menuLoadDefaultCfg);
            MenuItem menuDebug = new MenuItem();
            menuDebug.Click += MenuDebug_Click;
            menu.Items.Add(menuDebug);
            MenuItem menuStop = new MenuItem();
            menuStop.Click += MenuStop_Click;
            menu.Items.Add(menuStop);
            menuAbout = new MenuItem();
            menuAbout.Click += menuAbout_Click;
            menu.Items.Add(menuAbout);

            DockPanel body = new DockPanel();
            Grid.SetRow(body, 1);
            grid1.Children.Add(body);

            /* Device side panel */
            StackPanel side = new StackPanel();
            DockPanel.SetDock(side, Dock.Left);
            body.Children.Add(side);
            side.Children.Add(label1 = new Label());
            side.Children.Add(checkBox_SimulateComm = new CheckBox());
            checkBox_AutoExitMsgBox = new CheckBox();
            checkBox_AutoExitMsgBox.Checked += checkBox_AutoExitMsgBox_Checked;
            checkBox_AutoExitMsgBox.Unchecked += checkBox_AutoExitMsgBox_Unchecked;
            side.Children.Add(checkBox_AutoExitMsgBox);
            treeView1 = new TreeView();
            treeView1.SelectedItemChanged += treeView1_SelectedItemChanged;
            side.Children.Add(treeView1);

            group = AddGroup(side, groupBox1 = new GroupBox());
            textBox_SlvID = new TextBox();
            textBox_SlvID.LostFocus += textBox_SlvID_LostFocus;
            group.Children.Add(textBox_SlvID);
            group.Children.Add(label44 = new Label());
            textBox_UID1 = new TextBox();
            textBox_UID1.LostFocus += textBox_UID1_LostFocus;
            group.Children.Add(textBox_UID1);
            group.Children.Add(label45 = new Label());
            group.Children.Add(textBox_SetI2CAddr = new TextBox());
            group.Children.Add(textBox_SetChipID = new TextBox());
            btn_ReadID = new Button();
            btn_ReadID.Click += btn_ReadID_Click;
            group.Children.Add(btn_ReadID);
            btn_WriteID = new Button();
            btn_WriteID.Click += btn_WriteID_Click;
            group.Children.Add(btn_WriteID);

            /* Status bar */
            statusBar1 = new StatusBar();
            Grid.SetRow(statusBar1, 2);
            grid1.Children.Add(statusBar1);
            statusBar1.Items.Add(StatusLed = new Ellipse());

            tabControl1 = new TabControl();
            tabControl1.SelectionChanged += tabControl1_SelectionChanged;
            body.Children.Add(tabControl1);

            /* Hall configuration */
            tab = AddTab(tabControl1, tabItem7 = new TabItem());
            group = AddGroup(tab, groupBox_TempParamCfg = new GroupBox());
            group.Children.Add(label115 = new Label());
            group.Children.Add(label116 = new Label());
            group.Children.Add(label117 = new Label());
            group.Children.Add(label118 = new Label());
            group.Children.Add(label119 = new Label());
            group.Children.Add(label120 = new Label());
            group.Children.Add(label121 = new Label());
            group.Children.Add(label122 = new Label());
            group.Children.Add(label123 = new Label());
            group.Children.Add(label124 = new Label());
            group.Children.Add(label125 = new Label());
            group.Children.Add(label126 = new Label());
            group.Children.Add(label127 = new Label());
            group.Children.Add(label128 = new Label());
            group.Children.Add(label129 = new Label());
            group.Children.Add(label130 = new Label());
            comboBox_HallMode = new ComboBox();
            comboBox_HallMode.SelectionChanged += comboBox_HallMode_SelectionChanged;
            group.Children.Add(comboBox_HallMode);
            group.Children.Add(radioBtn_HallComMd0 = NewRadio("HallComMd"));
            group.Children.Add(radioBtn_HallComMd1 = NewRadio("HallComMd"));
            group.Children.Add(radioBtn_HallComMd3 = NewRadio("HallComMd"));
            radioBtn_Hall0RevDis = NewRadio("Hall0Rev");
            radioBtn_Hall0RevDis.Checked += radioBtn_Hall0RevDis_Checked;
            group.Children.Add(radioBtn_Hall0RevDis);
            radioBtn_Hall0RevEn = NewRadio("Hall0Rev");
            radioBtn_Hall0RevEn.Checked += radioBtn_Hall0RevEn_Checked;
            group.Children.Add(radioBtn_Hall0RevEn);
            radioBtn_Hall1RevDis = NewRadio("Hall1Rev");
            radioBtn_Hall1RevDis.Checked += radioBtn_Hall1RevDis_Checked;
            group.Children.Add(radioBtn_Hall1RevDis);
            radioBtn_Hall1RevEn = NewRadio("Hall1Rev");
            radioBtn_Hall1RevEn.Checked += radioBtn_Hall1RevEn_Checked;
            group.Children.Add(radioBtn_Hall1RevEn);
            radioBtn_Hall2RevDis = NewRadio("Hall2Rev");
            radioBtn_Hall2RevDis.Checked += radioBtn_Hall2RevDis_Checked;
            group.Children.Add(radioBtn_Hall2RevDis);
            radioBtn_Hall2RevEn = NewRadio("Hall2Rev");
            radioBtn_Hall2RevEn.Checked += radioBtn_Hall2RevEn_Checked;
            group.Children.Add(radioBtn_Hall2RevEn);
            comboBox_HallFgMd = new ComboBox();
            comboBox_HallFgMd.SelectionChanged += comboBox_HallFgMd_SelectionChanged;
            group.Children.Add(comboBox_HallFgMd);
            AddIndexItems(comboBox_HallFgMd, 3);
            group.Children.Add(radioBtn_HallForMdDis = NewRadio("HallForMd"));
            group.Children.Add(radioBtn_HallForMDEn = NewRadio("HallForMd"));
            group.Children.Add(radioBtn_HallStaMdDis = NewRadio("HallStaMd"));
            group.Children.Add(radioBtn_HallStaMdEn = NewRadio("HallStaMd"));
            radioBtn_HallCorMdDis = NewRadio("HallCorMd");
            radioBtn_HallCorMdDis.Checked += radioBtn_HallCorMdDis_Checked;
            group.Children.Add(radioBtn_HallCorMdDis);
            radioBtn_HallCorMdEn = NewRadio("HallCorMd");
            radioBtn_HallCorMdEn.Checked += radioBtn_HallCorMdEn_Checked;
            group.Children.Add(radioBtn_HallCorMdEn);
            group.Children.Add(radioBtn_HallPllDis = NewRadio("HallPll"));
            group.Children.Add(radioBtn_HallPllEn = NewRadio("HallPll"));
            group.Children.Add(radioBtn_HallLockSwiDis = NewRadio("HallLockSwi"));
            group.Children.Add(radioBtn_HallLockSwiEn = NewRadio("HallLockSwi"));
            group.Children.Add(radioBtn_HallStaOpDis = NewRadio("HallStaOp"));
            group.Children.Add(radioBtn_HallStaOpEn = NewRadio("HallStaOp"));
            group.Children.Add(radioBtn_HallCalMdDis = NewRadio("HallCalMd"));
            group.Children.Add(radioBtn_HallCallMdEn = NewRadio("HallCalMd"));
            radioBtn_HallSvMdDis = NewRadio("HallSvMd");
            radioBtn_HallSvMdDis.Checked += radioBtn_HallSvMdDis_Checked;
            group.Children.Add(radioBtn_HallSvMdDis);
            radioBtn_HallSvMdEn = NewRadio("HallSvMd");
            radioBtn_HallSvMdEn.Checked += radioBtn_HallSvMdEn_Checked;
            group.Children.Add(radioBtn_HallSvMdEn);
            group.Children.Add(radioBtn_HallLockExtEn = NewRadio("HallLockExt"));
            group.Children.Add(radioBtn_HallLockExtDis = NewRadio("HallLockExt"));
            slider_HallLockSel = new Slider();
            slider_HallLockSel.ValueChanged += slider_HallLockSel_ValueChanged;
            group.Children.Add(slider_HallLockSel);
            group.Children.Add(textBlock_HallLockSel = new TextBlock());
            slider_HallSwiMd = new Slider();
            slider_HallSwiMd.ValueChanged += slider_HallSwiMd_ValueChanged;
            group.Children.Add(slider_HallSwiMd);
            group.Children.Add(textBlock_HallSwiMd = new TextBlock());
            group.Children.Add(label_HallPu = new Label());
            group.Children.Add(radioBtn_HallPu0 = NewRadio("HallPu"));
            group.Children.Add(radioBtn_HallPu1 = NewRadio("HallPu"));

            group = AddGroup(tab, groupBox_HallLeadAngle = new GroupBox());
            group.Children.Add(label131 = new Label());
            slider_HallLa0 = new Slider();
            slider_HallLa0.ValueChanged += slider_HallLa0_ValueChanged;
            group.Children.Add(slider_HallLa0);
            group.Children.Add(textBlock_HallLa0 = new TextBlock());
            group.Children.Add(label132 = new Label());
            slider_HallLa125 = new Slider();
            slider_HallLa125.ValueChanged += slider_HallLa125_ValueChanged;
            group.Children.Add(slider_HallLa125);
            group.Children.Add(textBlock_HallLa125 = new TextBlock());
            group.Children.Add(label133 = new Label());
            slider_HallLa250 = new Slider();
            slider_HallLa250.ValueChanged += slider_HallLa250_ValueChanged;
            group.Children.Add(slider_HallLa250);
            group.Children.Add(textBlock_HallLa250 = new TextBlock());
            group.Children.Add(label134 = new Label());
            slider_HallLa375 = new Slider();
            slider_HallLa375.ValueChanged += slider_HallLa375_ValueChanged;
            group.Children.Add(slider_HallLa375);
            group.Children.Add(textBlock_HallLa375 = new TextBlock());
            group.Children.Add(label135 = new Label());
            slider_HallLa500 = new Slider();
            slider_HallLa500.ValueChanged += slider_HallLa500_ValueChanged;
            group.Children.Add(slider_HallLa500);
            group.Children.Add(textBlock_HallLa500 = new TextBlock());
            group.Children.Add(label136 = new Label());
            slider_HallLa625 = new Slider();
            slider_HallLa625.ValueChanged += slider_HallLa625_ValueChanged;
            group.Children.Add(slider_HallLa625);
            group.Children.Add(textBlock_HallLa625 = new TextBlock());
            group.Children.Add(label137 = new Label());
            slider_HallLa750 = new Slider();
            slider_HallLa750.ValueChanged += slider_HallLa750_ValueChanged;
            group.Children.Add(slider_HallLa750);
            group.Children.Add(textBlock_HallLa750 = new TextBlock());
            group.Children.Add(label138 = new Label());
            slider_HallLa875 = new Slider();
            slider_HallLa875.ValueChanged += slider_HallLa875_ValueChanged;
            group.Children.Add(slider_HallLa875);
            group.Children.Add(textBlock_HallLa875 = new TextBlock());
            group.Children.Add(label139 = new Label());
            slider_HallLa999 = new Slider();
            slider_HallLa999.ValueChanged += slider_HallLa999_ValueChanged;
            group.Children.Add(slider_HallLa999);
            group.Children.Add(textBlock_HallLa999 = new TextBlock());
            grid_HallLACurve = new Grid();
            grid_HallLACurve.MouseMove += grid_HallLACurve_MouseMove;
            group.Children.Add(grid_HallLACurve);
            grid_HallLACurve.Children.Add(contentCtrl_HallLaCurve = new ContentControl());
            grid_HallLACurve.Children.Add(textBlock_HallLaCurvePosition = new TextBlock());
            group.Children.Add(radioBtn_HallLimSel0 = NewRadio("HallLimSel"));
            group.Children.Add(radioBtn_HallLimSel1 = NewRadio("HallLimSel"));
            group.Children.Add(radioBtn_HallRsv1_0 = NewRadio("HallRsv1"));
            group.Children.Add(radioBtn_HallRsv1_1 = NewRadio("HallRsv1"));

            /* Motor and FOC parameters */
            tab = AddTab(tabControl1, tabItem1 = new TabItem());
            group = AddGroup(tab, groupBox_mortorHwParam = new GroupBox());
            group.Children.Add(label_JiDuiShu = new Label());
            textBox_JiDuiShu = new TextBox();
            textBox_JiDuiShu.LostFocus += textBox_JiDuiShu_LostFocus;
            textBox_JiDuiShu.KeyDown += textBox_JiDuiShu_KeyDown;
            group.Children.Add(textBox_JiDuiShu);
            group.Children.Add(label_DianZu = new Label());
            textBox_DianZu = new TextBox();
            textBox_DianZu.LostFocus += textBox_DianZu_LostFocus;
            group.Children.Add(textBox_DianZu);
            group.Children.Add(label_DianGan = new Label());
            textBox_DianGan = new TextBox();
            textBox_DianGan.LostFocus += textBox_DianGan_LostFocus;
            group.Children.Add(textBox_DianGan);
            group.Children.Add(label_FanDianDongShi = new Label());
            textBox_FanDianDongShi = new TextBox();
            textBox_FanDianDongShi.LostFocus += textBox_FanDianDongShi_LostFocus;
            group.Children.Add(textBox_FanDianDongShi);
            group.Children.Add(label_CaiYandDianZu = new Label());
            textBox_CaiYandDianZu = new TextBox();
            textBox_CaiYandDianZu.LostFocus += textBox_CaiYandDianZu_LostFocus;
            group.Children.Add(textBox_CaiYandDianZu);
            group.Children.Add(label_FanDaBeiShu = new Label());
            comboBox_FanDaBeiShu = new ComboBox();
            comboBox_FanDaBeiShu.SelectionChanged += comboBox_FanDaBeiShu_SelectionChanged;
            group.Children.Add(comboBox_FanDaBeiShu);
            textBox_RV = new TextBox();
            textBox_RV.LostFocus += textBox_RV_LostFocus;
            group.Children.Add(textBox_RV);
            radioButton_VdcAdj12 = NewRadio("VdcAdj");
            radioButton_VdcAdj12.Checked += radioButton_VdcAdj12_Checked;
            group.Children.Add(radioButton_VdcAdj12);
            radioButton_VdcAdj65 = NewRadio("VdcAdj");
            radioButton_VdcAdj65.Checked += radioButton_VdcAdj65_Checked;
            group.Children.Add(radioButton_VdcAdj65);

            group = AddGroup(tab, groupBox_FOCParamerters = new GroupBox());
            group.Children.Add(label_SMPMode = new Label());
            comboBox_SMPMode = new ComboBox();
            comboBox_SMPMode.SelectionChanged += comboBox_SMPMode_SelectionChanged;
            group.Children.Add(comboBox_SMPMode);
            group.Children.Add(label10 = new Label());
            slider_BaseFreq = new Slider();
            slider_BaseFreq.ValueChanged += slider_BaseFreq_ValueChanged;
            group.Children.Add(slider_BaseFreq);
            group.Children.Add(txtBlock_BaseFreq = new TextBlock());
            group.Children.Add(label_BaseFreq = new Label());
            group.Children.Add(label_PllSmo = new Label());
            radioButton_PllSmo_Dis = NewRadio("PllSmo");
            radioButton_PllSmo_Dis.Checked += radioButton_PllSmo_Dis_Checked;
            group.Children.Add(radioButton_PllSmo_Dis);
            radioButton_PllSmo_En = NewRadio("PllSmo");
            radioButton_PllSmo_En.Checked += radioButton_PllSmo_En_Checked;
            group.Children.Add(radioButton_PllSmo_En);
            group.Children.Add(label11 = new Label());
            group.Children.Add(slider_SampleTime = new Slider());
            group.Children.Add(txtBlock_SampleTime = new TextBlock());
            BindSliderText(slider_SampleTime, txtBlock_SampleTime);
            group.Children.Add(label_SampleTime = new Label());
            group.Children.Add(label_AOEN = new Label());
            group.Children.Add(uniform_AOEN = new UniformGrid());
            radioBtn_MfpDis = new RadioButton();
            radioBtn_MfpDis.Checked += radioBtn_MfpDis_Checked;
            uniform_AOEN.Children.Add(radioBtn_MfpDis);
            radioBtn_MfpEn = new RadioButton();
            radioBtn_MfpEn.Checked += radioBtn_MfpEn_Checked;
            uniform_AOEN.Children.Add(radioBtn_MfpEn);
            group.Children.Add(label12 = new Label());
            group.Children.Add(slider_SPDBw = new Slider());
            group.Children.Add(txtBlock_SpdBw = new TextBlock());
            BindSliderText(slider_SPDBw, txtBlock_SpdBw);
            group.Children.Add(label_AOEK3 = new Label());
            textBox_MfpEk3 = new TextBox();
            textBox_MfpEk3.LostFocus += textBox_MfpEk3_LostFocus;
            group.Children.Add(textBox_MfpEk3);
            group.Children.Add(label_EBWMode = new Label());
            group.Children.Add(slider_EBWMode = new Slider());
            group.Children.Add(txtBlock_EBwMode = new TextBlock());
            BindSliderText(slider_EBWMode, txtBlock_EBwMode);
            group.Children.Add(label5 = new Label());
            group.Children.Add(uniform_label5 = new UniformGrid());
            radioButton_StaPll_Dis = new RadioButton();
            radioButton_StaPll_Dis.Checked += radioButton_StaPll_Dis_Checked;
            uniform_label5.Children.Add(radioButton_StaPll_Dis);
            radioButton_StaPll_En = new RadioButton();
            radioButton_StaPll_En.Checked += radioButton_StaPll_En_Checked;
            uniform_label5.Children.Add(radioButton_StaPll_En);
            group.Children.Add(label14 = new Label());
            group.Children.Add(slider_LeadAngle = new Slider());
            group.Children.Add(txtBlock_LeadAngle = new TextBlock());
            BindSliderText(slider_LeadAngle, txtBlock_LeadAngle);
            group.Children.Add(label_Angle = new Label());
            group.Children.Add(label6 = new Label());
            cmb_SegEn = new ComboBox();
            cmb_SegEn.SelectionChanged += cmb_SegEn_SelectionChanged;
            group.Children.Add(cmb_SegEn);
            AddIndexItems(cmb_SegEn, 3);
            group.Children.Add(label15 = new Label());
            group.Children.Add(slider_EKNum = new Slider());
            group.Children.Add(txtBlock_EKNum = new TextBlock());
            BindSliderText(slider_EKNum, txtBlock_EKNum);
            group.Children.Add(label_SinAtan = new Label());
            group.Children.Add(radioButton_Atan_Dis = NewRadio("Atan"));
            group.Children.Add(radioButton_Atan_En = NewRadio("Atan"));
            group.Children.Add(label_TSMIN = new Label());
            group.Children.Add(slider_TSMIN = new Slider());
            group.Children.Add(txtBlock_TSMIN = new TextBlock());
            BindSliderText(slider_TSMIN, txtBlock_TSMIN);
            group.Children.Add(label9 = new Label());
            group.Children.Add(uniform_label9 = new UniformGrid());
            uniform_label9.Children.Add(radioButton_NewSingle_Dis = new RadioButton());
            uniform_label9.Children.Add(radioButton_NewSingle_En = new RadioButton());
            group.Children.Add(label_DTSEL0 = new Label());
            group.Children.Add(slider_DTSEL = new Slider());
            group.Children.Add(bullet_DTSEL = new BulletDecorator());
            bullet_DTSEL.Child = txtBlock_DTSEL = new TextBlock();
            BindSliderText(slider_DTSEL, txtBlock_DTSEL);
            group.Children.Add(label_DTSEL = new Label());
            group.Children.Add(dockpanel = new DockPanel());
            dockpanel.Children.Add(label_EBW = new Label());
            textBox_EBw = new TextBox();
            textBox_EBw.LostFocus += textBox_EBw_LostFocus;
            dockpanel.Children.Add(textBox_EBw);
            dockpanel.Children.Add(label_AtoBw = new Label());
            textBox_AtoBw = new TextBox();
            textBox_AtoBw.LostFocus += textBox_AtoBw_LostFocus;
            dockpanel.Children.Add(textBox_AtoBw);
            dockpanel.Children.Add(label_KSILDE = new Label());
            dockpanel.Children.Add(slider_KSILDE = new Slider());
            dockpanel.Children.Add(txtBlock_KSILDE = new TextBlock());
            BindSliderText(slider_KSILDE, txtBlock_KSILDE);

            group = AddGroup(tab, groupBox_StartConfig = new GroupBox());
            comboBox_ContrlMode = new ComboBox();
            comboBox_ContrlMode.SelectionChanged += comboBox_ContrlMode_SelectionChanged;
            group.Children.Add(comboBox_ContrlMode);
            textBox_StartDuty_Setup = new TextBox();
            textBox_StartDuty_Setup.LostFocus += textBox_StartDuty_Setup_LostFocus;
            group.Children.Add(textBox_StartDuty_Setup);
            textBox_StartCurrent = new TextBox();
            textBox_StartCurrent.LostFocus += textBox_StartCurrent_LostFocus;
            group.Children.Add(textBox_StartCurrent);
            group.Children.Add(slider_EFreQAcc = new Slider());
            group.Children.Add(textBlock_EFreQAcc = new TextBlock());
            BindSliderText(slider_EFreQAcc, textBlock_EFreQAcc);
            group.Children.Add(slider_EFreQMin = new Slider());
            group.Children.Add(textBlock_EFreQMin = new TextBlock());
            BindSliderText(slider_EFreQMin, textBlock_EFreQMin);
            group.Children.Add(radioButton_CloSpeed_0x = NewRadio("CloSpeed"));
            group.Children.Add(radioButton_CloSpeed_1x = NewRadio("CloSpeed"));
            group.Children.Add(radioButton_CloSpeed_2x = NewRadio("CloSpeed"));
            group.Children.Add(radioButton_CloSpeed_4x = NewRadio("CloSpeed"));
            group.Children.Add(label29 = new Label());
            group.Children.Add(radioButton_EFreQHold_1x = NewRadio("EFreQHold"));
            group.Children.Add(radioButton_EFreQHold_2x = NewRadio("EFreQHold"));
            group.Children.Add(radioButton_EFreQHold_4x = NewRadio("EFreQHold"));
            group.Children.Add(radioButton_EFreQHold_8x = NewRadio("EFreQHold"));

            group = AddGroup(tab, groupBox_RunConfig = new GroupBox());
            textBox_DQKp = new TextBox();
            textBox_DQKp.LostFocus += textBox_DQKp_LostFocus;
            group.Children.Add(textBox_DQKp);
            group.Children.Add(radioButton_StaIncTime_1s = NewRadio("StaIncTime"));
            group.Children.Add(radioButton_StaIncTime_2s = NewRadio("StaIncTime"));
            group.Children.Add(radioButton_StaIncTime_4s = NewRadio("StaIncTime"));
            group.Children.Add(radioButton_StaIncTime_6s = NewRadio("StaIncTime"));
            textBox_DQKi = new TextBox();
            textBox_DQKi.LostFocus += textBox_DQKi_LostFocus;
            group.Children.Add(textBox_DQKi);
            group.Children.Add(slider_StbInc = new Slider());
            group.Children.Add(textBlock_StbInc = new TextBlock());
            BindSliderText(slider_StbInc, textBlock_StbInc);
            textBox_WKp = new TextBox();
            textBox_WKp.LostFocus += textBox_WKp_LostFocus;
            group.Children.Add(textBox_WKp);
            group.Children.Add(slider_StaInc = new Slider());
            group.Children.Add(textBlock_StaInc = new TextBlock());
            BindSliderText(slider_StaInc, textBlock_StaInc);
            textBox_WKi = new TextBox();
            textBox_WKi.LostFocus += textBox_WKi_LostFocus;
            group.Children.Add(textBox_WKi);
            group.Children.Add(radioBtn_ITripEn0 = NewRadio("ITripEn"));
            group.Children.Add(radioBtn_ITripEn1 = NewRadio("ITripEn"));
            group.Children.Add(tblock_label = new Label());
            group.Children.Add(slider_tblock = new Slider());
            group.Children.Add(textBlock_tblock = new TextBlock());

            /* Align, reverse wind and FG configuration */
            tab = AddTab(tabControl1, tabItem2 = new TabItem());
            group = AddGroup(tab, groupBox_AligneCfg = new GroupBox());
            group.Children.Add(label52 = new Label());
            group.Children.Add(label53 = new Label());
            group.Children.Add(label54 = new Label());
            group.Children.Add(label56 = new Label());
            group.Children.Add(label55 = new Label());
            group.Children.Add(radioBtn_RPD10_6us = NewRadio("RPD10"));
            group.Children.Add(radioBtn_RPD10_4us = NewRadio("RPD10"));
            group.Children.Add(radioBtn_RPD11_2us = NewRadio("RPD11"));
            group.Children.Add(radioBtn_RPD11_4us = NewRadio("RPD11"));
            group.Children.Add(slider_RPD12 = new Slider());
            group.Children.Add(textBlock_RPD12 = new TextBlock());
            group.Children.Add(radioBtn_RPD20_6us = NewRadio("RPD20"));
            group.Children.Add(radioBtn_RPD20_4us = NewRadio("RPD20"));
            group.Children.Add(slider_RPD21 = new Slider());
            group.Children.Add(textBlock_RPD21 = new TextBlock());

            group = AddGroup(tab, groupBox_ShunniWindConfig = new GroupBox());
            group.Children.Add(label_RSD230 = new Label());
            group.Children.Add(label_RSD31 = new Label());
            group.Children.Add(label_RsdFltSel = new Label());
            group.Children.Add(label_RvsAlignEn = new Label());
            group.Children.Add(uniform_RvsAlignEn = new UniformGrid());
            radioBtn_RvsAlignEn0 = new RadioButton();
            radioBtn_RvsAlignEn0.Checked += radioBtn_RvsAlignEn0_Checked;
            uniform_RvsAlignEn.Children.Add(radioBtn_RvsAlignEn0);
            radioBtn_RvsAlignEn1 = new RadioButton();
            radioBtn_RvsAlignEn1.Checked += radioBtn_RvsAlignEn1_Checked;
            uniform_RvsAlignEn.Children.Add(radioBtn_RvsAlignEn1);
            group.Children.Add(uniform_RsdFltSel = new UniformGrid());
            uniform_RsdFltSel.Children.Add(radioBtn_IsdFltSel0 = new RadioButton());
            uniform_RsdFltSel.Children.Add(radioBtn_IsdFltSel1 = new RadioButton());
            uniform_RsdFltSel.Children.Add(radioBtn_IsdFltSel2 = new RadioButton());
            uniform_RsdFltSel.Children.Add(radioBtn_IsdFltSel3 = new RadioButton());
            group.Children.Add(radioBtn_ThresholdL = NewRadio("Threshold"));
            group.Children.Add(radioBtn_ThresholdH = NewRadio("Threshold"));
            slider_IsdMd2Time = new Slider();
            slider_IsdMd2Time.ValueChanged += slider_IsdMd2Time_ValueChanged;
            group.Children.Add(slider_IsdMd2Time);
            group.Children.Add(textBlock_IsdMd2Time = new TextBlock());
            group.Children.Add(HA_du_ti = new WrapPanel());
            HA_du_ti.Children.Add(label_hadu = new Label());
            HA_du_ti.Children.Add(textBox_HaDu = new TextBox());
            HA_du_ti.Children.Add(label_hati = new Label());
            HA_du_ti.Children.Add(textBox_HaTi = new TextBox());
            group.Children.Add(label_HallAlignSpeed = new Label());
            group.Children.Add(textBox_HallAlignSpeed = new TextBox());
            group.Children.Add(label_RsdBrakeEn = new Label());
            comboBox_RsdBrakeEn = new ComboBox();
            comboBox_RsdBrakeEn.SelectionChanged += comboBox_RsdBrakeEn_SelectionChanged;
            group.Children.Add(comboBox_RsdBrakeEn);

            group = AddGroup(tab, groupBox_FGRD = new GroupBox());
            group.Children.Add(label_FgIdleSet = new Label());
            group.Children.Add(uniform_FgIdleSet = new UniformGrid());
            uniform_FgIdleSet.Children.Add(radioBtn_FgIdleSetDis = new RadioButton());
            uniform_FgIdleSet.Children.Add(radioBtn_FgIdleSetEn = new RadioButton());
            group.Children.Add(label_RSDPU = new Label());
            group.Children.Add(uniform_RSDPU = new UniformGrid());
            uniform_RSDPU.Children.Add(radioBtn_RdsPu0 = new RadioButton());
            uniform_RSDPU.Children.Add(radioBtn_RdsPu1 = new RadioButton());
            group.Children.Add(label_FgRdMd = new Label());
            comboBox_FgRdMd = new ComboBox();
            comboBox_FgRdMd.SelectionChanged += comboBox_FgRdMd_SelectionChanged;
            group.Children.Add(comboBox_FgRdMd);
            group.Children.Add(label_RdRev = new Label());
            group.Children.Add(uniform_RdRev = new UniformGrid());
            uniform_RdRev.Children.Add(radioBtn_LowSpdEn0 = new RadioButton());
            uniform_RdRev.Children.Add(radioBtn_LowSpdEn1 = new RadioButton());
            group.Children.Add(label_FgMod = new Label());
            group.Children.Add(uniform_FgMod = new UniformGrid());
            radioBtn_FgMod0 = new RadioButton();
            radioBtn_FgMod0.Checked += radioBtn_FgMod0_Checked;
            uniform_FgMod.Children.Add(radioBtn_FgMod0);
            radioBtn_FgMod1 = new RadioButton();
            radioBtn_FgMod1.Checked += radioBtn_FgMod1_Checked;
            uniform_FgMod.Children.Add(radioBtn_FgMod1);
            group.Children.Add(label_FgPu = new Label());
            group.Children.Add(uniform_FgPu = new UniformGrid());
            radioBtn_FgPu0 = new RadioButton();
            radioBtn_FgPu0.Checked += radioBtn_FgPu0_Checked;
            uniform_FgPu.Children.Add(radioBtn_FgPu0);
            radioBtn_FgPu1 = new RadioButton();
            radioBtn_FgPu1.Checked += radioBtn_FgPu1_Checked;
            uniform_FgPu.Children.Add(radioBtn_FgPu1);
            group.Children.Add(label_FgTimeSel = new Label());
            group.Children.Add(uniform_FgTimeSel = new UniformGrid());
            uniform_FgTimeSel.Children.Add(radioBtn_04s = new RadioButton());
            uniform_FgTimeSel.Children.Add(radioBtn_08s = new RadioButton());
            uniform_FgTimeSel.Children.Add(radioBtn_12s = new RadioButton());
            uniform_FgTimeSel.Children.Add(radioBtn_16s = new RadioButton());

            group = AddGroup(tab, groupBox_OtherConfig = new GroupBox());
            group.Children.Add(label41 = new Label());
            group.Children.Add(radioButton_PwmOnOffhys0 = NewRadio("PwmOnOffhys"));
            group.Children.Add(radioButton_PwmOnOffhys1 = NewRadio("PwmOnOffhys"));
            group.Children.Add(radioBtn_QuickStaDis = NewRadio("QuickSta"));
            group.Children.Add(radioBtn_QuickStaEn = NewRadio("QuickSta"));

            /* Extended, speed control and curve configuration */
            tab = AddTab(tabControl1, tabItem3 = new TabItem());
            group = AddGroup(tab, groupBox_ExtendCfg = new GroupBox());
            group.Children.Add(label_ADCVRef = new Label());
            group.Children.Add(radionBtn_vref = new UniformGrid());
            radioBtn_45V = new RadioButton();
            radioBtn_45V.Checked += radioBtn_45V_Checked;
            radionBtn_vref.Children.Add(radioBtn_45V);
            radioBtn_50V = new RadioButton();
            radioBtn_50V.Checked += radioBtn_50V_Checked;
            radionBtn_vref.Children.Add(radioBtn_50V);
            radioBtn_30V = new RadioButton();
            radioBtn_30V.Checked += radioBtn_30V_Checked;
            radionBtn_vref.Children.Add(radioBtn_30V);
            radioBtn_40V = new RadioButton();
            radioBtn_40V.Checked += radioBtn_40V_Checked;
            radionBtn_vref.Children.Add(radioBtn_40V);
            group.Children.Add(label_LimitSpeed = new Label());
            textBox_LimitSpeed = new TextBox();
            textBox_LimitSpeed.LostFocus += textBox_LimitSpeed_LostFocus;
            group.Children.Add(textBox_LimitSpeed);
            group.Children.Add(label_PwmOffDis = new Label());
            group.Children.Add(uniform_PwmOffDis = new UniformGrid());
            radioBtn_PwmOffDis = new RadioButton();
            radioBtn_PwmOffDis.Click += radioBtn_PwmOffDis_Click;
            uniform_PwmOffDis.Children.Add(radioBtn_PwmOffDis);
            radioBtn_PwmOffEn = new RadioButton();
            radioBtn_PwmOffEn.Click += radioBtn_PwmOffEn_Click;
            uniform_PwmOffDis.Children.Add(radioBtn_PwmOffEn);
            group.Children.Add(label_PwmRev = new Label());
            group.Children.Add(uniform_PwmRev = new UniformGrid());
            radioBtn_PwmRevDis = new RadioButton();
            radioBtn_PwmRevDis.Click += radioBtn_PwmRevDis_Click;
            uniform_PwmRev.Children.Add(radioBtn_PwmRevDis);
            radioBtn_PwmRevEn = new RadioButton();
            radioBtn_PwmRevEn.Click += radioBtn_PwmRevEn_Click;
            uniform_PwmRev.Children.Add(radioBtn_PwmRevEn);
            group.Children.Add(label_PwmFltEn = new Label());
            group.Children.Add(uniform_PwmFltEn = new UniformGrid());
            uniform_PwmFltEn.Children.Add(radioBtn_PwmFltEn0 = new RadioButton());
            uniform_PwmFltEn.Children.Add(radioBtn_PwmFltEn1 = new RadioButton());
            group.Children.Add(label_CurveEn = new Label());
            group.Children.Add(uniform_CurveEn = new UniformGrid());
            radioBtn_CurveSpdDis = new RadioButton();
            radioBtn_CurveSpdDis.Click += radioBtn_CurveSpdDis_Click;
            uniform_CurveEn.Children.Add(radioBtn_CurveSpdDis);
            radioBtn_CurveSpdEn = new RadioButton();
            radioBtn_CurveSpdEn.Click += radioBtn_CurveSpdEn_Click;
            uniform_CurveEn.Children.Add(radioBtn_CurveSpdEn);
            group.Children.Add(label_MinSpeed = new Label());
            textBox_MinSpeed = new TextBox();
            textBox_MinSpeed.KeyDown += textBox_MinSpeed_KeyDown;
            textBox_MinSpeed.LostFocus += textBox_MinSpeed_LostFocus;
            group.Children.Add(textBox_MinSpeed);
            group.Children.Add(label_MaxSpeed = new Label());
            textBox_MaxSpeed = new TextBox();
            textBox_MaxSpeed.KeyDown += textBox_MaxSpeed_KeyDown;
            textBox_MaxSpeed.LostFocus += textBox_MaxSpeed_LostFocus;
            group.Children.Add(textBox_MaxSpeed);
            group.Children.Add(label_XMax = new Label());
            slider_XMax = new Slider();
            slider_XMax.ValueChanged += slider_XMax_ValueChanged;
            group.Children.Add(slider_XMax);
            group.Children.Add(textBox_XMax = new TextBox());
            group.Children.Add(textBlock_XMax = new TextBlock());
            group.Children.Add(label_XMaxUnit = new Label());
            group.Children.Add(label_XON = new Label());
            slider_XON = new Slider();
            slider_XON.ValueChanged += slider_XON_ValueChanged;
            group.Children.Add(slider_XON);
            textBox_XON = new TextBox();
            textBox_XON.LostFocus += textBox_XON_LostFocus;
            group.Children.Add(textBox_XON);
            group.Children.Add(textBlock_XON = new TextBlock());
            group.Children.Add(label_XON_Percent = new Label());

            group = AddGroup(tab, groupBox_speedctrl = new GroupBox());
            group.Children.Add(label_SpdCtrlMode1 = new Label());
            comboBox_SpdCtrlMD1 = new ComboBox();
            comboBox_SpdCtrlMD1.SelectionChanged += comboBox_SpdCtrlMD1_SelectionChanged;
            group.Children.Add(comboBox_SpdCtrlMD1);
            group.Children.Add(label_StartClk1 = new Label());
            comboBox_StartClk1 = new ComboBox();
            comboBox_StartClk1.SelectionChanged += comboBox_StartClk1_SelectionChanged;
            group.Children.Add(comboBox_StartClk1);
            group.Children.Add(label_SpeedVSet1 = new Label());
            group.Children.Add(comboBox_SpeedVSet1 = new ComboBox());

            group = AddGroup(tab, groupBox_CurveCfg = new GroupBox());
            group.Children.Add(label_PwmX98 = new Label());
            group.Children.Add(label_XON0 = new Label());
            radioBtn_PwmX98Dis = NewRadio("PwmX98");
            radioBtn_PwmX98Dis.Click += radioBtn_PwmX98Dis_Click;
            group.Children.Add(radioBtn_PwmX98Dis);
            radioBtn_PwmX98En = NewRadio("PwmX98");
            radioBtn_PwmX98En.Click += radioBtn_PwmX98En_Click;
            group.Children.Add(radioBtn_PwmX98En);
            slider_XON0 = new Slider();
            slider_XON0.ValueChanged += slider_XON0_ValueChanged;
            group.Children.Add(slider_XON0);
            textBox_XON0 = new TextBox();
            textBox_XON0.LostFocus += textBox_XON0_LostFocus;
            group.Children.Add(textBox_XON0);
            group.Children.Add(textBlock_XON0 = new TextBlock());
            group.Children.Add(label_XON0_Percent = new Label());
            group.Children.Add(label_RSDMode1 = new Label());
            comboBox_RSDMode1 = new ComboBox();
            comboBox_RSDMode1.SelectionChanged += comboBox_RSDMode1_SelectionChanged;
            group.Children.Add(comboBox_RSDMode1);
            group.Children.Add(label_RsdBrakeEn1 = new Label());
            comboBox_RsdBrakeEn1 = new ComboBox();
            comboBox_RsdBrakeEn1.SelectionChanged += comboBox_RsdBrakeEn1_SelectionChanged;
            group.Children.Add(comboBox_RsdBrakeEn1);
            group.Children.Add(label_ForwardStaSpeed1 = new Label());
            group.Children.Add(uniform_ForwardStaSpeed1 = new UniformGrid());
            uniform_ForwardStaSpeed1.Children.Add(radioBtn_ForwardStaSpeed1_1x = new RadioButton());
            uniform_ForwardStaSpeed1.Children.Add(radioBtn_ForwardStaSpeed1_2x = new RadioButton());
            uniform_ForwardStaSpeed1.Children.Add(radioBtn_ForwardStaSpeed1_4x = new RadioButton());
            uniform_ForwardStaSpeed1.Children.Add(radioBtn_ForwardStaSpeed1_8x = new RadioButton());
            group.Children.Add(label82_1 = new Label());
            slider_StaticSpeed1 = new Slider();
            slider_StaticSpeed1.ValueChanged += slider_StaticSpeed1_ValueChanged;
            group.Children.Add(slider_StaticSpeed1);
            group.Children.Add(textBlock_StaticSpeed1 = new TextBlock());
            group.Children.Add(label_ReverseBrakeSpeed1 = new Label());
            slider_ReverseBrakeSpeed1 = new Slider();
            slider_ReverseBrakeSpeed1.ValueChanged += slider_ReverseBrakeSpeed1_ValueChanged;
            group.Children.Add(slider_ReverseBrakeSpeed1);
            group.Children.Add(textBlock_ReverseBrakeSpeed1 = new TextBlock());
            group.Children.Add(label_FgDiv1 = new Label());
            comboBox_FgDiv1 = new ComboBox();
            comboBox_FgDiv1.SelectionChanged += comboBox_FgDiv1_SelectionChanged;
            group.Children.Add(comboBox_FgDiv1);
            group.Children.Add(label_FgMul1 = new Label());
            comboBox_FgMul1 = new ComboBox();
            comboBox_FgMul1.SelectionChanged += comboBox_FgMul1_SelectionChanged;
            group.Children.Add(comboBox_FgMul1);
            group.Children.Add(label_FgRdMd1 = new Label());
            comboBox_FgRdMd1 = new ComboBox();
            comboBox_FgRdMd1.SelectionChanged += comboBox_FgRdMd1_SelectionChanged;
            group.Children.Add(comboBox_FgRdMd1);
            group.Children.Add(label_FgTimeSel1 = new Label());
            group.Children.Add(uniform_FgTimeSel1 = new UniformGrid());
            uniform_FgTimeSel1.Children.Add(radioBtn1_04s = new RadioButton());
            uniform_FgTimeSel1.Children.Add(radioBtn1_08s = new RadioButton());
            uniform_FgTimeSel1.Children.Add(radioBtn1_12s = new RadioButton());
            uniform_FgTimeSel1.Children.Add(radioBtn1_16s = new RadioButton());
            group.Children.Add(label_FgIdleSet1 = new Label());
            group.Children.Add(uniform_FgIdleSet1 = new UniformGrid());
            uniform_FgIdleSet1.Children.Add(radioBtn_FgIdleSetDis1 = new RadioButton());
            uniform_FgIdleSet1.Children.Add(radioBtn_FgIdleSetEn1 = new RadioButton());
            group.Children.Add(label_FgPu1 = new Label());
            group.Children.Add(uniform_FgPu1 = new UniformGrid());
            radioBtn_FgPu0_1 = new RadioButton();
            radioBtn_FgPu0_1.Checked += radioBtn_FgPu0_1_Checked;
            uniform_FgPu1.Children.Add(radioBtn_FgPu0_1);
            radioBtn_FgPu1_1 = new RadioButton();
            radioBtn_FgPu1_1.Checked += radioBtn_FgPu1_1_Checked;
            uniform_FgPu1.Children.Add(radioBtn_FgPu1_1);
            group.Children.Add(labelPwmOnOffhys1 = new Label());
            group.Children.Add(uniform_PwmOnOffhys1 = new UniformGrid());
            uniform_PwmOnOffhys1.Children.Add(radioButton_PwmOnOffhys0_1 = new RadioButton());
            uniform_PwmOnOffhys1.Children.Add(radioButton_PwmOnOffhys1_1 = new RadioButton());
            group.Children.Add(label_QuickSta1 = new Label());
            group.Children.Add(uniform_QuickSta1 = new UniformGrid());
            uniform_QuickSta1.Children.Add(radioBtn_QuickStaDis1 = new RadioButton());
            uniform_QuickSta1.Children.Add(radioBtn_QuickStaEn1 = new RadioButton());
            group.Children.Add(label_GliBlkEn1 = new Label());
            group.Children.Add(uniform_GliBlkEn1 = new UniformGrid());
            uniform_GliBlkEn1.Children.Add(radioBtn_GliBlkEn0_1 = new RadioButton());
            uniform_GliBlkEn1.Children.Add(radioBtn_GliBlkEn1_1 = new RadioButton());
            group.Children.Add(label_SpdCtrlMode2 = new Label());
            comboBox_SpdCtrlMD2 = new ComboBox();
            comboBox_SpdCtrlMD2.SelectionChanged += comboBox_SpdCtrlMD2_SelectionChanged;
            group.Children.Add(comboBox_SpdCtrlMD2);
            group.Children.Add(label_StartClk2 = new Label());
            comboBox_StartClk2 = new ComboBox();
            comboBox_StartClk2.SelectionChanged += comboBox_StartClk2_SelectionChanged;
            group.Children.Add(comboBox_StartClk2);
            group.Children.Add(label_SpeedVSet2 = new Label());
            group.Children.Add(comboBox_SpeedVSet2 = new ComboBox());

            group = AddGroup(tab, groupBox_Curve = new GroupBox());
            gridCLCurve = new Grid();
            gridCLCurve.MouseMove += gridCLCurve_MouseMove;
            group.Children.Add(gridCLCurve);
            gridCLCurve.Children.Add(labelPWM = new Label());
            gridCLCurve.Children.Add(labelRPM = new Label());

            group = AddGroup(tab, tabItem8_1 = new GroupBox());
            group.Children.Add(label49 = new Label());
            comboBox_RPDAlign = new ComboBox();
            comboBox_RPDAlign.SelectionChanged += comboBox_RPDAlign_SelectionChanged;
            group.Children.Add(comboBox_RPDAlign);
            group.Children.Add(label50 = new Label());
            slider_AlignDuty = new Slider();
            slider_AlignDuty.ValueChanged += slider_AlignDuty_ValueChanged;
            group.Children.Add(slider_AlignDuty);
            group.Children.Add(textBlock_AlignDuty = new TextBlock());
            group.Children.Add(label_AlignDutyUnit = new Label());
            group.Children.Add(label51 = new Label());
            slider_AlignTime = new Slider();
            slider_AlignTime.ValueChanged += slider_AlignTime_ValueChanged;
            group.Children.Add(slider_AlignTime);
            group.Children.Add(textBlock_AlignTime = new TextBlock());
            group.Children.Add(label_AlignTimeUnit = new Label());
            group.Children.Add(label_RSDMode = new Label());
            comboBox_RSDMode = new ComboBox();
            comboBox_RSDMode.SelectionChanged += comboBox_RSDMode_SelectionChanged;
            group.Children.Add(comboBox_RSDMode);
            group.Children.Add(label82 = new Label());
            slider_StaticSpeed = new Slider();
            slider_StaticSpeed.ValueChanged += slider_StaticSpeed_ValueChanged;
            group.Children.Add(slider_StaticSpeed);
            group.Children.Add(textBlock_StaticSpeed = new TextBlock());
            group.Children.Add(label_ForwardStaSpeed = new Label());
            group.Children.Add(readioBtn_ForwardStaSpeed = new UniformGrid());
            readioBtn_ForwardStaSpeed.Children.Add(radioBtn_ForwardStaSpeed_1x = new RadioButton());
            readioBtn_ForwardStaSpeed.Children.Add(radioBtn_ForwardStaSpeed_2x = new RadioButton());
            readioBtn_ForwardStaSpeed.Children.Add(radioBtn_ForwardStaSpeed_4x = new RadioButton());
            readioBtn_ForwardStaSpeed.Children.Add(radioBtn_ForwardStaSpeed_8x = new RadioButton());
            group.Children.Add(label_ReverseBrakeSpeed = new Label());
            slider_ReverseBrakeSpeed = new Slider();
            slider_ReverseBrakeSpeed.ValueChanged += slider_ReverseBrakeSpeed_ValueChanged;
            group.Children.Add(slider_ReverseBrakeSpeed);
            group.Children.Add(textBlock_ReverseBrakeSpeed = new TextBlock());
            group.Children.Add(label_FgDiv = new Label());
            comboBox_FgDiv = new ComboBox();
            comboBox_FgDiv.SelectionChanged += comboBox_FgDiv_SelectionChanged;
            group.Children.Add(comboBox_FgDiv);
            group.Children.Add(label_FgMul = new Label());
            comboBox_FgMul = new ComboBox();
            comboBox_FgMul.SelectionChanged += comboBox_FgMul_SelectionChanged;
            group.Children.Add(comboBox_FgMul);
            comboBox_SpdCtrlMD = new ComboBox();
            comboBox_SpdCtrlMD.SelectionChanged += comboBox_SpdCtrlMD_SelectionChanged;
            group.Children.Add(comboBox_SpdCtrlMD);
            group.Children.Add(start_clk_label = new Label());
            comboBox_StartClk = new ComboBox();
            comboBox_StartClk.SelectionChanged += comboBox_StartClk_SelectionChanged;
            group.Children.Add(comboBox_StartClk);
            group.Children.Add(speed_vset_label = new Label());
            group.Children.Add(comboBox_SpeedVSet = new ComboBox());
            group.Children.Add(gli_blk_en = new Label());
            group.Children.Add(radionBtn_gli_blk_en = new UniformGrid());
            radionBtn_gli_blk_en.Children.Add(radioBtn_GliBlkEn0 = new RadioButton());
            radionBtn_gli_blk_en.Children.Add(radioBtn_GliBlkEn1 = new RadioButton());

            /* Protection configuration */
            tab = AddTab(tabControl1, tabItem8 = new TabItem());
            comboBox_FaultRestoreTimes = new ComboBox();
            comboBox_FaultRestoreTimes.SelectionChanged += comboBox_FaultRestoreTimes_SelectionChanged;
            tab.Children.Add(comboBox_FaultRestoreTimes);
            tab.Children.Add(label_LossPhase = new Label());
            tab.Children.Add(radioBtn_LossPhaseDis = NewRadio("LossPhase"));
            tab.Children.Add(radioBtn_LossPhaseEn = NewRadio("LossPhase"));
            textBox_LPNorhCur = new TextBox();
            textBox_LPNorhCur.LostFocus += textBox_LPNorhCur_LostFocus;
            tab.Children.Add(textBox_LPNorhCur);
            tab.Children.Add(radioBtn_Lock0Dis = NewRadio("Lock0"));
            tab.Children.Add(radioBtn_Lock0En = NewRadio("Lock0"));
            tab.Children.Add(label_LockMinSpeed = new Label());
            textBox_LockMinSpeed = new TextBox();
            textBox_LockMinSpeed.LostFocus += textBox_LockMinSpeed_LostFocus;
            tab.Children.Add(textBox_LockMinSpeed);
            tab.Children.Add(label_Lock1 = new Label());
            tab.Children.Add(radioBtn_Lock1Dis = NewRadio("Lock1"));
            tab.Children.Add(radioBtn_Lock1En = NewRadio("Lock1"));
            tab.Children.Add(label_LockMaxSpeed = new Label());
            textBox_LockMaxSpeed = new TextBox();
            textBox_LockMaxSpeed.LostFocus += textBox_LockMaxSpeed_LostFocus;
            tab.Children.Add(textBox_LockMaxSpeed);
            tab.Children.Add(label_Lock2 = new Label());
            tab.Children.Add(radioBtn_Lock2Dis = NewRadio("Lock2"));
            tab.Children.Add(radioBtn_Lock2En = NewRadio("Lock2"));
            tab.Children.Add(label_LimitEn = new Label());
            com_LimitEn = new ComboBox();
            com_LimitEn.SelectionChanged += com_LimitEn_SelectionChanged;
            tab.Children.Add(com_LimitEn);
            com_LimitEn.Items.Add((string)FindResource("Cfg_UserEnable0"));
            com_LimitEn.Items.Add((string)FindResource("Cfg_UserEnable1"));
            tab.Children.Add(LockEmf = new Label());
            tab.Children.Add(slider_LockEmf = new Slider());
            tab.Children.Add(TextBox_LockEmf = new TextBox());
            BindSliderText(slider_LockEmf, TextBox_LockEmf);
            tab.Children.Add(label_LimitITrip = new Label());
            slider_LimitITrip = new Slider();
            slider_LimitITrip.ValueChanged += slider_LimitITrip_ValueChanged;
            tab.Children.Add(slider_LimitITrip);
            tab.Children.Add(textBox_LimitITrip = new TextBox());
            tab.Children.Add(label_LimitITripCalcul = new Label());
            tab.Children.Add(label_ItripSrc = new Label());
            tab.Children.Add(radioBtn_ItripSrc0 = NewRadio("ItripSrc"));
            tab.Children.Add(radioBtn_ItripSrc1 = NewRadio("ItripSrc"));
            tab.Children.Add(label_OcpDis = new Label());
            tab.Children.Add(uniform_OcpDis = new UniformGrid());
            uniform_OcpDis.Children.Add(radioBtn_OcpDis0 = new RadioButton());
            uniform_OcpDis.Children.Add(radioBtn_OcpDis1 = new RadioButton());
            tab.Children.Add(label_OcpDa = new Label());
            textBox_OcpDa = new TextBox();
            textBox_OcpDa.LostFocus += textBox_OcpDa_LostFocus;
            textBox_OcpDa.KeyDown += textBox_OcpDa_KeyDown;
            tab.Children.Add(textBox_OcpDa);
            tab.Children.Add(textBlock_OcpDa_Voltage = new TextBlock());
            tab.Children.Add(label_OcpMod = new Label());
            tab.Children.Add(uniform_OcpMod = new UniformGrid());
            radioBtn_OcpMod0 = new RadioButton();
            radioBtn_OcpMod0.Checked += radioBtn_OcpMod0_Checked;
            uniform_OcpMod.Children.Add(radioBtn_OcpMod0);
            radioBtn_OcpMod1 = new RadioButton();
            radioBtn_OcpMod1.Checked += radioBtn_OcpMod1_Checked;
            uniform_OcpMod.Children.Add(radioBtn_OcpMod1);
            uniform_OcpMod.Children.Add(radioBtn_OcpMod2 = new RadioButton());
            tab.Children.Add(label_OcpSel = new Label());
            tab.Children.Add(uniform_OcpSel = new UniformGrid());
            uniform_OcpSel.Children.Add(radioBtn_OcpSel0 = new RadioButton());
            uniform_OcpSel.Children.Add(radioBtn_OcpSel1 = new RadioButton());
            uniform_OcpSel.Children.Add(radioBtn_OcpSel2 = new RadioButton());
            uniform_OcpSel.Children.Add(radioBtn_OcpSel3 = new RadioButton());
            tab.Children.Add(label_OuvpThr = new Label());
            tab.Children.Add(uniform_OuvpThr = new UniformGrid());
            uniform_OuvpThr.Children.Add(radioBtn_OuvpThr0 = new RadioButton());
            uniform_OuvpThr.Children.Add(radioBtn_OuvpThr1 = new RadioButton());
            tab.Children.Add(uvlo_dis = new Label());
            comboBox_uvlo_dis = new ComboBox();
            comboBox_uvlo_dis.SelectionChanged += comboBox_uvlo_dis_SelectionChanged;
            tab.Children.Add(comboBox_uvlo_dis);
            comboBox_uvlo_dis.Items.Add((string)FindResource("Cfg_UserEnable0"));
            comboBox_uvlo_dis.Items.Add((string)FindResource("Cfg_UserEnable1"));
            tab.Children.Add(label_OvpThr = new Label());
            slider_OvpThr = new Slider();
            slider_OvpThr.ValueChanged += slider_OvpThr_ValueChanged;
            tab.Children.Add(slider_OvpThr);
            tab.Children.Add(textBox_OvpThr = new TextBox());
            tab.Children.Add(label_OvpThrUnit = new Label());
            tab.Children.Add(label_UvpThr = new Label());
            slider_UvpThr = new Slider();
            slider_UvpThr.ValueChanged += slider_UvpThr_ValueChanged;
            tab.Children.Add(slider_UvpThr);
            tab.Children.Add(textBox_UvpThr = new TextBox());
            tab.Children.Add(label_UvpThrUnit = new Label());
            tab.Children.Add(label_OtpDis = new Label());
            tab.Children.Add(uniform_OtpDis = new UniformGrid());
            radioBtn_OtpDis0 = new RadioButton();
            radioBtn_OtpDis0.Checked += radioBtn_OtpDis0_Checked;
            uniform_OtpDis.Children.Add(radioBtn_OtpDis0);
            radioBtn_OtpDis1 = new RadioButton();
            radioBtn_OtpDis1.Checked += radioBtn_OtpDis1_Checked;
            uniform_OtpDis.Children.Add(radioBtn_OtpDis1);
            tab.Children.Add(label_OtpAdj = new Label());
            comboBox_OtpAdj = new ComboBox();
            comboBox_OtpAdj.SelectionChanged += comboBox_OtpAdj_SelectionChanged;
            tab.Children.Add(comboBox_OtpAdj);
            tab.Children.Add(label_LtpSel = new Label());
            tab.Children.Add(comboBox_LtpSel = new ComboBox());
            AddIndexItems(comboBox_LtpSel, 2);
            tab.Children.Add(label_LtpAdj = new Label());
            comboBox_LtpAdj = new ComboBox();
            comboBox_LtpAdj.SelectionChanged += comboBox_LtpAdj_SelectionChanged;
            tab.Children.Add(comboBox_LtpAdj);
            tab.Children.Add(label_LcpDa = new Label());
            slider_LcpDa = new Slider();
            slider_LcpDa.ValueChanged += slider_LcpDa_ValueChanged;
            tab.Children.Add(slider_LcpDa);
            // The 6-bit LcpDa code: limit mode 3 sets 63 and tests for it.
            InitSliderTicks(slider_LcpDa, "Cfg_LcpDa");
            tab.Children.Add(textBox_LcpDa = new TextBox());
            tab.Children.Add(label_LcpDaCalcul = new Label());
            tab.Children.Add(label_LimitMod = new Label());
            tab.Children.Add(uniform_LimitMod = new UniformGrid());
            radioBtn_LimitMod1 = new RadioButton();
            radioBtn_LimitMod1.Checked += radioBtn_LimitMod1_Checked;
            uniform_LimitMod.Children.Add(radioBtn_LimitMod1);
            radioBtn_LimitMod2 = new RadioButton();
            radioBtn_LimitMod2.Checked += radioBtn_LimitMod2_Checked;
            uniform_LimitMod.Children.Add(radioBtn_LimitMod2);
            radioBtn_LimitMod3 = new RadioButton();
            radioBtn_LimitMod3.Checked += radioBtn_LimitMod3_Checked;
            uniform_LimitMod.Children.Add(radioBtn_LimitMod3);
            radioBtn_LimitMod4 = new RadioButton();
            radioBtn_LimitMod4.Checked += radioBtn_LimitMod4_Checked;
            uniform_LimitMod.Children.Add(radioBtn_LimitMod4);
            tab.Children.Add(label_LcpSel = new Label());
            tab.Children.Add(comboBox_LcpSel = new ComboBox());
            AddIndexItems(comboBox_LcpSel, 1);
            tab.Children.Add(label_IripRe = new Label());
            tab.Children.Add(uniform_IripRe = new UniformGrid());
            uniform_IripRe.Children.Add(radioBtn_IripRe0 = new RadioButton());
            uniform_IripRe.Children.Add(radioBtn_IripRe1 = new RadioButton());
            tab.Children.Add(slider_LockEmfThd = new Slider());
            tab.Children.Add(textBlock_LockEmfThd = new TextBlock());
            BindSliderText(slider_LockEmfThd, textBlock_LockEmfThd);
            tab.Children.Add(radioBtn_CarrierSel0 = NewRadio("CarrierSel"));
            tab.Children.Add(radioBtn_CarrierSel1 = NewRadio("CarrierSel"));
            tab.Children.Add(radioBtn_CarrierSel2 = NewRadio("CarrierSel"));
            tab.Children.Add(radioBtn_CarrierSel3 = NewRadio("CarrierSel"));
            comboBox_SlpDis = new ComboBox();
            comboBox_SlpDis.SelectionChanged += comboBox_SlpDis_SelectionChanged;
            tab.Children.Add(comboBox_SlpDis);
            comboBox_IdleBrakeEn = new ComboBox();
            comboBox_IdleBrakeEn.SelectionChanged += comboBox_IdleBrakeEn_SelectionChanged;
            tab.Children.Add(comboBox_IdleBrakeEn);
            tab.Children.Add(radioBtn_McOffSel0 = NewRadio("McOffSel"));
            tab.Children.Add(radioBtn_McOffSel1 = NewRadio("McOffSel"));
            tab.Children.Add(radioBtn_McOffSel2 = NewRadio("McOffSel"));
            tab.Children.Add(radioBtn_McOffSel3 = NewRadio("McOffSel"));
            tab.Children.Add(idle_time = new Label());
            tab.Children.Add(uniformgrid_idle_time = new UniformGrid());
            uniformgrid_idle_time.Children.Add(radioBtn_IdleTime0 = new RadioButton());
            uniformgrid_idle_time.Children.Add(radioBtn_IdleTime1 = new RadioButton());
            uniformgrid_idle_time.Children.Add(radioBtn_IdleTime2 = new RadioButton());
            uniformgrid_idle_time.Children.Add(radioBtn_IdleTime3 = new RadioButton());
            tab.Children.Add(spd_blk0 = new Label());
            tab.Children.Add(spd_blk0_wrapPanel = new WrapPanel());
            textBox_SpdBlk0 = new TextBox();
            textBox_SpdBlk0.LostFocus += textBox_SpdBlk0_LostFocus;
            textBox_SpdBlk0.KeyDown += textBox_SpdBlk0_KeyDown;
            spd_blk0_wrapPanel.Children.Add(textBox_SpdBlk0);
            spd_blk0_wrapPanel.Children.Add(textBlock_SpdBlk0_InSpeed = new TextBlock());
            spd_blk0_wrapPanel.Children.Add(textBlock_SpdBlk0_OutSpeed = new TextBlock());
            tab.Children.Add(spd_blk1 = new Label());
            tab.Children.Add(spd_blk1_wrapPanel = new WrapPanel());
            textBox_SpdBlk1 = new TextBox();
            textBox_SpdBlk1.LostFocus += textBox_SpdBlk1_LostFocus;
            textBox_SpdBlk1.KeyDown += textBox_SpdBlk1_KeyDown;
            spd_blk1_wrapPanel.Children.Add(textBox_SpdBlk1);
            spd_blk1_wrapPanel.Children.Add(textBlock_SpdBlk1_InSpeed = new TextBlock());
            spd_blk1_wrapPanel.Children.Add(textBlock_SpdBlk1_OutSpeed = new TextBlock());
            tab.Children.Add(spd_blk2 = new Label());
            tab.Children.Add(spd_blk2_wrapPanel = new WrapPanel());
            textBox_SpdBlk2 = new TextBox();
            textBox_SpdBlk2.LostFocus += textBox_SpdBlk2_LostFocus;
            textBox_SpdBlk2.KeyDown += textBox_SpdBlk2_KeyDown;
            spd_blk2_wrapPanel.Children.Add(textBox_SpdBlk2);
            spd_blk2_wrapPanel.Children.Add(textBlock_SpdBlk2_InSpeed = new TextBlock());
            spd_blk2_wrapPanel.Children.Add(textBlock_SpdBlk2_OutSpeed = new TextBlock());
            tab.Children.Add(spd_blk_wid = new Label());
            tab.Children.Add(spd_blk_wid_wrapPanel = new WrapPanel());
            textBox_SpdBlkWid = new TextBox();
            textBox_SpdBlkWid.LostFocus += textBox_SpdBlkWid_LostFocus;
            textBox_SpdBlkWid.KeyDown += textBox_SpdBlkWid_KeyDown;
            spd_blk_wid_wrapPanel.Children.Add(textBox_SpdBlkWid);
            spd_blk_wid_wrapPanel.Children.Add(textBlock_SpdBlkWid_Speed = new TextBlock());
            tab.Children.Add(thecomp_sel = new Label());
            slider_TheCompSel = new Slider();
            slider_TheCompSel.ValueChanged += slider_TheCompSel_ValueChanged;
            tab.Children.Add(slider_TheCompSel);
            tab.Children.Add(textBox_TheCompSel = new TextBlock());
            tab.Children.Add(pwr_flt_sel = new Label());
            tab.Children.Add(uniformGrid_pwr_flt_sel = new UniformGrid());
            uniformGrid_pwr_flt_sel.Children.Add(radioBtn_PwrFltSel0 = new RadioButton());
            uniformGrid_pwr_flt_sel.Children.Add(radioBtn_PwrFltSel1 = new RadioButton());
            uniformGrid_pwr_flt_sel.Children.Add(radioBtn_PwrFltSel2 = new RadioButton());
            uniformGrid_pwr_flt_sel.Children.Add(radioBtn_PwrFltSel3 = new RadioButton());
            tab.Children.Add(label_CmpModeSel = new Label());
            comboBox_CmpModeSel = new ComboBox();
            comboBox_CmpModeSel.SelectionChanged += comboBox_CmpModeSel_SelectionChanged;
            tab.Children.Add(comboBox_CmpModeSel);
            AddIndexItems(comboBox_CmpModeSel, 14);
            tab.Children.Add(label_Cmp0Phy = new Label());
            tab.Children.Add(uniform_Cmp0Phy = new UniformGrid());
            uniform_Cmp0Phy.Children.Add(radioBtn_Cmp0Phy0 = new RadioButton());
            uniform_Cmp0Phy.Children.Add(radioBtn_Cmp0Phy1 = new RadioButton());
            uniform_Cmp0Phy.Children.Add(radioBtn_Cmp0Phy2 = new RadioButton());
            uniform_Cmp0Phy.Children.Add(radioBtn_Cmp0Phy3 = new RadioButton());
            tab.Children.Add(label_AmpSingle = new Label());
            tab.Children.Add(uniformgrid_ampsingle = new UniformGrid());
            uniformgrid_ampsingle.Children.Add(radioBtn_AmpSingle0 = new RadioButton());
            uniformgrid_ampsingle.Children.Add(radioBtn_AmpSingle1 = new RadioButton());
            tab.Children.Add(label_AmpFs = new Label());
            tab.Children.Add(uniform_AmpFs = new UniformGrid());
            uniform_AmpFs.Children.Add(radioBtn_AmpFs0 = new RadioButton());
            uniform_AmpFs.Children.Add(radioBtn_AmpFs1 = new RadioButton());
            tab.Children.Add(label_DirInv = new Label());
            tab.Children.Add(uniform_DirInv = new UniformGrid());
            uniform_DirInv.Children.Add(radioBtn_DirInv0 = new RadioButton());
            uniform_DirInv.Children.Add(radioBtn_DirInv1 = new RadioButton());
            tab.Children.Add(label_DirEn0 = new Label());
            tab.Children.Add(uniform_DirEn0 = new UniformGrid());
            uniform_DirEn0.Children.Add(radioBtn_DirEn00 = new RadioButton());
            uniform_DirEn0.Children.Add(radioBtn_DirEn01 = new RadioButton());
            tab.Children.Add(label_LimitSel = new Label());
            slider_LimitSel = new Slider();
            slider_LimitSel.ValueChanged += slider_LimitSel_ValueChanged;
            tab.Children.Add(slider_LimitSel);
            tab.Children.Add(textBlock_LimitSel = new TextBlock());
            tab.Children.Add(label_UdcUqEn = new Label());
            tab.Children.Add(uniform_UdcUqEn = new UniformGrid());
            uniform_UdcUqEn.Children.Add(radioBtn_UdcUqEn0 = new RadioButton());
            uniform_UdcUqEn.Children.Add(radioBtn_UdcUqEn1 = new RadioButton());
            tab.Children.Add(label_EtcEn = new Label());
            tab.Children.Add(uniform_EtcEn = new UniformGrid());
            uniform_EtcEn.Children.Add(radioBtn_EtcEn0 = new RadioButton());
            uniform_EtcEn.Children.Add(radioBtn_EtcEn1 = new RadioButton());
            tab.Children.Add(label_LowSpdSel = new Label());
            tab.Children.Add(cmb_LowSpdSel = new ComboBox());
            AddIndexItems(cmb_LowSpdSel, 2);
            tab.Children.Add(label_ChargeSel = new Label());
            tab.Children.Add(com_ChargeSel = new ComboBox());
            AddIndexItems(com_ChargeSel, 4);
            tab.Children.Add(label_ThecompMd = new Label());
            tab.Children.Add(uniform_ThecompMd = new UniformGrid());
            radioBtn_ThecompMd0 = new RadioButton();
            radioBtn_ThecompMd0.Checked += radioBtn_ThecompMd0_Checked;
            uniform_ThecompMd.Children.Add(radioBtn_ThecompMd0);
            radioBtn_ThecompMd1 = new RadioButton();
            radioBtn_ThecompMd1.Checked += radioBtn_ThecompMd1_Checked;
            uniform_ThecompMd.Children.Add(radioBtn_ThecompMd1);

            /* Debug and status */
            tab = AddTab(tabControl1, tabItem4 = new TabItem());
            group = AddGroup(tab, groupBox4 = new GroupBox());
            group.Children.Add(label87 = new Label());
            group.Children.Add(label88 = new Label());
            group.Children.Add(radioBtn_dbgmd0 = NewRadio("DbgMd"));
            group.Children.Add(radioBtn_dbgmd1 = NewRadio("DbgMd"));
            group.Children.Add(radioBtn_dbgmd2 = NewRadio("DbgMd"));
            group.Children.Add(radioBtn_dbgmd3 = NewRadio("DbgMd"));
            group.Children.Add(label89 = new Label());
            group.Children.Add(label90 = new Label());
            group.Children.Add(label91 = new Label());
            group.Children.Add(label92 = new Label());
            group.Children.Add(label93 = new Label());
            group.Children.Add(slider_SpdCtrl = new Slider());
            textBox_SpdCtrl = new TextBox();
            textBox_SpdCtrl.LostFocus += textBox_SpdCtrl_LostFocus;
            group.Children.Add(textBox_SpdCtrl);
            group.Children.Add(label94 = new Label());
            group.Children.Add(radioBtn_MotorDirDis = NewRadio("MotorDir"));
            group.Children.Add(radioBtn_MotorDirEn = NewRadio("MotorDir"));
            group.Children.Add(radioBtn_PwmDis = NewRadio("Pwm"));
            group.Children.Add(radioBtn_PwmEn = NewRadio("Pwm"));
            comboBox_FocDebug12 = new ComboBox();
            comboBox_FocDebug12.SelectionChanged += comboBox_FocDebug12_SelectionChanged;
            group.Children.Add(comboBox_FocDebug12);
            comboBox_FocDebug34 = new ComboBox();
            comboBox_FocDebug34.SelectionChanged += comboBox_FocDebug34_SelectionChanged;
            group.Children.Add(comboBox_FocDebug34);
            group.Children.Add(textBox_MotorStatus = new TextBox());
            group.Children.Add(lblMessage = new Label());
            group.Children.Add(flagEllipse = new Ellipse());
            group.Children.Add(label_Speed = new Label());
            group.Children.Add(textBox_TargetSpeed = new TextBox());
            group.Children.Add(label_rpm = new Label());

            group = AddGroup(tab, groupBox5 = new GroupBox());
            group.Children.Add(label30 = new Label());
            group.Children.Add(textBox_FaultStatus = new TextBox());
            group.Children.Add(textBox_FaultStatus2 = new TextBox());
            group.Children.Add(ellipse_DuZhan = new Ellipse());
            group.Children.Add(ellipse_LossPhase = new Ellipse());
            group.Children.Add(ellipse_OverVoltage = new Ellipse());
            group.Children.Add(ellipse_uvpsw = new Ellipse());
            group.Children.Add(ellipse_OverTemp = new Ellipse());
            group.Children.Add(ellipse_OverCurrent = new Ellipse());
            group.Children.Add(ellipse_IrefErr = new Ellipse());
            group.Children.Add(ellipse_HallAbn = new Ellipse());
            group.Children.Add(label_DuZhan = new Label());
            group.Children.Add(label_PhaseLoss = new Label());
            group.Children.Add(label_OVOL = new Label());
            group.Children.Add(label_UVPSW = new Label());
            group.Children.Add(label_TSD = new Label());
            group.Children.Add(label_OCP = new Label());
            group.Children.Add(ellipse_UnderVoltage = new Ellipse());
            group.Children.Add(ellipse_ltp = new Ellipse());
            group.Children.Add(ellipse_lcpe = new Ellipse());
            group.Children.Add(ellipse_lcpi = new Ellipse());
            group.Children.Add(label_UVOL = new Label());

            group = AddGroup(tab, groupBox7 = new GroupBox());
            group.Children.Add(label31 = new Label());
            group.Children.Add(label_OMEGA = new Label());
            group.Children.Add(label_UDC = new Label());
            group.Children.Add(label_WOUT = new Label());
            group.Children.Add(label_UQ = new Label());
            group.Children.Add(label_UD = new Label());
            group.Children.Add(label_IA_MAX = new Label());
            group.Children.Add(label_IB_MAX = new Label());
            group.Children.Add(label_ITRIP = new Label());
            group.Children.Add(label_HallOmega = new Label());
            group.Children.Add(label_IPDPOSITION = new Label());
            group.Children.Add(textBox_THETA = new TextBox());
            group.Children.Add(textBox_OMEGA = new TextBox());
            group.Children.Add(textBox_UDC = new TextBox());
            group.Children.Add(textBox_WOUT = new TextBox());
            group.Children.Add(textBox_UQ = new TextBox());
            group.Children.Add(textBox_UD = new TextBox());
            group.Children.Add(textBox_IA_MAX = new TextBox());
            group.Children.Add(textBox_IB_MAX = new TextBox());
            group.Children.Add(textBox_ITRIP = new TextBox());
            group.Children.Add(textBox_HallOmega = new TextBox());
            group.Children.Add(textBox_IPDPOSITION = new TextBox());
            group.Children.Add(label_IA_AREF = new Label());
            group.Children.Add(label_IB_AREF = new Label());
            group.Children.Add(label_IC_AREF = new Label());
            group.Children.Add(label_EMF = new Label());
            group.Children.Add(label_PWM_REAL = new Label());
            group.Children.Add(label_IQFDB = new Label());
            group.Children.Add(label_tim_arr = new Label());
            group.Children.Add(label_IC_MAX = new Label());
            group.Children.Add(label_POWER = new Label());
            group.Children.Add(label_RSV = new Label());
            group.Children.Add(textBox_IA_AREF = new TextBox());
            group.Children.Add(textBox_IB_AREF = new TextBox());
            group.Children.Add(textBox_IC_AREF = new TextBox());
            group.Children.Add(textBox_EMF = new TextBox());
            group.Children.Add(textBox_PWM_REAL = new TextBox());
            group.Children.Add(textBox_IQFDB = new TextBox());
            group.Children.Add(textBox_tim_arr = new TextBox());
            group.Children.Add(textBox_IC_MAX = new TextBox());
            group.Children.Add(textBox_POWER = new TextBox());
            group.Children.Add(textBox_RSV = new TextBox());
            group.Children.Add(textBox_StatusReg_SpdCtrl = new TextBox());

            group = AddGroup(tab, groupBox2 = new GroupBox());
            group.Children.Add(label_OnOffEn = new Label());
            group.Children.Add(label_StartDuty = new Label());
            group.Children.Add(label_StopDuty = new Label());
            group.Children.Add(label_TotalCnt = new Label());
            group.Children.Add(label_StartTime = new Label());
            group.Children.Add(label_StopTime = new Label());
            group.Children.Add(label_ExeCnt = new Label());
            group.Children.Add(label_FailCnt = new Label());
            checkBox_EnNewOnOffTest = new CheckBox();
            checkBox_EnNewOnOffTest.Click += checkBox_EnNewOnOffTest_Click;
            group.Children.Add(checkBox_EnNewOnOffTest);
            CheckBox checkBox_OnOff = new CheckBox();
            checkBox_OnOff.Checked += CheckBox_Checked;
            checkBox_OnOff.Unchecked += CheckBox_Unchecked;
            group.Children.Add(checkBox_OnOff);
            group.Children.Add(textBox_StartDuty = new TextBox());
            group.Children.Add(textBox_StopDuty = new TextBox());
            group.Children.Add(textBox_TotalOnOffCnt = new TextBox());
            group.Children.Add(textBox_StartDurationTime = new TextBox());
            group.Children.Add(textBox_StopDurationTime = new TextBox());
            group.Children.Add(textBox_DoneCnt = new TextBox());
            group.Children.Add(textBox_FailCnt = new TextBox());
            group.Children.Add(label_StartUnit = new Label());
            group.Children.Add(label_StopUnit = new Label());
            group.Children.Add(label_StartDurationUnit = new Label());
            group.Children.Add(label_StopDurationUnit = new Label());
            checkBox_DirSwitch = new CheckBox();
            checkBox_DirSwitch.Checked += checkBox_DirSwitch_Checked;
            group.Children.Add(checkBox_DirSwitch);

            /* Register tuning */
            tab = AddTab(tabControl1, tabItem5 = new TabItem());
            group = AddGroup(tab, groupBox_TempSolution = new GroupBox());
            group.Children.Add(label21 = new Label());
            group.Children.Add(label22 = new Label());
            group.Children.Add(label23 = new Label());
            group.Children.Add(comboBox_HallMd = new ComboBox());
            group.Children.Add(comboBox_HallSwiMd = new ComboBox());
            group.Children.Add(comboBox_PwmFlgSel = new ComboBox());
            AddIndexItems(comboBox_HallMd, 8);
            AddIndexItems(comboBox_HallSwiMd, 2);
            AddIndexItems(comboBox_PwmFlgSel, 2);
            group.Children.Add(label73 = new Label());
            group.Children.Add(label84 = new Label());
            group.Children.Add(textBox_A8 = new TextBox());
            group.Children.Add(label48 = new Label());
            group.Children.Add(label57 = new Label());
            group.Children.Add(label58 = new Label());
            group.Children.Add(textBox_A9 = new TextBox());
            group.Children.Add(textBox_AA = new TextBox());
            group.Children.Add(textBox_AB = new TextBox());
            group.Children.Add(textBox_AC = new TextBox());
            group.Children.Add(label59 = new Label());
            group.Children.Add(label68 = new Label());
            group.Children.Add(textBox_AD = new TextBox());
            group.Children.Add(label70 = new Label());
            group.Children.Add(label71 = new Label());
            group.Children.Add(label85 = new Label());
            group.Children.Add(textBox_AE = new TextBox());
            group.Children.Add(textBox_AF = new TextBox());
            group.Children.Add(textBox_B0 = new TextBox());
            group.Children.Add(textBox_B1 = new TextBox());
            group.Children.Add(label43 = new Label());
            group.Children.Add(label46 = new Label());
            group.Children.Add(label47 = new Label());
            group.Children.Add(textBox_B2 = new TextBox());
            group.Children.Add(textBox_B3 = new TextBox());
            group.Children.Add(textBox_B4 = new TextBox());
            group.Children.Add(label95 = new Label());
            group.Children.Add(label96 = new Label());
            group.Children.Add(label97 = new Label());
            group.Children.Add(textBox_B5 = new TextBox());
            group.Children.Add(textBox_B6 = new TextBox());
            group.Children.Add(textBox_B7 = new TextBox());
            group.Children.Add(label98 = new Label());
            group.Children.Add(textBox_94 = new TextBox());
            group.Children.Add(label99 = new Label());
            group.Children.Add(textBox_mpf_k3 = new TextBox());
            group.Children.Add(label100 = new Label());
            group.Children.Add(textBox_B8 = new TextBox());
            group.Children.Add(label101 = new Label());
            group.Children.Add(textBox_B9 = new TextBox());
            group.Children.Add(label102 = new Label());
            group.Children.Add(textBox_BA = new TextBox());
            group.Children.Add(label103 = new Label());
            group.Children.Add(textBox_BB = new TextBox());
            group.Children.Add(label104 = new Label());
            group.Children.Add(textBox_BC = new TextBox());
            group.Children.Add(label105 = new Label());
            group.Children.Add(textBox_BD = new TextBox());
            group.Children.Add(label106 = new Label());
            group.Children.Add(textBox_BE = new TextBox());
            group.Children.Add(label107 = new Label());
            group.Children.Add(textBox_BF = new TextBox());
            group.Children.Add(label108 = new Label());
            group.Children.Add(textBox_97 = new TextBox());
            group.Children.Add(label109 = new Label());
            group.Children.Add(textBox_98 = new TextBox());
            group.Children.Add(label110 = new Label());
            group.Children.Add(textBox_99 = new TextBox());
            group.Children.Add(label111 = new Label());
            group.Children.Add(textBox_9A = new TextBox());
            group.Children.Add(label112 = new Label());
            group.Children.Add(textBox_9B = new TextBox());
            group.Children.Add(label113 = new Label());
            group.Children.Add(textBox_A1 = new TextBox());
            group.Children.Add(label114 = new Label());
            group.Children.Add(textBox_A2 = new TextBox());

            /* Code programming */
            tab = AddTab(tabControl1, tabItem6 = new TabItem());
            btn_Generate = new Button();
            btn_Generate.Click += btn_Generate_Click;
            tab.Children.Add(btn_Generate);
            btn_WriteEfuse = new Button();
            btn_WriteEfuse.Click += btn_WriteEfuse_Click;
            tab.Children.Add(btn_WriteEfuse);
            btn_Erase = new Button();
            btn_Erase.Click += btn_Erase_Click;
            tab.Children.Add(btn_Erase);
            btn_Verify = new Button();
            btn_Verify.Click += btn_Verify_Click;
            tab.Children.Add(btn_Verify);
            btn_Open = new Button();
            btn_Open.Click += btn_Open_Click;
            tab.Children.Add(btn_Open);
            tab.Children.Add(label_CodeFile = new Label());
            tab.Children.Add(textBox_CodeFile = new TextBox());
            tab.Children.Add(label_SrcCrc = new Label());
            tab.Children.Add(ellipse_Verify = new Ellipse());
            tab.Children.Add(label_TargetCrc = new Label());
            tab.Children.Add(label_VerifyStatus = new Label());
            tab.Children.Add(label_SrcCodeFile = new Label());
            tab.Children.Add(label_ChipCode = new Label());
            checkBox_EnableWritingMode = new CheckBox();
            checkBox_EnableWritingMode.Click += checkBox_EnableWritingMode_Click;
            tab.Children.Add(checkBox_EnableWritingMode);
            tab.Children.Add(label_WriteFile = new Label());
            tab.Children.Add(label_VerifyFile = new Label());
            tab.Children.Add(label_WriteTotalCnt = new Label());
            tab.Children.Add(textBox_TotalCnt = new TextBox());
            tab.Children.Add(label_WritePassedCnt = new Label());
            textBox_PassedCnt = new TextBox();
            textBox_PassedCnt.KeyDown += textBox_PassedCnt_KeyDown;
            textBox_PassedCnt.LostFocus += textBox_PassedCnt_LostFocus;
            tab.Children.Add(textBox_PassedCnt);
            tab.Children.Add(label_WriteFailedCnt = new Label());
            textBox_FailedCnt = new TextBox();
            textBox_FailedCnt.KeyDown += textBox_FailedCnt_KeyDown;
            textBox_FailedCnt.LostFocus += textBox_FailedCnt_LostFocus;
            tab.Children.Add(textBox_FailedCnt);
            tab.Children.Add(label_CodeFileAddress = new Label());
            tab.Children.Add(label_Bin_I2CAddr = new Label());

            /* Code test */
            tab = AddTab(tabControl1, tabItemS6 = new TabItem());
            textBox_RegBC = new TextBox();
            textBox_RegBC.PreviewTextInput += textBox_RegBC_PreviewTextInput;
            tab.Children.Add(textBox_RegBC);
            textBox_RegBD = new TextBox();
            textBox_RegBD.PreviewTextInput += textBox_RegBD_PreviewTextInput;
            tab.Children.Add(textBox_RegBD);
            btn_CodeTest = new Button();
            btn_CodeTest.Click += btn_CodeTest_Click;
            tab.Children.Add(btn_CodeTest);
            btnDebug = new Button();
            btnDebug.Click += btnDebug_Click;
            tab.Children.Add(btnDebug);
            btnStartBw = new Button();
            btnStartBw.Click += btnStartBw_Click;
            tab.Children.Add(btnStartBw);
            btn_OnOffTest = new Button();
            btn_OnOffTest.Click += btn_OnOffTest_Click;
            tab.Children.Add(btn_OnOffTest);
        }
    }
}
