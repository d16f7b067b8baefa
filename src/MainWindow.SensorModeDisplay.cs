/*
 * Sets up the parameter pages for the motor's control mode. ParamDisplayInSensorMode loads the
 * Hall tab from m_sMotorParamCfg; ParamDisplayInSensorlessMode reshapes the sensorless pages for
 * the selected chip and circuit type. The two methods switch on different chip codes: sensor mode
 * acts on 1 and 2, sensorless mode on 0, 1 and any other value. The sensorless branches mostly
 * give a control a fixed value, disable it and collapse it, remove combo box items, then move the
 * remaining controls between Grid rows and columns or shift them with margins. Each chip branch
 * then hands off to shared routines: MainFixedEnteryPoint, FS9336AS_SensorCommom, SensorlessCommon
 * or FT8161NAndFS9336Common. Nothing in these methods undoes the changes made by an earlier call.
 */
using System.Collections.Generic;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Sets up the parameter pages for Hall-sensor mode. The Hall tab's sliders are loaded from
        /// the config; chip 1 (FT8161) then gets the fixed set of its circuit type
        /// (MainFixedEnteryPoint reads m_byCircuitType) and chip 2 (FS9336AS) its Hall mode list
        /// and its own layout.
        /// </summary>
        private void ParamDisplayInSensorMode(byte chiptype, byte CircuitType)
        {
            // The values are taken before the ticks are set, since a new range can coerce a slider
            // and its handler stores what it then holds.
            ParamStructureDef.S_HallLAMfpCfg sHallLA = m_sMotorParamCfg.m_sHallLAMfpCfg;
            // Captured together with the LA bytes, so slider_HallSwiMd later gets the value that
            // was stored before any slider on this tab was touched.
            byte byHallSwiMd = m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd;
            // The slider and value arrays are parallel: entry i of each belongs to the same curve
            // point, in the order 0, 125 up to 999. Both must keep nine entries, because the loop
            // indexes laValues by the length of laSliders.
            Slider[] laSliders = { slider_HallLa0, slider_HallLa125, slider_HallLa250, slider_HallLa375, slider_HallLa500,
                slider_HallLa625, slider_HallLa750, slider_HallLa875, slider_HallLa999 };
            byte[] laValues = { sHallLA.byHallLA0, sHallLA.byHallLA125, sHallLA.byHallLA250, sHallLA.byHallLA375, sHallLA.byHallLA500,
                sHallLA.byHallLA625, sHallLA.byHallLA750, sHallLA.byHallLA875, sHallLA.byHallLA999 };
            // Example: at i = 4 the loop gives slider_HallLa500 the ticks of Cfg_HallLA0 and then
            // the byte byHallLA500. For each slider the ticks come before the value, and all nine
            // sliders share the one tick resource.
            for (int i = 0; i < laSliders.Length; i++)
            {
                InitSliderTicks(laSliders[i], "Cfg_HallLA0");
                // The byte widens to the slider's double Value, so only 0 to 255 can arrive here.
                // WPF range logic coerces a value above the slider's Maximum down to that Maximum.
                laSliders[i].Value = laValues[i];
            }
            // This is called once, after the loop, so it runs with every LA slider already holding
            // its loaded value rather than a mix of old and new ones.
            HandleLACurveShow();
            // Same order as in the loop: the ticks first, then the byte captured before any slider
            // changed.
            InitSliderTicks(slider_HallSwiMd, "Cfg_HallSwiMd");
            slider_HallSwiMd.Value = byHallSwiMd;

            // Chip codes other than 1 and 2 match no case, so only the Hall tab setup above takes
            // effect for them.
            switch (chiptype)
            {
                case 1://FT8161
                    // All FT8161 handling happens in the delegated call; this case never touches
                    // comboBox_HallMode.
                    MainFixedEnteryPoint();
                    break;
                case 2://FS9336AS
                    // The general list: positions 0 and 1 are codes 0 and 1, and position n from 2
                    // on is code 2n-1 (CalculationHallModelSelectedResult).
                    comboBox_HallMode.Items.Clear();
                    // Because the list is cleared just before, a repeated call rebuilds these five
                    // entries instead of appending a second set.
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode0"));
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode1"));
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode3"));
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode5"));
                    // Worked example of the code rule: position 4 holds Cfg_HallMode7, since 2·4 −
                    // 1 = 7, and position 2 gives 3, which matches Cfg_HallMode3.
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode7"));
                    // Called only after all five entries are in place, so the list is complete by
                    // the time the shared FS9336AS setup runs.
                    FS9336AS_SensorCommom();
                    break;
            }
        }

        /// <summary>
        /// Adapts the tabs for sensorless operation. tabItem7 is shrunk and the selection moved off
        /// the first tab for every chip. The chip code then picks a branch. 0 (FT8161) acts only
        /// for circuit type 0. 1 (FT8161N) acts for every circuit type, with an inner switch on 0
        /// to 3. Any other code (FS9336) again acts only for circuit type 0. For other circuit
        /// types, chips 0 and default leave the pages as they are apart from the tab change.
        /// </summary>
        private void ParamDisplayInSensorlessMode(byte chiptype, byte CircuitType)
        {
            // Width 0 keeps tabItem7 inside tabControl1, so the other tabs keep their indexes, but
            // its header gets no visible width.
            tabItem7.Width = 0;
            // Index 1 replaces index 0 only when index 0 is the current selection; any other
            // selected tab stays selected.
            if (tabControl1.SelectedIndex == 0)
            {
                tabControl1.SelectedIndex = 1;
            }
            switch (chiptype)
            {
                // Everything in this branch applies only to circuit type 0. The first group fixes
                // a value on each control this configuration does not offer, then disables and
                // collapses it.
                case 0://FT8161
                    {
                        if (CircuitType == 0)
                        {
                            //not for 61M
                            label_SMPMode.IsEnabled = false;
                            // Each control gets a fixed value before it is locked, so the page
                            // still carries a definite setting: index 0 for SMPMode, and the En
                            // buttons checked for PllSmo and Atan.
                            comboBox_SMPMode.SelectedIndex = 0;
                            comboBox_SMPMode.IsEnabled = false;

                            label_PllSmo.IsEnabled = false;
                            radioButton_PllSmo_Dis.IsEnabled = false;
                            radioButton_PllSmo_En.IsChecked = true;
                            radioButton_PllSmo_En.IsEnabled = false;


                            label_SinAtan.IsEnabled = false;
                            radioButton_Atan_Dis.IsEnabled = false;
                            radioButton_Atan_En.IsChecked = true;
                            radioButton_Atan_En.IsEnabled = false;

                            label_EBW.IsEnabled = false;
                            textBox_EBw.IsEnabled = false;

                            //for 61H low cost
                            groupBox_AligneCfg.Header = "Align";
                            // These are literal strings, so unlike the items taken with
                            // FindResource, this header and label text stay the same whatever
                            // resources are loaded.
                            label49.Content = "Align";
                            // Items are matched against the resource objects themselves.
                            // FindResource throws if a key is missing, so every key named here
                            // must exist in the window's resources.
                            comboBox_RPDAlign.Items.Remove(this.FindResource("Cfg_AlignIPDEn2"));
                            comboBox_RPDAlign.Items.Remove(this.FindResource("Cfg_AlignIPDEn3"));
                            comboBox_RPDAlign.Items.Remove(this.FindResource("Cfg_AlignIPDEn4"));
                            // The RPD10, RPD11, RPD12 and RPD21 controls get a fixed choice or
                            // zero and are then collapsed. Collapsed, unlike Hidden, removes them
                            // from layout entirely.
                            label52.IsEnabled = false;
                            label52.Visibility = Visibility.Collapsed;
                            radioBtn_RPD10_6us.IsChecked = true;
                            radioBtn_RPD10_6us.IsEnabled = false;
                            radioBtn_RPD10_6us.Visibility = Visibility.Collapsed;
                            radioBtn_RPD10_4us.IsEnabled = false;
                            radioBtn_RPD10_4us.Visibility = Visibility.Collapsed;
                            label53.IsEnabled = false;
                            label53.Visibility = Visibility.Collapsed;
                            radioBtn_RPD11_2us.IsChecked = true;
                            radioBtn_RPD11_2us.IsEnabled = false;
                            radioBtn_RPD11_2us.Visibility = Visibility.Collapsed;
                            radioBtn_RPD11_4us.IsEnabled = false;
                            radioBtn_RPD11_4us.Visibility = Visibility.Collapsed;
                            label54.IsEnabled = false;
                            label54.Visibility = Visibility.Collapsed;
                            slider_RPD12.Value = 0;
                            slider_RPD12.IsEnabled = false;
                            slider_RPD12.Visibility = Visibility.Collapsed;
                            textBlock_RPD12.IsEnabled = false;
                            textBlock_RPD12.Visibility = Visibility.Collapsed;
                            label56.IsEnabled = false;
                            label56.Visibility = Visibility.Collapsed;
                            slider_RPD21.Value = 0;
                            slider_RPD21.IsEnabled = false;
                            slider_RPD21.Visibility = Visibility.Collapsed;
                            textBlock_RPD21.IsEnabled = false;
                            textBlock_RPD21.Visibility = Visibility.Collapsed;

                            label_RSDMode.IsEnabled = false;
                            // Index 2 is fixed before the list is locked. This branch removes
                            // nothing from comboBox_RSDMode, so the index counts from its full
                            // item set.
                            comboBox_RSDMode.SelectedIndex = 2;
                            comboBox_RSDMode.IsEnabled = false;
                            label_RSD31.IsEnabled = false;
                            label_RSD31.Visibility = Visibility.Collapsed;
                            // The IsdMd2Time slider is zeroed before it is hidden, together with
                            // the RSD31 label and the HaDu, HaTi and HallAlignSpeed inputs.
                            slider_IsdMd2Time.Value = 0;
                            slider_IsdMd2Time.IsEnabled = false;
                            slider_IsdMd2Time.Visibility = Visibility.Collapsed;
                            textBlock_IsdMd2Time.IsEnabled = false;
                            textBlock_IsdMd2Time.Visibility = Visibility.Collapsed;
                            label_hadu.IsEnabled = false;
                            label_hadu.Visibility = Visibility.Collapsed;
                            textBox_HaDu.IsEnabled = false;
                            textBox_HaDu.Visibility = Visibility.Collapsed;
                            label_hati.IsEnabled = false;
                            label_hati.Visibility = Visibility.Collapsed;
                            textBox_HaTi.IsEnabled = false;
                            textBox_HaTi.Visibility = Visibility.Collapsed;
                            label_HallAlignSpeed.IsEnabled = false;
                            label_HallAlignSpeed.Visibility = Visibility.Collapsed;
                            textBox_HallAlignSpeed.IsEnabled = false;
                            textBox_HallAlignSpeed.Visibility = Visibility.Collapsed;

                            // Drops the OtherFgRdMd3 entry from comboBox_FgRdMd; the FS9336 branch
                            // below drops the same entry.
                            comboBox_FgRdMd.Items.Remove(this.FindResource("Cfg_OtherFgRdMd3"));
                            label_FgMod.IsEnabled = false;
                            label_FgMod.Visibility = Visibility.Collapsed;
                            radioBtn_FgMod0.IsChecked = true;
                            radioBtn_FgMod0.IsEnabled = false;
                            radioBtn_FgMod0.Visibility = Visibility.Collapsed;
                            radioBtn_FgMod1.IsEnabled = false;
                            radioBtn_FgMod1.Visibility = Visibility.Collapsed;

                            // Here all label_ADCVRef buttons are disabled and collapsed, with 50V
                            // checked. The FS9336 branch instead checks 45V and leaves the buttons
                            // visible but disabled, and FT8161N keeps 45V and 50V enabled.
                            label_ADCVRef.IsEnabled = false;
                            label_ADCVRef.Visibility = Visibility.Collapsed;
                            radioBtn_45V.IsEnabled = false;
                            radioBtn_45V.Visibility = Visibility.Collapsed;
                            radioBtn_50V.IsChecked = true;
                            radioBtn_50V.IsEnabled = false;
                            radioBtn_50V.Visibility = Visibility.Collapsed;
                            radioBtn_30V.IsEnabled = false;
                            radioBtn_30V.Visibility = Visibility.Collapsed;
                            radioBtn_40V.IsEnabled = false;
                            radioBtn_40V.Visibility = Visibility.Collapsed;
                            label_PwmOffDis.IsEnabled = false;
                            label_PwmOffDis.Visibility = Visibility.Collapsed;
                            radioBtn_PwmOffDis.IsChecked = true;
                            radioBtn_PwmOffDis.IsEnabled = false;
                            radioBtn_PwmOffDis.Visibility = Visibility.Collapsed;
                            radioBtn_PwmOffEn.IsEnabled = false;
                            radioBtn_PwmOffEn.Visibility = Visibility.Collapsed;
                            label_PwmFltEn.IsEnabled = false;
                            label_PwmFltEn.Visibility = Visibility.Collapsed;
                            radioBtn_PwmFltEn0.IsChecked = true;
                            radioBtn_PwmFltEn0.IsEnabled = false;
                            radioBtn_PwmFltEn0.Visibility = Visibility.Collapsed;
                            radioBtn_PwmFltEn1.IsEnabled = false;
                            radioBtn_PwmFltEn1.Visibility = Visibility.Collapsed;
                            label_CurveEn.IsEnabled = false;
                            label_CurveEn.Visibility = Visibility.Collapsed;
                            radioBtn_CurveSpdDis.IsChecked = true;
                            radioBtn_CurveSpdDis.IsEnabled = false;
                            radioBtn_CurveSpdDis.Visibility = Visibility.Collapsed;
                            radioBtn_CurveSpdEn.IsEnabled = false;
                            radioBtn_CurveSpdEn.Visibility = Visibility.Collapsed;
                            label_EtcEn.IsEnabled = false;
                            label_EtcEn.Visibility = Visibility.Collapsed;
                            radioBtn_EtcEn0.IsChecked = true;
                            radioBtn_EtcEn0.IsEnabled = false;
                            radioBtn_EtcEn0.Visibility = Visibility.Collapsed;
                            radioBtn_EtcEn1.IsEnabled = false;
                            radioBtn_EtcEn1.Visibility = Visibility.Collapsed;
                            label_ItripSrc.IsEnabled = false;
                            label_ItripSrc.Visibility = Visibility.Collapsed;
                            radioBtn_ItripSrc0.Visibility = Visibility.Collapsed;
                            radioBtn_ItripSrc1.Visibility = Visibility.Collapsed;
                            label_IripRe.IsEnabled = false;
                            label_IripRe.Visibility = Visibility.Collapsed;
                            radioBtn_IripRe0.IsEnabled = false;
                            radioBtn_IripRe0.Visibility = Visibility.Collapsed;
                            radioBtn_IripRe1.IsChecked = true;
                            radioBtn_IripRe1.IsEnabled = false;
                            radioBtn_IripRe1.Visibility = Visibility.Collapsed;
                            // These two are made visible here and moved to row 7 further down in
                            // this branch. Within this method, only this branch sets them visible.
                            label_LimitMod.Visibility = Visibility.Visible;
                            uniform_LimitMod.Visibility = Visibility.Visible;

                            label_LcpDa.Visibility = Visibility.Collapsed;
                            label_LcpDa.IsEnabled = false;
                            // comboBox_LcpSel is fixed to index 0 in all three chip branches, but
                            // only this branch also collapses it.
                            slider_LcpDa.Value = 0;
                            slider_LcpDa.IsEnabled = false;
                            slider_LcpDa.Visibility = Visibility.Collapsed;
                            textBox_LcpDa.IsEnabled = false;
                            textBox_LcpDa.Visibility = Visibility.Collapsed;
                            label_LcpDaCalcul.IsEnabled = false;
                            label_LcpDaCalcul.Visibility = Visibility.Collapsed;
                            label_LcpSel.IsEnabled = false;
                            label_LcpSel.Visibility = Visibility.Collapsed;
                            comboBox_LcpSel.SelectedIndex = 0;
                            comboBox_LcpSel.IsEnabled = false;
                            comboBox_LcpSel.Visibility = Visibility.Collapsed;

                            label_CmpModeSel.IsEnabled = false;
                            label_CmpModeSel.Visibility = Visibility.Collapsed;
                            // Index 13 is locked here, while the FT8161N and FS9336 branches use
                            // 12 or 8. Each index follows the order of comboBox_CmpModeSel's
                            // items, so reordering that list changes which entry every branch
                            // locks in.
                            comboBox_CmpModeSel.SelectedIndex = 13;
                            comboBox_CmpModeSel.IsEnabled = false;
                            comboBox_CmpModeSel.Visibility = Visibility.Collapsed;

                            label_AmpSingle.IsEnabled = false;
                            label_AmpSingle.Visibility = Visibility.Collapsed;
                            // The checked side differs by chip: AmpSingle1 here, AmpSingle0 in the
                            // FS9336 branch, while AmpFs0 is checked in both.
                            radioBtn_AmpSingle1.IsChecked = true;
                            radioBtn_AmpSingle1.IsEnabled = false;
                            radioBtn_AmpSingle1.Visibility = Visibility.Collapsed;
                            radioBtn_AmpSingle0.IsEnabled = false;
                            radioBtn_AmpSingle0.Visibility = Visibility.Collapsed;
                            label_AmpFs.IsEnabled = false;
                            label_AmpFs.Visibility = Visibility.Collapsed;
                            radioBtn_AmpFs0.IsChecked = true;
                            radioBtn_AmpFs0.IsEnabled = false;
                            radioBtn_AmpFs0.Visibility = Visibility.Collapsed;
                            radioBtn_AmpFs1.IsEnabled = false;
                            radioBtn_AmpFs1.Visibility = Visibility.Collapsed;

                            //for sensorless only
                            label_DirEn0.IsEnabled = false;
                            // DirEn0 is fixed at DirEn01 and its uniform grid is collapsed.
                            // FT8161N and FS9336 instead place uniform_DirEn0 in a grid row.
                            label_DirEn0.Visibility = Visibility.Collapsed;
                            radioBtn_DirEn00.IsEnabled = false;
                            radioBtn_DirEn00.Visibility = Visibility.Collapsed;
                            radioBtn_DirEn01.IsChecked = true;
                            radioBtn_DirEn01.IsEnabled = false;
                            radioBtn_DirEn01.Visibility = Visibility.Collapsed;
                            uniform_DirEn0.Visibility = Visibility.Collapsed;

                            //low cost Align change setting
                            label49.Margin = new Thickness(10, 0, 0, 0);
                            // With the RPD rows collapsed, the AlignDuty and AlignTime controls
                            // are set into rows 1 and 2. Each row has its label in column 0 and
                            // its slider in column 1, and the value text and unit share column 2.
                            label50.SetValue(Grid.RowProperty, 1);
                            label50.SetValue(Grid.ColumnProperty, 0);
                            label50.Margin = new Thickness(10, 0, 0, 0);
                            slider_AlignDuty.SetValue(Grid.RowProperty, 1);
                            slider_AlignDuty.SetValue(Grid.ColumnProperty, 1);
                            textBlock_AlignDuty.SetValue(Grid.RowProperty, 1);
                            textBlock_AlignDuty.SetValue(Grid.ColumnProperty, 2);
                            label_AlignDutyUnit.SetValue(Grid.RowProperty, 1);
                            label_AlignDutyUnit.SetValue(Grid.ColumnProperty, 2);
                            label51.SetValue(Grid.RowProperty, 2);
                            label51.SetValue(Grid.ColumnProperty, 0);
                            label51.Margin = new Thickness(10, 0, 0, 0);
                            slider_AlignTime.SetValue(Grid.RowProperty, 2);
                            slider_AlignTime.SetValue(Grid.ColumnProperty, 1);
                            textBlock_AlignTime.SetValue(Grid.RowProperty, 2);
                            textBlock_AlignTime.SetValue(Grid.ColumnProperty, 2);
                            label_AlignTimeUnit.SetValue(Grid.RowProperty, 2);
                            label_AlignTimeUnit.SetValue(Grid.ColumnProperty, 2);

                            // label_RsdBrakeEn is limited to a span of one column in column 0,
                            // beside its combo box in column 1. The StaticSpeed controls follow in
                            // row 2 and RSD230 in row 3.
                            label_RsdBrakeEn.SetValue(Grid.RowProperty, 1);
                            label_RsdBrakeEn.SetValue(Grid.ColumnProperty, 0);
                            label_RsdBrakeEn.SetValue(Grid.ColumnSpanProperty, 1);
                            label_RsdBrakeEn.Margin = new Thickness(0, 0, 0, 0);
                            label_RsdBrakeEn.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            comboBox_RsdBrakeEn.SetValue(Grid.RowProperty, 1);
                            comboBox_RsdBrakeEn.SetValue(Grid.ColumnProperty, 1);
                            comboBox_RsdBrakeEn.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

                            label82.SetValue(Grid.RowProperty, 2);
                            slider_StaticSpeed.SetValue(Grid.RowProperty, 2);
                            textBlock_StaticSpeed.SetValue(Grid.RowProperty, 2);

                            label_RSD230.SetValue(Grid.RowProperty, 3);//RSD230
                            radioBtn_ThresholdL.SetValue(Grid.RowProperty, 3);
                            radioBtn_ThresholdH.SetValue(Grid.RowProperty, 3);

                            // From here on each control gets an explicit row, covering rows 0, 3,
                            // 6, 7 and 9 to 17. Controls given the same number share that row, for
                            // example OtpDis and OtpAdj at 16.
                            label_LimitSpeed.SetValue(Grid.RowProperty, 0);
                            textBox_LimitSpeed.SetValue(Grid.RowProperty, 0);
                            label_PwmRev.SetValue(Grid.RowProperty, 3);
                            uniform_PwmRev.SetValue(Grid.RowProperty, 3);
                            // The LimitEn pair is enabled, made visible and pinned to row 6, with
                            // the combo box 80 wide and left-aligned in column 1.
                            label_LimitEn.IsEnabled = true;
                            com_LimitEn.IsEnabled = true;
                            label_LimitEn.Visibility = Visibility.Visible;
                            com_LimitEn.Visibility = Visibility.Visible;
                            com_LimitEn.Width = 80;
                            com_LimitEn.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            label_LimitEn.SetValue(Grid.RowProperty, 6);
                            label_LimitEn.SetValue(Grid.ColumnProperty, 0);
                            com_LimitEn.SetValue(Grid.RowProperty, 6);
                            com_LimitEn.SetValue(Grid.ColumnProperty, 1);
                            label_LimitMod.SetValue(Grid.RowProperty, 7);
                            uniform_LimitMod.SetValue(Grid.RowProperty, 7);
                            label_LimitITrip.SetValue(Grid.RowProperty, 7);
                            slider_LimitITrip.SetValue(Grid.RowProperty, 7);
                            textBox_LimitITrip.SetValue(Grid.RowProperty, 7);
                            label_LimitITripCalcul.SetValue(Grid.RowProperty, 7);
                            label_OcpDis.SetValue(Grid.RowProperty, 9);
                            uniform_OcpDis.SetValue(Grid.RowProperty, 9);
                            label_OcpDa.SetValue(Grid.RowProperty, 10);
                            textBox_OcpDa.SetValue(Grid.RowProperty, 10);
                            textBlock_OcpDa_Voltage.SetValue(Grid.RowProperty, 10);
                            label_OcpMod.SetValue(Grid.RowProperty, 11);
                            uniform_OcpMod.SetValue(Grid.RowProperty, 11);
                            label_OcpSel.SetValue(Grid.RowProperty, 12);
                            uniform_OcpSel.SetValue(Grid.RowProperty, 12);
                            label_OuvpThr.SetValue(Grid.RowProperty, 13);
                            uniform_OuvpThr.SetValue(Grid.RowProperty, 13);
                            label_OvpThr.SetValue(Grid.RowProperty, 14);
                            slider_OvpThr.SetValue(Grid.RowProperty, 14);
                            textBox_OvpThr.SetValue(Grid.RowProperty, 14);
                            label_OvpThrUnit.SetValue(Grid.RowProperty, 14);
                            label_UvpThr.SetValue(Grid.RowProperty, 15);
                            slider_UvpThr.SetValue(Grid.RowProperty, 15);
                            textBox_UvpThr.SetValue(Grid.RowProperty, 15);
                            label_UvpThrUnit.SetValue(Grid.RowProperty, 15);
                            label_OtpDis.SetValue(Grid.RowProperty, 16);
                            uniform_OtpDis.SetValue(Grid.RowProperty, 16);
                            label_OtpAdj.SetValue(Grid.RowProperty, 16);
                            comboBox_OtpAdj.SetValue(Grid.RowProperty, 16);
                            label_LtpSel.SetValue(Grid.RowProperty, 17);
                            comboBox_LtpSel.SetValue(Grid.RowProperty, 17);
                            label_LtpAdj.SetValue(Grid.RowProperty, 17);
                            comboBox_LtpAdj.SetValue(Grid.RowProperty, 17);
                            //windmill mode
                            label_Cmp0Phy.SetValue(Grid.RowProperty, 10);
                            // The windmill controls are placed from row 10 downward.
                            // uniform_Cmp0Phy loses its margin and goes left-aligned into column
                            // 1, and each of its four radio buttons gets width 82 (80 in the
                            // FS9336 layout).
                            label_Cmp0Phy.SetValue(Grid.ColumnProperty, 0);
                            uniform_Cmp0Phy.SetValue(Grid.RowProperty, 10);
                            uniform_Cmp0Phy.SetValue(Grid.ColumnProperty, 1);
                            uniform_Cmp0Phy.Margin = new Thickness(0, 0, 0, 0);
                            uniform_Cmp0Phy.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            radioBtn_Cmp0Phy0.Width = 82;
                            radioBtn_Cmp0Phy1.Width = 82;
                            radioBtn_Cmp0Phy2.Width = 82;
                            radioBtn_Cmp0Phy3.Width = 82;
                            label_DirInv.SetValue(Grid.RowProperty, 11);
                            uniform_DirInv.SetValue(Grid.RowProperty, 11);
                            label_LimitSel.SetValue(Grid.RowProperty, 12);
                            slider_LimitSel.SetValue(Grid.RowProperty, 12);
                            textBlock_LimitSel.SetValue(Grid.RowProperty, 12);
                            label_UdcUqEn.SetValue(Grid.RowProperty, 13);
                            uniform_UdcUqEn.SetValue(Grid.RowProperty, 13);
                            // LowSpdSel and ChargeSel both go to row 14, as in the FS9336 layout;
                            // FT8161N puts them in row 9 instead.
                            label_LowSpdSel.SetValue(Grid.RowProperty, 14);
                            cmb_LowSpdSel.SetValue(Grid.RowProperty, 14);
                            label_ChargeSel.SetValue(Grid.RowProperty, 14);
                            com_ChargeSel.SetValue(Grid.RowProperty, 14);

                            label_ThecompMd.SetValue(Grid.RowProperty, 15);
                            uniform_ThecompMd.SetValue(Grid.RowProperty, 15);
                            //modify angle accuracy radiobutton state
                            radioBtn_LimitMod1.IsEnabled = false;
                            radioBtn_LimitMod2.IsEnabled = false;
                            // LimitMod1 and LimitMod2 are always disabled here. Of 3 and 4, the
                            // one that is not checked gets disabled, so a checked choice cannot be
                            // switched. IsChecked is a nullable bool, so comparing it with true
                            // treats null as unchecked. If neither is checked, both keep their
                            // current enabled state.
                            if (radioBtn_LimitMod3.IsChecked == true)
                                radioBtn_LimitMod4.IsEnabled = false;
                            if (radioBtn_LimitMod4.IsChecked == true)
                                radioBtn_LimitMod3.IsEnabled = false;
                            //modify position of textBox_MinSpeed and textBox_MaxSpeed in FT8161
                            textBox_MinSpeed.Visibility = Visibility.Visible;
                            // Negative top margins lift these controls above their cell's top
                            // edge. Example: label_MinSpeed moves up 300 and textBox_MinSpeed 275,
                            // so the box starts 25 units below the label's top.
                            textBox_MinSpeed.Height = 25;
                            textBox_MinSpeed.Width = 80;
                            textBox_MinSpeed.HorizontalAlignment = HorizontalAlignment.Left;
                            textBox_MinSpeed.VerticalAlignment = VerticalAlignment.Top;
                            label_MinSpeed.Height = 28;
                            label_MinSpeed.Visibility = Visibility.Visible;
                            label_MinSpeed.Margin = new Thickness(0, -300, 0, 250);
                            label_MinSpeed.VerticalContentAlignment = VerticalAlignment.Top;
                            textBox_MinSpeed.Margin = new Thickness(20, -275, 0, 200);

                            // The MaxSpeed label and box use tops of −270 and −268, a 2-unit
                            // offset, unlike the 25-unit offset of the MinSpeed pair.
                            textBox_MaxSpeed.Visibility = Visibility.Visible;
                            textBox_MaxSpeed.Height = 25;
                            textBox_MaxSpeed.Width = 80;
                            textBox_MaxSpeed.HorizontalAlignment = HorizontalAlignment.Left;
                            textBox_MaxSpeed.VerticalAlignment = VerticalAlignment.Top;
                            label_MaxSpeed.Visibility = Visibility.Visible;
                            label_MaxSpeed.Margin = new Thickness(0, -270, 0, 200);
                            label_MaxSpeed.VerticalAlignment = VerticalAlignment.Top;
                            textBox_MaxSpeed.Margin = new Thickness(20, -268, 0, 200);
                            //modify position of radioBtn_PwmX98Dis and radioBtn_PwmX98En in FT8161
                            label_PwmX98.Height = 28;
                            // The PwmX98 label goes to column 0 and both radio buttons to column
                            // 1. All three are lifted with negative margins like the speed boxes,
                            // and both buttons share the same −228 top margin.
                            radioBtn_PwmX98Dis.Height = 25;
                            radioBtn_PwmX98En.Height = 25;
                            label_PwmX98.Visibility = Visibility.Visible;
                            label_PwmX98.SetValue(Grid.ColumnProperty, 0);
                            label_PwmX98.Margin = new Thickness(0, -232, 0, 200);
                            label_PwmX98.VerticalAlignment = VerticalAlignment.Top;
                            radioBtn_PwmX98Dis.SetValue(Grid.ColumnProperty, 1);
                            radioBtn_PwmX98En.SetValue(Grid.ColumnProperty, 1);
                            radioBtn_PwmX98Dis.Margin = new Thickness(20, -228, 0, 200);
                            radioBtn_PwmX98En.Margin = new Thickness(20, -228, 0, 200);
                            radioBtn_PwmX98En.Visibility = Visibility.Visible;
                            radioBtn_PwmX98Dis.Visibility = Visibility.Visible;
                            radioBtn_PwmX98Dis.VerticalAlignment = VerticalAlignment.Top;
                            radioBtn_PwmX98En.VerticalAlignment = VerticalAlignment.Top;

                            //modify XON postion
                            label_XON.Visibility = Visibility.Visible;
                            // The XON controls are all made visible and spread over columns 0 to
                            // 2. textBox_XON, textBlock_XON and label_XON_Percent share column 2
                            // and are set apart only by their left margins of −40, −8 and 28.
                            slider_XON.Visibility = Visibility.Visible;
                            textBox_XON.Visibility = Visibility.Visible;
                            textBlock_XON.Visibility = Visibility.Visible;
                            label_XON_Percent.Visibility = Visibility.Visible;
                            label_XON.SetValue(Grid.ColumnProperty, 0);
                            slider_XON.SetValue(Grid.ColumnProperty, 1);
                            textBox_XON.SetValue(Grid.ColumnProperty, 2);
                            textBlock_XON.SetValue(Grid.ColumnProperty, 2);
                            label_XON_Percent.SetValue(Grid.ColumnProperty, 2);
                            label_XON.Margin = new Thickness(0, -188, 0, 100);
                            slider_XON.Width = 130;
                            slider_XON.Height = 30;
                            slider_XON.HorizontalAlignment = HorizontalAlignment.Left;
                            slider_XON.VerticalAlignment = VerticalAlignment.Top;
                            // Example: the slider sits 18 units in from column 1's left edge and
                            // 138 above its cell top. The text box uses the same −138, the text
                            // block −136 and the percent label −140.
                            slider_XON.Margin = new Thickness(18, -138, 0, 100);
                            textBox_XON.Width = 30;
                            textBox_XON.HorizontalAlignment = HorizontalAlignment.Left;
                            textBox_XON.VerticalAlignment = VerticalAlignment.Top;
                            textBox_XON.Margin = new Thickness(-40, -138, 0, 100);
                            textBlock_XON.HorizontalAlignment = HorizontalAlignment.Left;
                            textBlock_XON.VerticalAlignment = VerticalAlignment.Top;
                            textBlock_XON.Margin = new Thickness(-8, -136, 0, 100);
                            label_XON_Percent.HorizontalAlignment = HorizontalAlignment.Left;
                            label_XON_Percent.VerticalAlignment = VerticalAlignment.Top;
                            label_XON_Percent.Margin = new Thickness(28, -140, 0, 100);

                            // Called after every FT8161 change above, so any setting it makes on
                            // these same controls is applied last.
                            SensorlessCommon();
                        }
                        break;
                    }
                // FT8161N first applies the changes common to all its circuit types, then switches
                // on circuit types 0 to 3. Any other circuit type skips the inner switch but still
                // reaches FT8161NAndFS9336Common.
                case 1://FT8161N
                    {
                        // The RSD mode list loses its WindRSDMode2 and WindRSDMode3 entries, which
                        // shifts the index of any entry that followed them.
                        comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode2"));
                        comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode3"));
                        // Unlike the other branches, 45V and 50V stay enabled here, yet
                        // label_ADCVRef and the radionBtn_vref container are collapsed a few lines
                        // down.
                        label_ADCVRef.IsEnabled = false;
                        radioBtn_45V.IsEnabled = true;
                        radioBtn_50V.IsEnabled = true;
                        radioBtn_30V.IsEnabled = false;
                        radioBtn_40V.IsEnabled = false;
                        label_LcpSel.IsEnabled = false;
                        comboBox_LcpSel.SelectedIndex = 0;
                        comboBox_LcpSel.IsEnabled = false;
                        // EtcEn is hidden for every FT8161N circuit type at this point. Circuit
                        // type 1 below shows and enables it again, which works only because the
                        // inner switch runs after these lines.
                        label_EtcEn.IsEnabled = false;
                        label_EtcEn.Visibility = Visibility.Collapsed;
                        radioBtn_EtcEn0.IsChecked = true;
                        radioBtn_EtcEn0.IsEnabled = false;
                        radioBtn_EtcEn0.Visibility = Visibility.Collapsed;
                        radioBtn_EtcEn1.IsEnabled = false;
                        radioBtn_EtcEn1.Visibility = Visibility.Collapsed;
                        label_ADCVRef.Visibility = Visibility.Collapsed;
                        radionBtn_vref.Visibility = Visibility.Collapsed;
                        label_PwmOffDis.Visibility = Visibility.Collapsed;
                        uniform_PwmOffDis.Visibility = Visibility.Collapsed;
                        label_CurveEn.Visibility = Visibility.Collapsed;
                        uniform_CurveEn.Visibility = Visibility.Collapsed;

                        // For FT8161N, rows 0 to 2 of this page hold LimitSpeed, PwmRev and
                        // PwmFltEn, with the PwmOffDis and CurveEn rows collapsed above.
                        label_LimitSpeed.SetValue(Grid.RowProperty, 0);
                        textBox_LimitSpeed.SetValue(Grid.RowProperty, 0);
                        label_PwmRev.SetValue(Grid.RowProperty, 1);
                        uniform_PwmRev.SetValue(Grid.RowProperty, 1);
                        label_PwmFltEn.SetValue(Grid.RowProperty, 2);
                        uniform_PwmFltEn.SetValue(Grid.RowProperty, 2);

                        label_PwmX98.Visibility = Visibility.Collapsed;
                        radioBtn_PwmX98Dis.Visibility = Visibility.Collapsed;
                        radioBtn_PwmX98En.Visibility = Visibility.Collapsed;

                        //XON add special for 61N
                        label_XON0.Visibility = Visibility.Collapsed;
                        // The XON0 controls, idle_time, the spd_blk rows and UdcUqEn are collapsed
                        // together, so none of them takes space in the layout.
                        slider_XON0.Visibility = Visibility.Collapsed;
                        textBox_XON0.Visibility = Visibility.Collapsed;
                        textBlock_XON0.Visibility = Visibility.Collapsed;
                        label_XON0_Percent.Visibility = Visibility.Collapsed;
                        idle_time.Visibility = Visibility.Collapsed;
                        uniformgrid_idle_time.Visibility = Visibility.Collapsed;
                        spd_blk0.Visibility = Visibility.Collapsed;
                        spd_blk0_wrapPanel.Visibility = Visibility.Collapsed;
                        spd_blk1.Visibility = Visibility.Collapsed;
                        spd_blk1_wrapPanel.Visibility = Visibility.Collapsed;
                        spd_blk2.Visibility = Visibility.Collapsed;
                        spd_blk2_wrapPanel.Visibility = Visibility.Collapsed;
                        spd_blk_wid.Visibility = Visibility.Collapsed;
                        spd_blk_wid_wrapPanel.Visibility = Visibility.Collapsed;
                        label_UdcUqEn.Visibility = Visibility.Collapsed;
                        uniform_UdcUqEn.Visibility = Visibility.Collapsed;
                        //modify position to better layout
                        thecomp_sel.SetValue(Grid.RowProperty, 3);
                        // The FT8161N rows are packed from 3 to 9: thecomp_sel at 3, pwr_flt_sel
                        // at 4, CmpModeSel and Cmp0Phy at 5, Amp and Dir controls at 6, LimitSel
                        // at 7, EtcEn and ThecompMd at 8, LowSpdSel and ChargeSel at 9.
                        slider_TheCompSel.SetValue(Grid.RowProperty, 3);
                        textBox_TheCompSel.SetValue(Grid.RowProperty, 3);
                        pwr_flt_sel.SetValue(Grid.RowProperty, 4);
                        uniformGrid_pwr_flt_sel.SetValue(Grid.RowProperty, 4);

                        label_CmpModeSel.SetValue(Grid.RowProperty, 5);
                        comboBox_CmpModeSel.SetValue(Grid.RowProperty, 5);
                        label_Cmp0Phy.SetValue(Grid.RowProperty, 5);
                        uniform_Cmp0Phy.SetValue(Grid.RowProperty, 5);

                        label_AmpSingle.SetValue(Grid.RowProperty, 6);
                        uniformgrid_ampsingle.SetValue(Grid.RowProperty, 6);
                        label_AmpFs.SetValue(Grid.RowProperty, 6);
                        uniform_AmpFs.SetValue(Grid.RowProperty, 6);
                        // These use Hidden rather than Collapsed, so the Amp controls vanish but
                        // keep their size in row 6, which they share with DirInv and DirEn0.
                        label_AmpSingle.Visibility = Visibility.Hidden;
                        uniformgrid_ampsingle.Visibility = Visibility.Hidden;
                        label_AmpFs.Visibility = Visibility.Hidden;
                        uniform_AmpFs.Visibility = Visibility.Hidden;

                        label_DirInv.SetValue(Grid.RowProperty, 6);
                        uniform_DirInv.SetValue(Grid.RowProperty, 6);
                        label_DirEn0.SetValue(Grid.RowProperty, 6);
                        uniform_DirEn0.SetValue(Grid.RowProperty, 6);
                        label_LimitSel.SetValue(Grid.RowProperty, 7);
                        slider_LimitSel.SetValue(Grid.RowProperty, 7);
                        textBlock_LimitSel.SetValue(Grid.RowProperty, 7);

                        label_EtcEn.SetValue(Grid.RowProperty, 8);
                        uniform_EtcEn.SetValue(Grid.RowProperty, 8);
                        label_ThecompMd.SetValue(Grid.RowProperty, 8);
                        uniform_ThecompMd.SetValue(Grid.RowProperty, 8);
                        label_LowSpdSel.SetValue(Grid.RowProperty, 9);
                        cmb_LowSpdSel.SetValue(Grid.RowProperty, 9);
                        label_ChargeSel.SetValue(Grid.RowProperty, 9);
                        label_ChargeSel.SetValue(Grid.ColumnProperty, 0);
                        com_ChargeSel.SetValue(Grid.RowProperty, 9);
                        com_ChargeSel.SetValue(Grid.ColumnProperty, 1);

                        // Hidden keeps the low-speed controls' space in row 9, the row that now also
                        // holds the charge selection controls in columns 0 and 1.
                        label_LowSpdSel.Visibility = Visibility.Hidden;
                        cmb_LowSpdSel.Visibility = Visibility.Hidden;

                        // A literal header string, set in this method only for FT8161N.
                        tabItem3.Header = "Function";
                        //Sensored Commpn Setting
                        tabItem2.Visibility = Visibility.Hidden;

                        // Each circuit type fixes and locks both SMPMode and CmpModeSel. Example:
                        // circuit type 3 gives SMPMode index 3 and CmpModeSel index 12, while type
                        // 1 gives 0 and 8.
                        switch (CircuitType)
                        {
                            case 0:
                                label_SMPMode.IsEnabled = false;
                                comboBox_SMPMode.SelectedIndex = 0;
                                comboBox_SMPMode.IsEnabled = false;
                                label_CmpModeSel.IsEnabled = false;
                                comboBox_CmpModeSel.SelectedIndex = 12;
                                comboBox_CmpModeSel.IsEnabled = false;
                                break;
                            case 1:
                                label_SMPMode.IsEnabled = false;
                                comboBox_SMPMode.SelectedIndex = 0;
                                comboBox_SMPMode.IsEnabled = false;
                                // Circuit type 1 undoes the EtcEn hiding made above, bringing back
                                // the label and both buttons with EtcEn0 checked.
                                label_EtcEn.IsEnabled = true;
                                label_EtcEn.Visibility = Visibility.Visible;
                                radioBtn_EtcEn0.IsChecked = true;
                                radioBtn_EtcEn0.IsEnabled = true;
                                radioBtn_EtcEn0.Visibility = Visibility.Visible;
                                radioBtn_EtcEn1.IsEnabled = true;
                                radioBtn_EtcEn1.Visibility = Visibility.Visible;
                                uvlo_dis.Visibility = Visibility.Visible;
                                comboBox_uvlo_dis.Visibility = Visibility.Visible;
                                // The stored byUvloDis byte is used directly as the list position,
                                // so the order of comboBox_uvlo_dis's items must follow the stored
                                // codes. In this method, uvlo_dis and its combo box are made
                                // visible only for this circuit type.
                                comboBox_uvlo_dis.SelectedIndex = m_sMotorParamCfg.m_eSpecialRegCfg.byUvloDis;
                                label_CmpModeSel.IsEnabled = false;
                                comboBox_CmpModeSel.SelectedIndex = 8;
                                comboBox_CmpModeSel.IsEnabled = false;
                                break;
                            case 2:
                                label_SMPMode.IsEnabled = false;
                                comboBox_SMPMode.SelectedIndex = 1;
                                comboBox_SMPMode.IsEnabled = false;
                                label_CmpModeSel.IsEnabled = false;
                                comboBox_CmpModeSel.SelectedIndex = 12;
                                comboBox_CmpModeSel.IsEnabled = false;
                                break;
                            case 3:
                                label_SMPMode.IsEnabled = false;
                                comboBox_SMPMode.SelectedIndex = 3;
                                comboBox_SMPMode.IsEnabled = false;
                                label_CmpModeSel.IsEnabled = false;
                                comboBox_CmpModeSel.SelectedIndex = 12;
                                comboBox_CmpModeSel.IsEnabled = false;
                                break;
                        }
                        // Reached for every circuit type after the inner switch, so the shared
                        // routine runs on the values fixed there.
                        FT8161NAndFS9336Common();
                        break;
                    }
                // Any chip code other than 0 and 1 lands here and is handled as FS9336. As in the
                // FT8161 branch, nothing happens unless the circuit type is 0.
                default://FS9336
                    {
                        if (CircuitType == 0)
                        {
                            // The same RSD mode entries are removed as for FT8161N, plus the same
                            // FgRdMd entry as for FT8161.
                            comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode2"));
                            comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode3"));

                            comboBox_FgRdMd.Items.Remove(this.FindResource("Cfg_OtherFgRdMd3"));

                            // RSD230 is fixed at ThresholdL and hidden here, whereas the FT8161
                            // branch keeps it and moves it to row 3.
                            label_RSD230.IsEnabled = false;
                            label_RSD230.Visibility = Visibility.Collapsed;
                            radioBtn_ThresholdL.IsChecked = true;
                            radioBtn_ThresholdL.IsEnabled = false;
                            radioBtn_ThresholdL.Visibility = Visibility.Collapsed;
                            radioBtn_ThresholdH.IsEnabled = false;
                            radioBtn_ThresholdH.Visibility = Visibility.Collapsed;
                            label_RSD31.IsEnabled = false;
                            label_RSD31.Visibility = Visibility.Collapsed;
                            slider_IsdMd2Time.Value = 0;
                            slider_IsdMd2Time.IsEnabled = false;
                            slider_IsdMd2Time.Visibility = Visibility.Collapsed;
                            textBlock_IsdMd2Time.IsEnabled = false;
                            textBlock_IsdMd2Time.Visibility = Visibility.Collapsed;
                            label_hadu.IsEnabled = false;
                            label_hadu.Visibility = Visibility.Collapsed;
                            textBox_HaDu.IsEnabled = false;
                            textBox_HaDu.Visibility = Visibility.Collapsed;
                            label_hati.IsEnabled = false;
                            label_hati.Visibility = Visibility.Collapsed;
                            textBox_HaTi.IsEnabled = false;
                            textBox_HaTi.Visibility = Visibility.Collapsed;
                            label_HallAlignSpeed.IsEnabled = false;
                            label_HallAlignSpeed.Visibility = Visibility.Collapsed;
                            textBox_HallAlignSpeed.IsEnabled = false;
                            textBox_HallAlignSpeed.Visibility = Visibility.Collapsed;

                            // The ADC reference is fixed at 45V with all four buttons disabled,
                            // but in this branch the label and buttons are not collapsed.
                            label_ADCVRef.IsEnabled = false;
                            radioBtn_45V.IsChecked = true;
                            radioBtn_45V.IsEnabled = false;
                            radioBtn_50V.IsEnabled = false;
                            radioBtn_30V.IsEnabled = false;
                            radioBtn_40V.IsEnabled = false;
                            label_PwmOffDis.IsEnabled = false;
                            label_PwmOffDis.Visibility = Visibility.Collapsed;
                            radioBtn_PwmOffDis.IsChecked = true;
                            radioBtn_PwmOffDis.IsEnabled = false;
                            radioBtn_PwmOffDis.Visibility = Visibility.Collapsed;
                            radioBtn_PwmOffEn.IsEnabled = false;
                            radioBtn_PwmOffEn.Visibility = Visibility.Collapsed;
                            // Only this branch hides PwmRev, fixed at Dis; FT8161 and FT8161N move
                            // it to rows 3 and 1 instead.
                            label_PwmRev.IsEnabled = false;
                            label_PwmRev.Visibility = Visibility.Collapsed;
                            radioBtn_PwmRevDis.IsChecked = true;
                            radioBtn_PwmRevDis.IsEnabled = false;
                            radioBtn_PwmRevDis.Visibility = Visibility.Collapsed;
                            radioBtn_PwmRevEn.IsEnabled = false;
                            radioBtn_PwmRevEn.Visibility = Visibility.Collapsed;
                            label_PwmFltEn.IsEnabled = false;
                            label_PwmFltEn.Visibility = Visibility.Collapsed;
                            radioBtn_PwmFltEn0.IsChecked = true;
                            radioBtn_PwmFltEn0.IsEnabled = false;
                            radioBtn_PwmFltEn0.Visibility = Visibility.Collapsed;
                            radioBtn_PwmFltEn1.IsEnabled = false;
                            radioBtn_PwmFltEn1.Visibility = Visibility.Collapsed;
                            label_CurveEn.IsEnabled = false;
                            label_CurveEn.Visibility = Visibility.Collapsed;
                            radioBtn_CurveSpdDis.IsChecked = true;
                            radioBtn_CurveSpdDis.IsEnabled = false;
                            radioBtn_CurveSpdDis.Visibility = Visibility.Collapsed;
                            radioBtn_CurveSpdEn.IsEnabled = false;
                            radioBtn_CurveSpdEn.Visibility = Visibility.Collapsed;
                            label_PwmX98.IsEnabled = false;
                            label_PwmX98.Visibility = Visibility.Collapsed;
                            radioBtn_PwmX98Dis.IsChecked = true;
                            radioBtn_PwmX98Dis.IsEnabled = false;
                            radioBtn_PwmX98Dis.Visibility = Visibility.Collapsed;
                            radioBtn_PwmX98En.IsEnabled = false;
                            radioBtn_PwmX98En.Visibility = Visibility.Collapsed;
                            // XON0 is zeroed, disabled and hidden in full here, whereas FT8161N
                            // only collapses it.
                            label_XON0.IsEnabled = false;
                            label_XON0.Visibility = Visibility.Collapsed;
                            slider_XON0.Value = 0;
                            slider_XON0.IsEnabled = false;
                            slider_XON0.Visibility = Visibility.Collapsed;
                            textBox_XON0.IsEnabled = false;
                            textBox_XON0.Visibility = Visibility.Collapsed;
                            textBlock_XON0.IsEnabled = false;
                            textBlock_XON0.Visibility = Visibility.Collapsed;
                            label_XON0_Percent.Visibility = Visibility.Collapsed;

                            label_SMPMode.IsEnabled = false;
                            comboBox_SMPMode.SelectedIndex = 0;
                            comboBox_SMPMode.IsEnabled = false;
                            label_CmpModeSel.IsEnabled = false;
                            label_CmpModeSel.Visibility = Visibility.Collapsed;
                            // CmpModeSel is locked at 12 and collapsed here; FT8161N keeps it
                            // visible, and FT8161 locks it at 13.
                            comboBox_CmpModeSel.SelectedIndex = 12;
                            comboBox_CmpModeSel.IsEnabled = false;
                            comboBox_CmpModeSel.Visibility = Visibility.Collapsed;
                            label_AmpSingle.IsEnabled = false;
                            label_AmpSingle.Visibility = Visibility.Collapsed;
                            // AmpSingle0 is the checked option here, the opposite of the FT8161
                            // branch.
                            radioBtn_AmpSingle0.IsChecked = true;
                            radioBtn_AmpSingle0.IsEnabled = false;
                            radioBtn_AmpSingle0.Visibility = Visibility.Collapsed;
                            radioBtn_AmpSingle1.IsEnabled = false;
                            radioBtn_AmpSingle1.Visibility = Visibility.Collapsed;
                            label_AmpFs.IsEnabled = false;
                            label_AmpFs.Visibility = Visibility.Collapsed;
                            radioBtn_AmpFs0.IsChecked = true;
                            radioBtn_AmpFs0.IsEnabled = false;
                            radioBtn_AmpFs0.Visibility = Visibility.Collapsed;
                            radioBtn_AmpFs1.IsEnabled = false;
                            radioBtn_AmpFs1.Visibility = Visibility.Collapsed;
                            label_EtcEn.IsEnabled = false;
                            label_EtcEn.Visibility = Visibility.Collapsed;
                            radioBtn_EtcEn0.IsChecked = true;
                            radioBtn_EtcEn0.IsEnabled = false;
                            radioBtn_EtcEn0.Visibility = Visibility.Collapsed;
                            radioBtn_EtcEn1.IsEnabled = false;
                            radioBtn_EtcEn1.Visibility = Visibility.Collapsed;
                            label_LcpSel.IsEnabled = false;
                            comboBox_LcpSel.SelectedIndex = 0;
                            comboBox_LcpSel.IsEnabled = false;
                            // The shared routine runs in the middle of this branch: the disabling
                            // above is already in place when it starts, and the row, column and
                            // margin settings that follow override anything it sets on the same
                            // controls.
                            FT8161NAndFS9336Common();
                            label82.SetValue(Grid.RowProperty, 2);
                            slider_StaticSpeed.SetValue(Grid.RowProperty, 2);
                            textBlock_StaticSpeed.SetValue(Grid.RowProperty, 2);

                            // The RsdBrakeEn placement matches the FT8161 layout, and here the
                            // combo box's margin is also reset to zero.
                            label_RsdBrakeEn.SetValue(Grid.RowProperty, 1);
                            label_RsdBrakeEn.SetValue(Grid.ColumnProperty, 0);
                            label_RsdBrakeEn.SetValue(Grid.ColumnSpanProperty, 1);
                            label_RsdBrakeEn.Margin = new Thickness(0, 0, 0, 0);
                            label_RsdBrakeEn.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            comboBox_RsdBrakeEn.SetValue(Grid.RowProperty, 1);
                            comboBox_RsdBrakeEn.SetValue(Grid.ColumnProperty, 1);
                            comboBox_RsdBrakeEn.Margin = new Thickness(0, 0, 0, 0);
                            comboBox_RsdBrakeEn.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            //modify position of textBox_MinSpeed and textBox_MaxSpeed in FT8361 and FS9336
                            textBox_MinSpeed.Height = 25;
                            textBox_MinSpeed.Width = 80;
                            textBox_MinSpeed.HorizontalAlignment = HorizontalAlignment.Left;
                            textBox_MinSpeed.VerticalAlignment = VerticalAlignment.Top;
                            // The FS9336 offsets are smaller than FT8161's: the MinSpeed label and
                            // box move up 242 and 236, and the MaxSpeed pair 232 and 230.
                            label_MinSpeed.Margin = new Thickness(0, -242, 0, 230);
                            textBox_MinSpeed.Margin = new Thickness(20, -236, 0, 200);

                            textBox_MaxSpeed.Height = 25;
                            textBox_MaxSpeed.Width = 80;
                            textBox_MaxSpeed.HorizontalAlignment = HorizontalAlignment.Left;
                            textBox_MaxSpeed.VerticalAlignment = VerticalAlignment.Top;
                            label_MaxSpeed.Margin = new Thickness(0, -232, 0, 230);
                            textBox_MaxSpeed.Margin = new Thickness(20, -230, 0, 200);

                            //modify position to better layout
                            label_Cmp0Phy.SetValue(Grid.RowProperty, 10);
                            // These use the same rows 10 to 15 as the FT8161 layout, but
                            // uniform_Cmp0Phy keeps its existing row and changes only its column
                            // and margin. The DirEn0 pair sits in row 11, columns 2 and 3, beside
                            // DirInv.
                            label_Cmp0Phy.SetValue(Grid.ColumnProperty, 0);
                            uniform_Cmp0Phy.Margin = new Thickness(0, 0, 0, 0);
                            uniform_Cmp0Phy.SetValue(Grid.ColumnProperty, 1);
                            radioBtn_Cmp0Phy0.Width = 80;
                            radioBtn_Cmp0Phy1.Width = 80;
                            radioBtn_Cmp0Phy2.Width = 80;
                            radioBtn_Cmp0Phy3.Width = 80;
                            label_DirInv.SetValue(Grid.RowProperty, 11);
                            uniform_DirInv.SetValue(Grid.RowProperty, 11);
                            label_DirEn0.SetValue(Grid.RowProperty, 11);
                            label_DirEn0.SetValue(Grid.ColumnProperty, 2);
                            uniform_DirEn0.SetValue(Grid.RowProperty, 11);
                            uniform_DirEn0.SetValue(Grid.ColumnProperty, 3);
                            label_LimitSel.SetValue(Grid.RowProperty, 12);
                            slider_LimitSel.SetValue(Grid.RowProperty, 12);
                            textBlock_LimitSel.SetValue(Grid.RowProperty, 12);
                            label_UdcUqEn.SetValue(Grid.RowProperty, 13);
                            uniform_UdcUqEn.SetValue(Grid.RowProperty, 13);
                            label_LowSpdSel.SetValue(Grid.RowProperty, 14);
                            cmb_LowSpdSel.SetValue(Grid.RowProperty, 14);
                            label_ChargeSel.SetValue(Grid.RowProperty, 14);
                            com_ChargeSel.SetValue(Grid.RowProperty, 14);
                            label_ThecompMd.SetValue(Grid.RowProperty, 15);
                            uniform_ThecompMd.SetValue(Grid.RowProperty, 15);

                            // CarrierSel2 is disabled and collapsed, and CarrierSel3 moves into
                            // column 2 with a left margin of −75, which pulls it leftward.
                            radioBtn_CarrierSel2.IsEnabled = false;
                            radioBtn_CarrierSel2.Visibility = Visibility.Collapsed;
                            radioBtn_CarrierSel3.SetValue(Grid.ColumnProperty, 2);
                            radioBtn_CarrierSel3.Margin = new Thickness(-75, 0, 0, 0);

                            // Called last, after FT8161NAndFS9336Common, so this branch runs both
                            // shared routines, while SensorlessCommon is also the final step of
                            // the FT8161 branch.
                            SensorlessCommon();
                        }
                        break;
                    }
            }
        }
    }
}
