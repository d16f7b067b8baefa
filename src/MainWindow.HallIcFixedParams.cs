/*
 * Sets which WPF controls the user may edit for hall-sensor and hall-IC setups, and adds the
 * handlers that copy edited values into m_sMotorParamCfg. The two ParamFixed methods and
 * HallFgMdParamFixed force fixed selections and lock the controls in some modes, and unlock them
 * in others, based on radioBtn_HallSvMdEn, m_byChipType and m_i16SensorMode. VerifyClientID talks
 * to the target chip through DllDebuggerAPI. It sets an operation type, sends a pass-through
 * command, and reads two registers, stopping at the first failure. OpenSpecialConfigFromPFDFile
 * chooses a default .pfd file from chip type, sensor mode and circuit type, then loads it into the
 * UI. These methods share window state: the m_ fields, inOpenMode and the control tree.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Threading;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Formula.Functions;
using NPOI.POIFS.Crypt;
using NPOI.HSSF.Record.AutoFilter;

namespace TelviLix
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 3-2HALL_IC-1/2RS-2/3重RSD参数控件固化(参数：电机类型、电流环双闭环/单闭环、IC的SensorMode)
        /// </summary>
        private void ParamFixed_3_2HALL_IC_2RES()
        {
            //1、Cfg_WindRSDMode
            if (comboBox_RSDMode.Items.Count > 2)
            {
                // The resource strings for RSD modes 2 and 3 are removed only when the list holds
                // more than two entries, so calling this again on a trimmed list changes nothing.
                // FindResource throws if a key is missing from the resources.
                comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode2") as String);
                comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode3") as String);
            }

            //2、Cfg_HallMode固化到0
            comboBox_HallMode.Items.Clear();
            // Clear empties the hall-mode list, so the Count != 3 guard below always passes. Each
            // call therefore adds the same three entries again and selects index 0. IsChecked is a
            // bool?, so a null state takes the else branch.
            if (radioBtn_HallSvMdEn.IsChecked == true)
            {
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode1") as String);
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode5") as String);
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode7") as String);
                    comboBox_HallMode.SelectedIndex = 0;
                }

                //是否支持Hall堵转的禁用
                label121.IsEnabled = false;
                // When HallSvMdEn is checked, both hall lock options are forced to Dis and locked.
                // In the else branch only HallForMd stays locked.
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;
                label122.IsEnabled = false;
                radioBtn_HallStaMdDis.IsChecked = true;
                radioBtn_HallStaMdDis.IsEnabled = false;
                radioBtn_HallStaMdEn.IsEnabled = false;

                //P21-P26、N26-N30、P33-P40参数控件
                label131.IsEnabled = true;
                // Labels 131 to 139 are enabled in this branch and disabled in the else branch.
                // Together they form a single on/off group tied to HallSvMdEn.
                label132.IsEnabled = true;
                label133.IsEnabled = true;
                label134.IsEnabled = true;
                label135.IsEnabled = true;
                label136.IsEnabled = true;
                label137.IsEnabled = true;
                label138.IsEnabled = true;
                label139.IsEnabled = true;

                //3、Cfg_RPDAlign(N22-N23)参数控件
                comboBox_RPDAlign.SelectedIndex = 0;
                // Both branches force the RPD align group to index 0 and to the 6us and 2us
                // buttons, then lock it. Values read from these controls are the same whichever
                // branch ran.
                comboBox_RPDAlign.IsEnabled = false;
                radioBtn_RPD10_6us.IsChecked = true;
                radioBtn_RPD10_6us.IsEnabled = false;
                radioBtn_RPD10_4us.IsEnabled = false;
                radioBtn_RPD11_2us.IsChecked = true;
                radioBtn_RPD11_2us.IsEnabled = false;
                radioBtn_RPD11_4us.IsEnabled = false;
                slider_AlignDuty.IsEnabled = false;
                slider_AlignTime.IsEnabled = false;
                slider_RPD21.IsEnabled = false;
                label49.IsEnabled = false;
                label52.IsEnabled = false;
                label53.IsEnabled = false;
                label54.IsEnabled = false;
                label50.IsEnabled = false;
                label51.IsEnabled = false;
                label55.IsEnabled = false;
                label56.IsEnabled = false;


                //SMP模式   恒差分
                comboBox_SMPMode.SelectedIndex = 1;
                // This method fixes SMP mode at index 1. ParamFixed_3_2HALL_IC_1RES fixes it at
                // index 0. Both branches lock the combo and its label.
                comboBox_SMPMode.IsEnabled = false;
                radioButton_PllSmo_En.IsChecked = true;
                radioButton_PllSmo_En.IsEnabled = false;
                radioButton_PllSmo_Dis.IsEnabled = false;
                //5、PLL平滑滤波器低速段二阶滤波器输出负反馈功能使能位 N28[22]  隐藏
                radioBtn_MfpDis.IsChecked = true;
                radioBtn_MfpDis.IsEnabled = false;
                radioBtn_MfpEn.IsEnabled = false;
                radioButton_StaPll_Dis.IsEnabled = false;
                radioButton_StaPll_Dis.IsChecked = true;
                radioButton_StaPll_En.IsEnabled = false;
                radioButton_Atan_En.IsChecked = true;
                radioButton_Atan_En.IsEnabled = false;
                radioButton_Atan_Dis.IsEnabled = false;
                radioButton_NewSingle_Dis.IsChecked = true;
                radioButton_NewSingle_Dis.IsEnabled = false;
                radioButton_NewSingle_En.IsEnabled = false;
                textBox_AtoBw.IsEnabled = false;
                slider_SampleTime.IsEnabled = false;
                slider_LeadAngle.IsEnabled = false;
                slider_EKNum.IsEnabled = false;
                slider_TSMIN.IsEnabled = false;

                // These labels follow the lock state of the PLL, Atan and sampling controls above.
                // Change them together, or labels and inputs will disagree.
                label_SMPMode.IsEnabled = false;
                label_PllSmo.IsEnabled = false;
                label_AOEN.IsEnabled = false;
                label5.IsEnabled = false;
                label_SinAtan.IsEnabled = false;
                label9.IsEnabled = false;
                label_AtoBw.IsEnabled = false;
                label11.IsEnabled = false;
                label14.IsEnabled = false;
                label15.IsEnabled = false;
                label_TSMIN.IsEnabled = false;

                //7、template_cfg0[17]缺相堵转的检测使能 N26[17]
                radioBtn_LossPhaseEn.IsChecked = true;
                // In this method loss-phase detection is forced to En. ParamFixed_3_2HALL_IC_1RES
                // forces it to Dis in the same branch. Both lock strategies are forced to Dis.
                radioBtn_LossPhaseEn.IsEnabled = false;
                radioBtn_LossPhaseDis.IsEnabled = false;
                //8、template_cfg0[18]堵转策略1的使能N26[18]
                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;
                //9、template_cfg0[19]堵转策略2的使能N26[19]
                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;
                //10、Cfg_CmpModeSel N26[25:24]   固定为单电流环下 00：RSD重模式隐藏
                comboBox_CmpModeSel.SelectedIndex = 0;
                // Compare mode is held at index 0 and locked in both branches. Only the else
                // branch also forces and locks the EtcEn buttons; this branch disables just their
                // label.
                comboBox_CmpModeSel.IsEnabled = false;

                label_LossPhase.IsEnabled = false;
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_EtcEn.IsEnabled = false;

                //P6、Cfg_HallLa0~4开放
                slider_HallLa0.IsEnabled = true;
                // The nine HallLa sliders are editable only when HallSvMdEn is checked. The else
                // branch disables the same nine.
                slider_HallLa125.IsEnabled = true;
                slider_HallLa250.IsEnabled = true;
                slider_HallLa375.IsEnabled = true;
                slider_HallLa500.IsEnabled = true;
                slider_HallLa625.IsEnabled = true;
                slider_HallLa750.IsEnabled = true;
                slider_HallLa875.IsEnabled = true;
                slider_HallLa999.IsEnabled = true;
            }
            else
            {
                // This branch unlocks most PLL and sampling inputs that the checked branch locked.
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode1") as String);
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode5") as String);
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode7") as String);
                    comboBox_HallMode.SelectedIndex = 0;
                }

                //是否支持Hall堵转的禁用
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;
                // HallStaMd is unlocked without setting IsChecked. A Dis state forced by an
                // earlier checked-branch call stays until the user changes it.
                label122.IsEnabled = true;
                radioBtn_HallStaMdDis.IsEnabled = true;
                radioBtn_HallStaMdEn.IsEnabled = true;


                //P21-P26、N26-N30、P33-P40参数控件
                label131.IsEnabled = false;
                label132.IsEnabled = false;
                label133.IsEnabled = false;
                label134.IsEnabled = false;
                label135.IsEnabled = false;
                label137.IsEnabled = false;
                label138.IsEnabled = false;
                label139.IsEnabled = false;
                label136.IsEnabled = false;

                //SMP模式   恒差分
                comboBox_SMPMode.SelectedIndex = 1;
                comboBox_SMPMode.IsEnabled = false;
                //PLL平滑设置
                radioButton_PllSmo_En.IsEnabled = true;
                radioButton_PllSmo_Dis.IsEnabled = true;
                //5、PLL平滑滤波器低速段二阶滤波器输出负反馈功能使能位 N28[22]
                radioBtn_MfpDis.IsEnabled = true;
                radioBtn_MfpEn.IsEnabled = true;
                radioButton_StaPll_Dis.IsEnabled = true;
                radioButton_StaPll_En.IsEnabled = true;
                radioButton_Atan_En.IsEnabled = true;
                radioButton_Atan_Dis.IsEnabled = true;
                radioButton_NewSingle_Dis.IsEnabled = true;
                radioButton_NewSingle_En.IsEnabled = true;
                textBox_AtoBw.IsEnabled = true;
                slider_SampleTime.IsEnabled = true;
                slider_LeadAngle.IsEnabled = true;
                slider_EKNum.IsEnabled = true;
                slider_TSMIN.IsEnabled = true;

                label_SMPMode.IsEnabled = false;
                label_PllSmo.IsEnabled = true;
                label_AOEN.IsEnabled = true;
                label5.IsEnabled = true;
                label_SinAtan.IsEnabled = true;
                label9.IsEnabled = true;
                label_AtoBw.IsEnabled = true;
                label11.IsEnabled = true;
                label14.IsEnabled = true;
                label15.IsEnabled = true;
                label_TSMIN.IsEnabled = true;

                // Loss-phase detection becomes editable here, while Lock1 and Lock2 stay forced to
                // Dis and locked, just as in the checked branch.
                radioBtn_LossPhaseDis.IsEnabled = true;
                radioBtn_LossPhaseEn.IsEnabled = true;
                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;
                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;

                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_EtcEn.IsEnabled = false;

                slider_HallLa0.IsEnabled = false;
                slider_HallLa125.IsEnabled = false;
                slider_HallLa250.IsEnabled = false;
                slider_HallLa375.IsEnabled = false;
                slider_HallLa500.IsEnabled = false;
                slider_HallLa625.IsEnabled = false;
                slider_HallLa750.IsEnabled = false;
                slider_HallLa875.IsEnabled = false;
                slider_HallLa999.IsEnabled = false;

                label_LossPhase.IsEnabled = true;

                //Cfg_RPDAlign(N22-N23) 隐藏参数控件
                comboBox_RPDAlign.SelectedIndex = 0;
                // The RPD align group is fixed exactly as in the checked branch.
                comboBox_RPDAlign.IsEnabled = false;
                radioBtn_RPD10_6us.IsChecked = true;
                radioBtn_RPD10_6us.IsEnabled = false;
                radioBtn_RPD10_4us.IsEnabled = false;
                radioBtn_RPD11_2us.IsChecked = true;
                radioBtn_RPD11_2us.IsEnabled = false;
                radioBtn_RPD11_4us.IsEnabled = false;
                slider_AlignDuty.IsEnabled = false;
                slider_AlignTime.IsEnabled = false;
                slider_RPD21.IsEnabled = false;
                label49.IsEnabled = false;
                label52.IsEnabled = false;
                label53.IsEnabled = false;
                label54.IsEnabled = false;
                label50.IsEnabled = false;
                label51.IsEnabled = false;
                label55.IsEnabled = false;
                label56.IsEnabled = false;


                comboBox_CmpModeSel.SelectedIndex = 0;
                comboBox_CmpModeSel.IsEnabled = false;

                //Cfg_EtcEn0、Cfg_EtcEn1 隐藏
                radioBtn_EtcEn0.IsChecked = true;
                // EtcEn is forced to 0 and locked only in this branch. In the checked branch the
                // radio buttons keep whatever state they had.
                radioBtn_EtcEn0.IsEnabled = false;
                radioBtn_EtcEn1.IsEnabled = false;
            }
        }
        /// <summary>
        /// 3-2HALL_IC-1RES参数控件固化(参数：电机类型、电流环双闭环/单闭环、IC的SensorMode)
        /// </summary>
        private void ParamFixed_3_2HALL_IC_1RES()
        {
            //1、Cfg_WindRSDMode
            if (comboBox_RSDMode.Items.Count > 2)
            {
                // This has the same structure as ParamFixed_3_2HALL_IC_2RES, with these
                // differences. SMP mode is fixed at index 0. In the checked branch loss phase is
                // forced to Dis. In both branches EtcEn0 and AmpFs0 are forced and locked.
                comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode2") as String);
                comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode3") as String);
            }

            //2、Cfg_HallMode固化到0
            comboBox_HallMode.Items.Clear();
            // The three entries added below are always added, because the list was just cleared.
            if (radioBtn_HallSvMdEn.IsChecked == true)
            {
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode1") as String);
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode5") as String);
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode7") as String);
                    comboBox_HallMode.SelectedIndex = 0;
                }

                //是否支持Hall堵转的禁用
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;
                label122.IsEnabled = false;
                radioBtn_HallStaMdDis.IsChecked = true;
                radioBtn_HallStaMdDis.IsEnabled = false;
                radioBtn_HallStaMdEn.IsEnabled = false;

                //P21-P26、N26-N30、P33-P40参数控件
                label131.IsEnabled = true;
                label132.IsEnabled = true;
                label133.IsEnabled = true;
                label134.IsEnabled = true;
                label135.IsEnabled = true;
                label136.IsEnabled = true;
                label137.IsEnabled = true;
                label138.IsEnabled = true;
                label139.IsEnabled = true;

                //3、Cfg_RPDAlign(N22-N23)参数控件
                comboBox_RPDAlign.SelectedIndex = 0;
                comboBox_RPDAlign.IsEnabled = false;
                radioBtn_RPD10_6us.IsChecked = true;
                radioBtn_RPD10_6us.IsEnabled = false;
                radioBtn_RPD10_4us.IsEnabled = false;
                radioBtn_RPD11_2us.IsChecked = true;
                radioBtn_RPD11_2us.IsEnabled = false;
                radioBtn_RPD11_4us.IsEnabled = false;
                slider_AlignDuty.IsEnabled = false;
                slider_AlignTime.IsEnabled = false;
                slider_RPD21.IsEnabled = false;
                label49.IsEnabled = false;
                label52.IsEnabled = false;
                label53.IsEnabled = false;
                label54.IsEnabled = false;
                label50.IsEnabled = false;
                label51.IsEnabled = false;
                label55.IsEnabled = false;
                label56.IsEnabled = false;

                //4、Cfg_SeqChangeCnt N16[6:0] Cfg_SmpMod N16[9]
                comboBox_SMPMode.SelectedIndex = 0;
                // Index 0 here is the one value that sets this method apart from the 2RES variant,
                // which uses index 1.
                comboBox_SMPMode.IsEnabled = false;
                radioButton_PllSmo_En.IsChecked = true;
                radioButton_PllSmo_En.IsEnabled = false;
                radioButton_PllSmo_Dis.IsEnabled = false;
                //5、PLL平滑滤波器低速段二阶滤波器输出负反馈功能使能位 N28[22]  隐藏
                radioBtn_MfpDis.IsChecked = true;
                radioBtn_MfpDis.IsEnabled = false;
                radioBtn_MfpEn.IsEnabled = false;
                radioButton_StaPll_Dis.IsEnabled = false;
                radioButton_StaPll_Dis.IsChecked = true;
                radioButton_StaPll_En.IsEnabled = false;
                radioButton_Atan_En.IsChecked = true;
                radioButton_Atan_En.IsEnabled = false;
                radioButton_Atan_Dis.IsEnabled = false;
                radioButton_NewSingle_Dis.IsChecked = true;
                radioButton_NewSingle_Dis.IsEnabled = false;
                radioButton_NewSingle_En.IsEnabled = false;
                textBox_AtoBw.IsEnabled = false;
                slider_SampleTime.IsEnabled = false;
                slider_LeadAngle.IsEnabled = false;
                slider_EKNum.IsEnabled = false;
                slider_TSMIN.IsEnabled = false;

                label_SMPMode.IsEnabled = false;
                label_PllSmo.IsEnabled = false;
                label_AOEN.IsEnabled = false;
                label5.IsEnabled = false;
                label_SinAtan.IsEnabled = false;
                label9.IsEnabled = false;
                label_AtoBw.IsEnabled = false;
                label11.IsEnabled = false;
                label14.IsEnabled = false;
                label15.IsEnabled = false;
                label_TSMIN.IsEnabled = false;

                //7、Cfg_LossPhaseLockEn N26[17]
                radioBtn_LossPhaseDis.IsChecked = true;
                // Unlike the 2RES variant, loss-phase detection is forced to Dis and locked when
                // HallSvMdEn is checked.
                radioBtn_LossPhaseEn.IsEnabled = false;
                radioBtn_LossPhaseDis.IsEnabled = false;
                //8、Cfg_Lock1En N26[18]
                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;
                //9、Cfg_Lock2En N26[19]
                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;
                //10、Cfg_CmpModeSel N26[25:24]
                comboBox_CmpModeSel.SelectedIndex = 0;
                comboBox_CmpModeSel.IsEnabled = false;
                //Cfg_EtcEn0、Cfg_EtcEn1 隐藏
                radioBtn_EtcEn0.IsChecked = true;
                // EtcEn and AmpFs are forced to their 0 buttons and locked in both branches of
                // this method. Their labels are disabled too.
                radioBtn_EtcEn0.IsEnabled = false;
                radioBtn_EtcEn1.IsEnabled = false;
                //13、Cfg_AmpFs N27[14]
                radioBtn_AmpFs0.IsChecked = true;
                radioBtn_AmpFs0.IsEnabled = false;
                radioBtn_AmpFs1.IsEnabled = false;

                label_AmpFs.IsEnabled = false;
                label_LossPhase.IsEnabled = false;
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_EtcEn.IsEnabled = false;


                //P6、Cfg_HallLa0~4开放
                slider_HallLa0.IsEnabled = true;
                slider_HallLa125.IsEnabled = true;
                slider_HallLa250.IsEnabled = true;
                slider_HallLa375.IsEnabled = true;
                slider_HallLa500.IsEnabled = true;
                slider_HallLa625.IsEnabled = true;
                slider_HallLa750.IsEnabled = true;
                slider_HallLa875.IsEnabled = true;
                slider_HallLa999.IsEnabled = true;
            }
            else
            {
                // This unlocks the PLL, sampling and loss-phase inputs and keeps their previously
                // checked states. The lock, compare-mode, AmpFs, EtcEn and RPD controls stay
                // fixed.
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode1") as String);
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode5") as String);
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode7") as String);
                    comboBox_HallMode.SelectedIndex = 0;
                }

                //是否支持Hall堵转的禁用
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;
                label122.IsEnabled = true;
                radioBtn_HallStaMdDis.IsEnabled = true;
                radioBtn_HallStaMdEn.IsEnabled = true;


                //P21-P26、N26-N30、P33-P40参数控件
                label131.IsEnabled = false;
                label132.IsEnabled = false;
                label133.IsEnabled = false;
                label134.IsEnabled = false;
                label135.IsEnabled = false;
                label137.IsEnabled = false;
                label138.IsEnabled = false;
                label139.IsEnabled = false;
                label136.IsEnabled = false;

                //4、Cfg_SeqChangeCnt N16[6:0] Cfg_SmpMod N16[9]
                comboBox_SMPMode.SelectedIndex = 0;
                // SMP mode stays at index 0 and locked in this branch as well, so the user cannot
                // change it for this circuit.
                comboBox_SMPMode.IsEnabled = false;

                //PLL平滑设置
                radioButton_PllSmo_En.IsEnabled = true;
                radioButton_PllSmo_Dis.IsEnabled = true;
                //5、PLL平滑滤波器低速段二阶滤波器输出负反馈功能使能位 N28[22]
                radioBtn_MfpDis.IsEnabled = true;
                radioBtn_MfpEn.IsEnabled = true;

                radioButton_StaPll_Dis.IsEnabled = true;
                radioButton_StaPll_En.IsEnabled = true;
                radioButton_Atan_En.IsEnabled = true;
                radioButton_Atan_Dis.IsEnabled = true;
                radioButton_NewSingle_Dis.IsEnabled = true;
                radioButton_NewSingle_En.IsEnabled = true;
                textBox_AtoBw.IsEnabled = true;
                slider_SampleTime.IsEnabled = true;
                slider_LeadAngle.IsEnabled = true;
                slider_EKNum.IsEnabled = true;
                slider_TSMIN.IsEnabled = true;

                label_SMPMode.IsEnabled = false;
                label_PllSmo.IsEnabled = true;
                label_AOEN.IsEnabled = true;
                label5.IsEnabled = true;
                label_SinAtan.IsEnabled = true;
                label9.IsEnabled = true;
                label_AtoBw.IsEnabled = true;
                label11.IsEnabled = true;
                label14.IsEnabled = true;
                label15.IsEnabled = true;
                label_TSMIN.IsEnabled = true;
                label_LossPhase.IsEnabled = true;

                //7、Cfg_LossPhaseLockEn N26[17]
                radioBtn_LossPhaseDis.IsEnabled = true;
                // These are only enabled, so a Dis selection forced earlier by the checked branch
                // stays selected.
                radioBtn_LossPhaseEn.IsEnabled = true;

                //8、Cfg_Lock1En N26[18]
                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;
                //9、Cfg_Lock2En N26[19]
                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;

                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_EtcEn.IsEnabled = false;

                //13、Cfg_AmpFs N27[14]
                radioBtn_AmpFs0.IsChecked = true;
                // AmpFs is forced and locked in both branches, so it never becomes editable under
                // this method.
                radioBtn_AmpFs0.IsEnabled = false;
                radioBtn_AmpFs1.IsEnabled = false;
                label_AmpFs.IsEnabled = false;

                // Hall lead sliders are locked whenever HallSvMdEn is not checked.
                slider_HallLa0.IsEnabled = false;
                slider_HallLa125.IsEnabled = false;
                slider_HallLa250.IsEnabled = false;
                slider_HallLa375.IsEnabled = false;
                slider_HallLa500.IsEnabled = false;
                slider_HallLa625.IsEnabled = false;
                slider_HallLa750.IsEnabled = false;
                slider_HallLa875.IsEnabled = false;
                slider_HallLa999.IsEnabled = false;

                //Cfg_RPDAlign(N22-N23) 隐藏参数控件
                comboBox_RPDAlign.SelectedIndex = 0;
                comboBox_RPDAlign.IsEnabled = false;
                radioBtn_RPD10_6us.IsChecked = true;
                radioBtn_RPD10_6us.IsEnabled = false;
                radioBtn_RPD10_4us.IsEnabled = false;
                radioBtn_RPD11_2us.IsChecked = true;
                radioBtn_RPD11_2us.IsEnabled = false;
                radioBtn_RPD11_4us.IsEnabled = false;
                slider_AlignDuty.IsEnabled = false;
                slider_AlignTime.IsEnabled = false;
                slider_RPD21.IsEnabled = false;
                label49.IsEnabled = false;
                label52.IsEnabled = false;
                label53.IsEnabled = false;
                label54.IsEnabled = false;
                label50.IsEnabled = false;
                label51.IsEnabled = false;
                label55.IsEnabled = false;
                label56.IsEnabled = false;

                comboBox_CmpModeSel.SelectedIndex = 0;
                comboBox_CmpModeSel.IsEnabled = false;

                radioBtn_EtcEn0.IsChecked = true;
                radioBtn_EtcEn0.IsEnabled = false;
                radioBtn_EtcEn1.IsEnabled = false;
            }
        }

        /// <summary>
        /// 恒差分、霍尔锁相环,Fg|MD模式下,UI参数固化
        /// </summary>
        private void HallFgMdParamFixed(byte selectedIndex)
        {
            //SMP固定恒差分时才有效
            if (!(m_byChipType == 1 && m_i16SensorMode == (short)enMotoTypeSel.sen_hall))
            {
                // The method does nothing unless the chip type is 1 and the sensor mode is
                // sen_hall. In every other setup the FG controls keep their current state.
                return;
            }

            //Cfg_FgDly1/2固定点击
            if (selectedIndex == 1 || selectedIndex == 2)
            {
                // Indices 1 and 2 lock the FG div and mul combos. Any other index unlocks them and
                // leaves their selections unchanged.
                label_FgDiv.IsEnabled = false;
                label_FgMul.IsEnabled = false;
                comboBox_FgDiv.IsEnabled = false;
                comboBox_FgMul.IsEnabled = false;
            }
            else
            {
                label_FgDiv.IsEnabled = true;
                label_FgMul.IsEnabled = true;
                comboBox_FgDiv.IsEnabled = true;
                comboBox_FgMul.IsEnabled = true;
            }

            // For example, index 1 sets FgDiv to 0 and FgMul to 2, and index 2 sets both to 0.
            // Index 0 or 3 matches no case, so only the unlock above takes effect.
            switch (selectedIndex)
            {
                case 1:
                    {
                        //1、Cfg_FgDly1F| FG模式固定点击  P32[12]
                        comboBox_FgDiv.SelectedIndex = 0;
                        //2、CFg_FgDiv0h | FG模式固定点击  P32[11:0]
                        comboBox_FgMul.SelectedIndex = 2;
                    }
                    break;
                case 2:
                    {
                        //1、Cfg_FgDly1F| MD模式固定点击P32[13]
                        comboBox_FgDiv.SelectedIndex = 0;
                        //2、CFg_FgDiv0h | MD模式固定点击P32[12:0]
                        comboBox_FgMul.SelectedIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// 验证目标芯片 ID。操作流程： 1、发送 CMD_CHIP_ENABLE 命令使能目标芯片 2、读取芯片 ClientID，00h只读寄存器。
        /// </summary>
        /// <returns></returns>
        private bool VerifyClientID()
        {
            int nRet;
            // Both arrays are sized to the DLL's maximum register count. Only element 0 is used,
            // with byRegisterNum set to 1.
            DllDebuggerAPI.S_PreReg stWriteData = new DllDebuggerAPI.S_PreReg();

            bool boolRet;

            stWriteData.adwRegAdd = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            stWriteData.adwRegVal = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];

            byte byAddLen = 0x02;//2字节有效
            byte byRzLen = 0x31;//3Byte反转
            // The result of this first operation-type call is not checked. The later calls before
            // each register read do return false on failure.
            boolRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byRzLen, byAddLen);

            //1、写这两个地址 0x0，0x74
            //使能FTXXXX模块，发送使能命令，暂时没有返回，写0x0, 0 0
            {
                stWriteData.byRegisterNum = 1;
                stWriteData.adwRegAdd[0] = 0;
                stWriteData.adwRegVal[0] = 0;

                // This sends command 7 with register 0 and value 0. Its return value is then
                // replaced by ScanI2CAddrDevID, so only the scan result and isConnented decide
                // whether to continue.
                nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(7, ref stWriteData);
                nRet = ScanI2CAddrDevID();
                bool bRet4 = ((nRet == 0) && (isConnented == true)) ? true : false;
                if (bRet4 == false)
                {
                    return false;
                }
            }

            stWriteData.byRegisterNum = 1;
            // Register 0x86 is read with command 0 after the operation type is changed. The DLL
            // writes the value it reads into adwRegVal[0].
            stWriteData.adwRegAdd[0] = 0x86;
            stWriteData.adwRegVal[0] = 0;

            byAddLen = 19;//5字节有效
            byRzLen = 19;//5 Byte反转
            boolRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byRzLen, byAddLen);
            if(boolRet == false)
            {
                return false;
            }

            nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref stWriteData);

            //有0xFF（或0x55，0xAA）返回，返回错误提示并退出
            bool bRet2 = ((((byte)stWriteData.adwRegVal[0]) != 0xff) && (((byte)stWriteData.adwRegVal[0]) != 0x55) && (((byte)stWriteData.adwRegVal[0]) != 0xAA)) ? true : false;
            // Only the low byte of the returned value is checked. A byte of 0xFF, 0x55 or 0xAA
            // shows "Invalid Device." and the method returns false.
            if (bRet2 == false)
            {
                MessageBox.Show("Invalid Device.", "Warning!", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                return false;
            }

            //检查返回值的0，1，2bit，是否全置1或全为0
            bool bRet3 = (nRet == 0) && (((((byte)stWriteData.adwRegVal[0]) & 0x7) == 0x7) || ((((byte)stWriteData.adwRegVal[0]) & 0x7) == 0x0)) ? true : false;
            // The call must have returned 0, and bits 0 to 2 must be all set or all clear. For
            // example, 0x07 and 0x80 pass, but 0x05 gives 5 and shows "Error Drivers.".
            if (bRet3 == false)
            {
                MessageBox.Show("Error Drivers.", "Warning!", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                return false;
            }

            byAddLen = 19;//5字节有效
            byRzLen = 19;//5 Byte反转
            boolRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byRzLen, byAddLen);
            if (boolRet == false)
            {
                // Only this failure path calls RestoreReadThread before it returns.
                RestoreReadThread();
                nRet = 2;
                return false;
            }

            stWriteData.byRegisterNum = 1;
            // This second read reuses stWriteData and changes only the address. Just the DLL
            // return code is checked; the value read from 0x88 is not examined here.
            stWriteData.adwRegAdd[0] = 0x88;

            nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref stWriteData);
            bool bRet6 = (nRet != 0) ? true : false;
            if (bRet6 == true)
            {
                MessageBox.Show("usb communication fail.");
                return false;
            }
            // True means every step succeeded: the scan, the 0x86 value checks, and the 0x88 read.
            return true;

        }

        private void comboBox_IdleBrakeEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is cast straight to byte. With no selection it is -1, and the
            // unchecked cast stores 255.
            m_sMotorParamCfg.m_eSpecialRegCfg.byIdleBrakeEn = (byte)comboBox_IdleBrakeEn.SelectedIndex;
        }

        /// <summary>
        /// This loads a default configuration matched to the current chip, sensor mode and circuit
        /// type, then refreshes the UI from it. It returns true when a matching file loaded or when
        /// no file matched, and false when OpenSpecifyConfig returns a nonzero value.
        /// </summary>
        private bool OpenSpecialConfigFromPFDFile()
        {
            //推荐参数
            String strSystemPath = System.Environment.CurrentDirectory;

            //create 使用菜单时代表当前路径 A01
            string strPath = String.Empty;
            bool bFlag = true;
            bool bFindMatchConfigFile = false;

            // In command mode the default files are looked for under an extra APP subfolder of the
            // current directory, not under the current directory itself.
            if (m_isInCommand)
            {
                strSystemPath += "\\APP\\FT8161TDebugger";
            }

            // FunTypeA picks no file, so bFindMatchConfigFile stays false and the method goes on
            // with bFlag still true.
            if (m_byChipType == (byte)EnumFunType.FunTypeA)
            {

            }
            else if (m_byChipType == (byte)EnumFunType.FunTypeB)
            {
                // For FunTypeB, a file is chosen only when the sensor mode is neither bldc nor
                // hall. The choice then depends on circuit type: WUVW, SvN, or the value 2.
                if (m_i16SensorMode != (short)enMotoTypeSel.sen_bldc && m_i16SensorMode != (short)enMotoTypeSel.sen_hall)
                {
                    if ((m_byCircuitType == (byte)EnumFunTypeBCurcui.FunTypeBSvWUVW) 
                        )
                    {
                        strPath = strSystemPath + @"\UserConfigFile\DefaultConfig\FT8061_8161N_sensorless_1res_foc_uvw_as.pfd";

                        if (File.Exists(strPath))
                        {
                            bFindMatchConfigFile = true;
                        }
                    }
                    else if (m_byCircuitType == (byte)EnumFunTypeBCurcui.FunTypeBSvN)
                    {
                        strPath = strSystemPath + @"\UserConfigFile\DefaultConfig\FT8061_8161N_sensorless_1res_foc_uv_uw_ntc_as.pfd";
                        if (File.Exists(strPath))
                        {
                            bFindMatchConfigFile = true;
                            
                        }
                        OutputDebugString(strPath);
                    }
                    else if (m_byCircuitType == 2)
                    {
                        strPath = strSystemPath + @"\UserConfigFile\DefaultConfig\FT8061_8161N_sensorless_2res_foc_uvw_as.pfd";
                        if (File.Exists(strPath))
                        {
                            bFindMatchConfigFile = true;
                        }
                    }

                }
            }
            else if (m_byChipType == (byte)EnumFunType.FunTypeC)
            {
                // For FunTypeC, hall mode needs circuit type 1. Any other mode except bldc needs
                // circuit type 0. Because hall is tested first, it never reaches the second test.
                if (m_i16SensorMode == (short)enMotoTypeSel.sen_hall)
                {
                    if (m_byCircuitType == 1)
                    {
                        strPath = strSystemPath + @"\UserConfigFile\DefaultConfig\FS9336_hall_sensor_svpwm_1res_foc_aspeed.pfd";
                        if (File.Exists(strPath))
                        {
                            bFindMatchConfigFile = true;
                        }
                    }
                }
                else if (m_i16SensorMode != (short)enMotoTypeSel.sen_bldc)
                {
                    if (m_byCircuitType == 0)
                    {
                        strPath = strSystemPath + @"\UserConfigFile\DefaultConfig\FS9336_sensorless_1res_foc_uvw_as.pfd";
                        if (File.Exists(strPath))
                        {
                            bFindMatchConfigFile = true;
                        }
                    }
                }
            }

            //chip type notice
            inOpenMode = true;

            // inOpenMode is set before the UI is cleared, so handlers that check it can tell
            // programmatic changes from user edits while loading.
            ClearUIContent();
            OutputDebugString(strPath);
            if (bFindMatchConfigFile)
            {
                // OpenSpecifyConfig returns 0 on success. A file that exists but fails to load
                // sends control to the else branch.
                bFlag = OpenSpecifyConfig(strPath) == 0 ? true : false;
            }
            if (bFlag)
            {
                UpdateUserConfigToUI();

                checkBox_SimulateComm.IsChecked = false;

                // The simulate checkbox is first cleared and then checked only when m_byLogEn is
                // 1. Any other value leaves it unchecked.
                if (commonConfigSetting.m_byLogEn == 1)
                {
                    checkBox_SimulateComm.IsChecked = true;
                }

                // Control locks for the current chip, sensor mode and circuit are reapplied after
                // the UI is refreshed. inOpenMode is reset only on this path.
                CircuitTypeParamDisplay(m_byChipType, m_i16SensorMode,m_byCircuitType);
                inOpenMode = false;
                return true;
            }
            else
            {
                // The refused file changed nothing, so the emptied pages show the config in force again.
                HandleParamDisplay();
                CircuitTypeParamDisplay(m_byChipType, m_i16SensorMode, m_byCircuitType);
                return false;
            }

        }

        private void comboBox_uvlo_dis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_eSpecialRegCfg.byUvloDis = (byte)comboBox_uvlo_dis.SelectedIndex;
        }

        private void textBox_StartDuty_Setup_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textbox = sender as TextBox;
        }

        private void textBox_StartCurrent_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            // The value is stored only when CheckParamTextValid returns 0 for the range 0 to
            // positive infinity. The current field, converted to text, is passed as the extra
            // argument. The double is then narrowed to float.
            if (CheckParamTextValid(textBox_StartCurrent, 0, double.PositiveInfinity, false, m_sMotorParamCfg.m_sStartCfg.fStartCurrent.ToString(), out dValue) == 0)
                m_sMotorParamCfg.m_sStartCfg.fStartCurrent = (float)dValue;
        }

        private void textBox_DQKp_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            // This uses the same check and narrowing as the start current, here for the DQ
            // proportional gain in the run config.
            if (CheckParamTextValid(textBox_DQKp, 0, double.PositiveInfinity, false, m_sMotorParamCfg.m_sRunCfg.fDqKp.ToString(), out dValue) == 0)
                m_sMotorParamCfg.m_sRunCfg.fDqKp = (float)dValue;
        }

        private void textBox_DQKi_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            // This uses the same pattern for the DQ integral gain. The field keeps its old value
            // unless the check returns 0.
            if (CheckParamTextValid(textBox_DQKi, 0, double.PositiveInfinity, false, m_sMotorParamCfg.m_sRunCfg.fDqKi.ToString(), out dValue) == 0)
                m_sMotorParamCfg.m_sRunCfg.fDqKi = (float)dValue;
        }

        private void textBox_WKp_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            // This uses the same pattern for the speed-loop proportional gain.
            if (CheckParamTextValid(textBox_WKp, 0, double.PositiveInfinity, false, m_sMotorParamCfg.m_sRunCfg.fWKp.ToString(), out dValue) == 0)
                m_sMotorParamCfg.m_sRunCfg.fWKp = (float)dValue;
        }

        private void textBox_WKi_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            // This uses the same pattern for the speed-loop integral gain.
            if (CheckParamTextValid(textBox_WKi, 0, double.PositiveInfinity, false, m_sMotorParamCfg.m_sRunCfg.fWKi.ToString(), out dValue) == 0)
                m_sMotorParamCfg.m_sRunCfg.fWKi = (float)dValue;
        }

        private void radioBtn_OcpMod0_Checked(object sender, RoutedEventArgs e)
        {
            // Switching either OCP mode button re-runs the DA input check, so the entered value is
            // checked against the newly selected mode.
            CheckOcpDaInputValid();
        }

        private void radioBtn_OcpMod1_Checked(object sender, RoutedEventArgs e)
        {
            // This does the same re-check as the mode 0 button.
            CheckOcpDaInputValid();
        }

        //Seg_En 选择 0 时 --gli gli_blk_en不支持编辑，且默认选择gli_blk_en 1状态
        //Seg_En 选择 1 或 2 时 --gli gli_blk_en支持编辑
        private void cmb_SegEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cmb = sender as ComboBox;

            // The sender is cast with as, and its SelectedIndex of 0 decides the lock. Index -1 or
            // any index other than 0 unlocks the controls.
            HandleGliStatus(cmb.SelectedIndex == 0);
        }

        private void HandleGliStatus(bool bFlag)
        {
            if (bFlag)
            {
                // True forces GliBlkEn1 and locks both buttons and their label, so the value
                // cannot change while Seg_En is 0.
                radioBtn_GliBlkEn1.IsChecked = true;
                radioBtn_GliBlkEn1.IsEnabled = false;

                gli_blk_en.IsEnabled = false;
                radioBtn_GliBlkEn0.IsEnabled = false;
            }
            else
            {
                // False only unlocks the controls. The selection forced earlier stays until the
                // user changes it.
                radioBtn_GliBlkEn1.IsEnabled = true;
                gli_blk_en.IsEnabled = true;
                radioBtn_GliBlkEn0.IsEnabled = true;
            }
        }
    }
}
