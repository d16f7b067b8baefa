/*
 * Adapts the main window's controls at runtime for particular chip setups, by setting properties
 * on controls the window already holds. FS9336AS_SensorCommom hides and disables many options,
 * pins each hidden one to a fixed choice, and drops some combo items looked up as resources. It
 * then moves the remaining controls to new Grid rows, columns and margins so the visible ones pack
 * together, and shows a "1"-suffixed set of speed, RSD and FG controls. SensorlessCommon shows the
 * "2"-suffixed speed-control combos and collapses the unsuffixed ones. Neither method keeps state
 * or undoes its changes, so hidden controls stay hidden and removed items stay removed until other
 * code resets them.
 */
namespace TelviLix
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public partial class MainWindow : Window
    {
        ///<summary>
        ///FS9336AS 的个性化试别需要，对特殊项进行的GUI处理
        ///</summary>
        ///<returns>无。</returns>
        private void FS9336AS_SensorCommom()
        {
            //1. HallCfg:
            this.comboBox_HallMode.Items.Remove(FindResource("Cfg_HallMode3"));
            //2. HallAlign:
            this.label121.IsEnabled = false;
            // Visibility.Hidden keeps the element's layout slot, so the grid still reserves the
            // space and a hidden element can still size an Auto row. The Grid.Row moves further
            // down are what close the gaps.
            this.label121.Visibility = Visibility.Hidden;
            // Each hidden option is first pinned to one choice, here the "Dis" button, then locked
            // and hidden. Later reads of these controls therefore give a fixed value instead of
            // whatever was last picked. Checking one radio button unchecks the others in its
            // group.
            this.radioBtn_HallForMdDis.IsChecked = true;
            this.radioBtn_HallForMdDis.IsEnabled = false;
            this.radioBtn_HallForMdDis.Visibility = Visibility.Hidden;
            this.radioBtn_HallForMDEn.IsEnabled = false;
            this.radioBtn_HallForMDEn.Visibility = Visibility.Hidden;
            this.label_SMPMode.IsEnabled = false;
            // Index 0 selects the combo's first item, so the disabled SMP mode always reports its
            // first entry.
            this.comboBox_SMPMode.SelectedIndex = 0;
            this.comboBox_SMPMode.IsEnabled = false;
            //3. AligneCfg:
            this.groupBox_AligneCfg.Header = "";
            // The alignment settings below are all reset to a baseline before being hidden: combo
            // index 0, sliders at 0 and the first radio of each pair checked. A slider's Value is
            // coerced into its Minimum..Maximum range, so 0 becomes Minimum if that is above zero.
            this.label49.IsEnabled = false;
            this.label49.Visibility = Visibility.Hidden;
            this.comboBox_RPDAlign.SelectedIndex = 0;
            this.comboBox_RPDAlign.IsEnabled = false;
            this.comboBox_RPDAlign.Visibility = Visibility.Hidden;
            this.label50.IsEnabled = false;
            this.label50.Visibility = Visibility.Hidden;
            this.slider_AlignDuty.Value = 0;
            this.slider_AlignDuty.IsEnabled = false;
            this.slider_AlignDuty.Visibility = Visibility.Hidden;
            this.textBlock_AlignDuty.IsEnabled = false;
            this.textBlock_AlignDuty.Visibility = Visibility.Hidden;
            // The unit labels are only hidden, not disabled; the hidden parent state is enough
            // because nothing reads them.
            this.label_AlignDutyUnit.Visibility = Visibility.Hidden;
            this.label51.IsEnabled = false;
            this.label51.Visibility = Visibility.Hidden;
            this.slider_AlignTime.Value = 0;
            this.slider_AlignTime.IsEnabled = false;
            this.slider_AlignTime.Visibility = Visibility.Hidden;
            this.textBlock_AlignTime.IsEnabled = false;
            this.textBlock_AlignTime.Visibility = Visibility.Hidden;
            this.label_AlignTimeUnit.Visibility = Visibility.Hidden;
            this.label52.IsEnabled = false;
            this.label52.Visibility = Visibility.Hidden;
            // The RPD10 and RPD11 pairs are each forced to one option (6us and 2us) before both
            // buttons of the pair are locked and hidden.
            this.radioBtn_RPD10_6us.IsChecked = true;
            this.radioBtn_RPD10_6us.IsEnabled = false;
            this.radioBtn_RPD10_6us.Visibility = Visibility.Hidden;
            this.radioBtn_RPD10_4us.IsEnabled = false;
            this.radioBtn_RPD10_4us.Visibility = Visibility.Hidden;
            this.label53.IsEnabled = false;
            this.label53.Visibility = Visibility.Hidden;
            this.radioBtn_RPD11_2us.IsChecked = true;
            this.radioBtn_RPD11_2us.IsEnabled = false;
            this.radioBtn_RPD11_2us.Visibility = Visibility.Hidden;
            this.radioBtn_RPD11_4us.IsEnabled = false;
            this.radioBtn_RPD11_4us.Visibility = Visibility.Hidden;
            this.label54.IsEnabled = false;
            this.label54.Visibility = Visibility.Hidden;
            this.slider_RPD12.Value = 0;
            this.slider_RPD12.IsEnabled = false;
            this.slider_RPD12.Visibility = Visibility.Hidden;
            this.textBlock_RPD12.IsEnabled = false;
            this.textBlock_RPD12.Visibility = Visibility.Hidden;
            this.label56.IsEnabled = false;
            this.label56.Visibility = Visibility.Hidden;
            this.slider_RPD21.Value = 0;
            this.slider_RPD21.IsEnabled = false;
            this.slider_RPD21.Visibility = Visibility.Hidden;
            this.textBlock_RPD21.IsEnabled = false;
            this.textBlock_RPD21.Visibility = Visibility.Hidden;
            //4. CurveCfg:
            this.comboBox_RSDMode.Items.Remove(FindResource("Cfg_WindRSDMode2"));
            // Together with the removal above, this leaves only the RSD modes whose resource keys
            // are not 2 or 3. Removal compares each item with the object FindResource returns, and
            // FindResource throws if a key is missing from the window's resources.
            this.comboBox_RSDMode.Items.Remove(FindResource("Cfg_WindRSDMode3"));
            this.label_RSD230.IsEnabled = false;
            this.label_RSD230.Visibility = Visibility.Hidden;
            // The threshold is fixed to its "L" button, so any read of the threshold pair gives
            // the low option.
            this.radioBtn_ThresholdL.IsChecked = true;
            this.radioBtn_ThresholdL.IsEnabled = false;
            this.radioBtn_ThresholdL.Visibility = Visibility.Hidden;
            this.radioBtn_ThresholdH.IsEnabled = false;
            this.radioBtn_ThresholdH.Visibility = Visibility.Hidden;
            this.label_RSD31.IsEnabled = false;
            this.label_RSD31.Visibility = Visibility.Hidden;
            this.slider_IsdMd2Time.Value = 0;
            this.slider_IsdMd2Time.IsEnabled = false;
            this.slider_IsdMd2Time.Visibility = Visibility.Hidden;
            this.textBlock_IsdMd2Time.IsEnabled = false;
            this.textBlock_IsdMd2Time.Visibility = Visibility.Hidden;
            this.label_hadu.IsEnabled = false;
            this.label_hadu.Visibility = Visibility.Hidden;
            this.textBox_HaDu.IsEnabled = false;
            this.textBox_HaDu.Visibility = Visibility.Hidden;
            this.label_hati.IsEnabled = false;
            this.label_hati.Visibility = Visibility.Hidden;
            this.textBox_HaTi.IsEnabled = false;
            this.textBox_HaTi.Visibility = Visibility.Hidden;
            this.label_HallAlignSpeed.IsEnabled = false;
            this.label_HallAlignSpeed.Visibility = Visibility.Hidden;
            this.textBox_HallAlignSpeed.IsEnabled = false;
            this.textBox_HallAlignSpeed.Visibility = Visibility.Hidden;
            this.label_RsdFltSel.IsEnabled = false;
            this.label_RsdFltSel.Visibility = Visibility.Hidden;
            // Here the chosen radio is checked directly, but the uniform container is what gets
            // disabled and hidden. IsEnabled=false and Hidden on a parent apply to all of its
            // child elements, so each button in the group is covered.
            this.radioBtn_IsdFltSel0.IsChecked = true;
            this.uniform_RsdFltSel.IsEnabled = false;
            this.uniform_RsdFltSel.Visibility = Visibility.Hidden;
            this.label_RvsAlignEn.IsEnabled = false;
            this.label_RvsAlignEn.Visibility = Visibility.Hidden;
            this.radioBtn_RvsAlignEn0.IsChecked = true;
            this.uniform_RvsAlignEn.IsEnabled = false;
            this.uniform_RvsAlignEn.Visibility = Visibility.Hidden;
            // Drops the FG read mode stored under the "3" resource key from this combo; the
            // combo's other modes are left in place.
            this.comboBox_FgRdMd.Items.Remove(FindResource("Cfg_OtherFgRdMd3"));
            this.label_RSDPU.IsEnabled = false;
            this.label_RSDPU.Visibility = Visibility.Hidden;
            this.radioBtn_RdsPu0.IsChecked = true;
            this.uniform_RSDPU.IsEnabled = false;
            this.uniform_RSDPU.Visibility = Visibility.Hidden;
            this.label_RdRev.IsEnabled = false;
            this.label_RdRev.Visibility = Visibility.Hidden;
            this.radioBtn_LowSpdEn0.IsChecked = true;
            this.uniform_RdRev.IsEnabled = false;
            this.uniform_RdRev.Visibility = Visibility.Hidden;
            this.label_FgMod.IsEnabled = false;
            this.label_FgMod.Visibility = Visibility.Hidden;
            this.radioBtn_FgMod0.IsChecked = true;
            this.uniform_FgMod.IsEnabled = false;
            this.uniform_FgMod.Visibility = Visibility.Hidden;
            //5. OtherCfg:
            this.label_ADCVRef.IsEnabled = false;
            // The ADC reference is pinned to the 4.5 V button and all four voltage choices are
            // locked and hidden, so the 4.5 V choice is the only value the group can report.
            this.label_ADCVRef.Visibility = Visibility.Hidden;
            this.radioBtn_45V.IsChecked = true;
            this.radioBtn_45V.IsEnabled = false;
            this.radioBtn_45V.Visibility = Visibility.Hidden;
            this.radioBtn_50V.IsEnabled = false;
            this.radioBtn_50V.Visibility = Visibility.Hidden;
            this.radioBtn_30V.IsEnabled = false;
            this.radioBtn_30V.Visibility = Visibility.Hidden;
            this.radioBtn_40V.IsEnabled = false;
            this.radioBtn_40V.Visibility = Visibility.Hidden;
            this.label_PwmOffDis.IsEnabled = false;
            // The label is moved to row 0 while hidden, so its Grid row no longer matches its
            // radio buttons. That matters only if some other code shows it again.
            this.label_PwmOffDis.SetValue(Grid.RowProperty, 0);
            this.label_PwmOffDis.Visibility = Visibility.Hidden;
            this.radioBtn_PwmOffDis.IsChecked = true;
            this.radioBtn_PwmOffDis.IsEnabled = false;
            this.radioBtn_PwmOffDis.Visibility = Visibility.Hidden;
            this.radioBtn_PwmOffEn.IsEnabled = false;
            this.radioBtn_PwmOffEn.Visibility = Visibility.Hidden;
            this.radioBtn_PwmOffEn.Background = Brushes.Blue;

            // PWM reverse, filter, curve, X98, lock, ETC and amplifier options below all follow
            // the same steps: check the "Dis" or "0" button, then disable and hide both buttons
            // and the label.
            this.label_PwmRev.IsEnabled = false;
            this.label_PwmRev.Visibility = Visibility.Hidden;
            this.radioBtn_PwmRevDis.IsChecked = true;
            this.radioBtn_PwmRevDis.IsEnabled = false;
            this.radioBtn_PwmRevDis.Visibility = Visibility.Hidden;
            this.radioBtn_PwmRevEn.IsEnabled = false;
            this.radioBtn_PwmRevEn.Visibility = Visibility.Hidden;
            this.label_PwmFltEn.IsEnabled = false;
            this.label_PwmFltEn.Visibility = Visibility.Hidden;
            this.radioBtn_PwmFltEn0.IsChecked = true;
            this.radioBtn_PwmFltEn0.IsEnabled = false;
            this.radioBtn_PwmFltEn0.Visibility = Visibility.Hidden;
            this.radioBtn_PwmFltEn1.IsEnabled = false;
            this.radioBtn_PwmFltEn1.Visibility = Visibility.Hidden;
            // The hidden PWM filter and curve controls are moved into row 1. Because they are only
            // Hidden, they can still affect that row's height if it is Auto sized.
            this.label_PwmFltEn.SetValue(Grid.RowProperty, 1);
            this.radioBtn_PwmFltEn0.SetValue(Grid.RowProperty, 1);
            this.radioBtn_PwmFltEn1.SetValue(Grid.RowProperty, 1);
            this.label_CurveEn.IsEnabled = false;
            this.label_CurveEn.Visibility = Visibility.Hidden;
            this.label_CurveEn.SetValue(Grid.RowProperty, 1);
            this.radioBtn_CurveSpdDis.IsChecked = true;
            this.radioBtn_CurveSpdDis.IsEnabled = false;
            this.radioBtn_CurveSpdDis.Visibility = Visibility.Hidden;
            this.radioBtn_CurveSpdEn.IsEnabled = false;
            this.radioBtn_CurveSpdEn.Visibility = Visibility.Hidden;
            this.radioBtn_CurveSpdDis.SetValue(Grid.RowProperty, 1);
            this.radioBtn_CurveSpdEn.SetValue(Grid.RowProperty, 1);
            this.label_PwmX98.IsEnabled = false;
            this.label_PwmX98.Visibility = Visibility.Hidden;
            this.radioBtn_PwmX98Dis.IsChecked = true;
            this.radioBtn_PwmX98Dis.IsEnabled = false;
            this.radioBtn_PwmX98Dis.Visibility = Visibility.Hidden;
            this.radioBtn_PwmX98En.IsEnabled = false;
            this.radioBtn_PwmX98En.Visibility = Visibility.Hidden;
            this.label_XON0.IsEnabled = false;
            this.label_XON0.Visibility = Visibility.Hidden;
            this.slider_XON0.Value = 0;
            this.slider_XON0.IsEnabled = false;
            this.slider_XON0.Visibility = Visibility.Hidden;
            this.textBox_XON0.IsEnabled = false;
            this.textBox_XON0.Visibility = Visibility.Hidden;
            this.textBlock_XON0.IsEnabled = false;
            this.textBlock_XON0.Visibility = Visibility.Hidden;
            this.label_XON0_Percent.Visibility = Visibility.Hidden;
            this.label_Lock1.IsEnabled = false;
            this.label_Lock1.Visibility = Visibility.Hidden;
            this.radioBtn_Lock1Dis.IsChecked = true;
            this.radioBtn_Lock1Dis.IsEnabled = false;
            this.radioBtn_Lock1Dis.Visibility = Visibility.Hidden;
            this.radioBtn_Lock1En.IsEnabled = false;
            this.radioBtn_Lock1En.Visibility = Visibility.Hidden;
            this.label_Lock2.IsEnabled = false;
            this.label_Lock2.Visibility = Visibility.Hidden;
            this.radioBtn_Lock2Dis.IsChecked = true;
            this.radioBtn_Lock2Dis.IsEnabled = false;
            this.radioBtn_Lock2Dis.Visibility = Visibility.Hidden;
            this.radioBtn_Lock2En.IsEnabled = false;
            this.radioBtn_Lock2En.Visibility = Visibility.Hidden;
            this.label_EtcEn.IsEnabled = false;
            this.label_EtcEn.Visibility = Visibility.Hidden;
            this.radioBtn_EtcEn0.IsChecked = true;
            this.radioBtn_EtcEn0.IsEnabled = false;
            this.radioBtn_EtcEn0.Visibility = Visibility.Hidden;
            this.radioBtn_EtcEn1.IsEnabled = false;
            this.radioBtn_EtcEn1.Visibility = Visibility.Hidden;
            this.label_LockMaxSpeed.IsEnabled = false;
            this.label_LockMaxSpeed.Visibility = Visibility.Hidden;
            // The hidden lock maximum speed is given a fixed text of 34000, so any code that
            // parses this box gets that number.
            this.textBox_LockMaxSpeed.Text = "34000";
            this.textBox_LockMaxSpeed.IsEnabled = false;
            this.textBox_LockMaxSpeed.Visibility = Visibility.Hidden;
            this.LockEmf.IsEnabled = false;
            this.LockEmf.Visibility = Visibility.Hidden;
            // The lock EMF slider is set to 2.0 before hiding. As with the zero resets, the value
            // is coerced into the slider's range if 2.0 falls outside it.
            this.slider_LockEmf.Value = 2.0;
            this.slider_LockEmf.IsEnabled = false;
            this.slider_LockEmf.Visibility = Visibility.Hidden;
            this.TextBox_LockEmf.IsEnabled = false;
            this.TextBox_LockEmf.Visibility = Visibility.Hidden;
            this.label_AmpSingle.IsEnabled = false;
            this.label_AmpSingle.Visibility = Visibility.Hidden;
            this.radioBtn_AmpSingle0.IsChecked = true;
            this.radioBtn_AmpSingle0.IsEnabled = false;
            this.radioBtn_AmpSingle0.Visibility = Visibility.Hidden;
            this.radioBtn_AmpSingle1.IsEnabled = false;
            this.radioBtn_AmpSingle1.Visibility = Visibility.Hidden;
            this.label_AmpFs.IsEnabled = false;
            this.label_AmpFs.Visibility = Visibility.Hidden;
            this.radioBtn_AmpFs0.IsChecked = true;
            this.radioBtn_AmpFs0.IsEnabled = false;
            this.radioBtn_AmpFs0.Visibility = Visibility.Hidden;
            this.radioBtn_AmpFs1.IsEnabled = false;
            this.radioBtn_AmpFs1.Visibility = Visibility.Hidden;
            this.label_ItripSrc.IsEnabled = false;
            this.label_ItripSrc.Visibility = Visibility.Hidden;
            
            // These ITrip radios are hidden but neither disabled nor re-checked, so they keep
            // whatever selection and enabled state they had.
            this.radioBtn_ItripSrc0.Visibility = Visibility.Hidden;
            this.radioBtn_ItripSrc1.Visibility = Visibility.Hidden;
            this.label_IripRe.IsEnabled = false;
            this.label_IripRe.Visibility = Visibility.Hidden;
            this.radioBtn_IripRe0.Visibility = Visibility.Hidden;
            this.radioBtn_IripRe1.Visibility = Visibility.Hidden;
            // From here the method does the opposite for current-limit controls: it sets them
            // Visible and enabled explicitly, so they appear whatever state they were in before.
            this.label_LimitMod.Visibility = Visibility.Visible;
            this.uniform_LimitMod.Visibility = Visibility.Visible;
            this.label_LcpDa.Visibility = Visibility.Visible;
            this.label_LcpDa.IsEnabled = true;
            this.slider_LcpDa.IsEnabled = true;
            this.slider_LcpDa.Visibility = Visibility.Visible;
            this.textBox_LcpDa.IsEnabled = true;
            this.textBox_LcpDa.Visibility = Visibility.Visible;
            this.label_LcpDaCalcul.IsEnabled = true;
            this.label_LcpDaCalcul.Visibility = Visibility.Visible;
            // Layout moves start here: the Hall FG label and combo go to row 0, columns 3 and 4,
            // with margins set directly in device-independent units.
            this.label120.SetValue(Grid.RowProperty,0);
            this.label120.SetValue(Grid.ColumnProperty, 3);
            this.label120.Margin = new Thickness(0,3,1,3);
            this.comboBox_HallFgMd.SetValue(Grid.RowProperty, 0);
            this.comboBox_HallFgMd.SetValue(Grid.ColumnProperty, 4);
            this.comboBox_HallFgMd.Margin = new Thickness(5,3,49,6);
            // The RSD brake label and combo take row 1, columns 0 and 1. Column span 1 and zero
            // margins undo any wider placement from XAML, and left alignment stops the combo from
            // stretching across its cell.
            this.label_RsdBrakeEn.SetValue(Grid.RowProperty, 1);
            this.label_RsdBrakeEn.SetValue(Grid.ColumnProperty, 0);
            this.label_RsdBrakeEn.SetValue(Grid.ColumnSpanProperty, 1);
            this.label_RsdBrakeEn.Margin = new Thickness(0);
            this.label_RsdBrakeEn.HorizontalAlignment = HorizontalAlignment.Left;
            this.comboBox_RsdBrakeEn.SetValue(Grid.RowProperty, 1);
            this.comboBox_RsdBrakeEn.SetValue(Grid.ColumnProperty, 1);
            this.comboBox_RsdBrakeEn.Margin = new Thickness(0);
            this.comboBox_RsdBrakeEn.HorizontalAlignment = HorizontalAlignment.Left;
            // Static speed goes to row 2 and lock EMF to row 4; the lock EMF controls stay hidden
            // from the earlier step.
            this.label82.SetValue(Grid.RowProperty, 2);
            this.slider_StaticSpeed.SetValue(Grid.RowProperty, 2);
            this.textBlock_StaticSpeed.SetValue(Grid.RowProperty, 2);
            this.LockEmf.SetValue(Grid.RowProperty, 4);
            this.slider_LockEmf.SetValue(Grid.RowProperty, 4);
            this.TextBox_LockEmf.SetValue(Grid.RowProperty, 4);
            this.label_FgPu.SetValue(Grid.ColumnProperty, 0);
            this.uniform_FgPu.SetValue(Grid.ColumnProperty, 1);
            this.uniform_FgPu.SetValue(Grid.ColumnSpanProperty, 2);
            this.label_LimitEn.IsEnabled = true;
            this.label_LimitEn.Visibility = Visibility.Visible;
            this.com_LimitEn.IsEnabled = true;
            this.com_LimitEn.Visibility = Visibility.Visible;
            // The protection controls are renumbered in sequence: limit enable 3, limit mode 4,
            // limit ITrip 5, LCP DA 6, LCP select 7 (set further down), OCP disable 8, OCP DA 9,
            // OCP mode 10, OCP select 11, OUVP 12, OVP 13, UVP 14, OTP disable 15, OTP adjust 16,
            // LTP select 17 and LTP adjust 18. A Grid places a row index past its last
            // RowDefinition in the last row. With 15 defined rows, for example, rows 14 to 18
            // would all stack in row 14.
            this.label_LimitEn.SetValue(Grid.RowProperty, 3);
            this.label_LimitEn.SetValue(Grid.ColumnProperty, 0);
            this.com_LimitEn.SetValue(Grid.RowProperty, 3);
            this.com_LimitEn.SetValue(Grid.ColumnProperty, 1);
            // A fixed width of 80 with left alignment keeps the combo from filling the whole
            // column.
            this.com_LimitEn.Width = 80;
            this.com_LimitEn.HorizontalAlignment = HorizontalAlignment.Left;
            this.label_LimitMod.SetValue(Grid.RowProperty, 4);
            this.uniform_LimitMod.SetValue(Grid.RowProperty, 4);
            this.label_LimitITrip.SetValue(Grid.RowProperty, 5);
            this.slider_LimitITrip.SetValue(Grid.RowProperty, 5);
            this.textBox_LimitITrip.SetValue(Grid.RowProperty, 5);
            this.label_LimitITripCalcul.SetValue(Grid.RowProperty, 5);
            this.label_LcpDa.SetValue(Grid.RowProperty, 6);
            this.slider_LcpDa.SetValue(Grid.RowProperty, 6);
            this.textBox_LcpDa.SetValue(Grid.RowProperty, 6);
            this.label_LcpDaCalcul.SetValue(Grid.RowProperty, 6);
            this.label_OcpDis.SetValue(Grid.RowProperty, 8);
            this.uniform_OcpDis.SetValue(Grid.RowProperty, 8);
            this.label_OcpDa.SetValue(Grid.RowProperty, 9);
            this.textBox_OcpDa.SetValue(Grid.RowProperty, 9);
            this.textBlock_OcpDa_Voltage.SetValue(Grid.RowProperty, 9);
            this.label_OcpMod.SetValue(Grid.RowProperty, 10);
            this.uniform_OcpMod.SetValue(Grid.RowProperty, 10);
            this.label_OcpSel.SetValue(Grid.RowProperty, 11);
            this.uniform_OcpSel.SetValue(Grid.RowProperty, 11);
            this.label_OuvpThr.SetValue(Grid.RowProperty, 12);
            this.uniform_OuvpThr.SetValue(Grid.RowProperty, 12);
            this.label_OvpThr.SetValue(Grid.RowProperty, 13);
            this.slider_OvpThr.SetValue(Grid.RowProperty, 13);
            this.textBox_OvpThr.SetValue(Grid.RowProperty, 13);
            this.label_OvpThrUnit.SetValue(Grid.RowProperty, 13);
            this.label_UvpThr.SetValue(Grid.RowProperty, 14);
            this.slider_UvpThr.SetValue(Grid.RowProperty, 14);
            this.textBox_UvpThr.SetValue(Grid.RowProperty, 14);
            this.label_UvpThrUnit.SetValue(Grid.RowProperty, 14);
            this.label_OtpDis.SetValue(Grid.RowProperty, 15);
            this.uniform_OtpDis.SetValue(Grid.RowProperty, 15);
            this.label_OtpAdj.SetValue(Grid.RowProperty, 16);
            this.label_OtpAdj.SetValue(Grid.ColumnProperty, 0);
            this.comboBox_OtpAdj.SetValue(Grid.RowProperty, 16);
            this.comboBox_OtpAdj.SetValue(Grid.ColumnProperty, 1);
            this.comboBox_OtpAdj.Margin = new Thickness(0);
            this.label_LtpSel.SetValue(Grid.RowProperty, 17);
            this.comboBox_LtpSel.SetValue(Grid.RowProperty, 17);
            this.label_LtpAdj.SetValue(Grid.RowProperty, 18);
            this.label_LtpAdj.SetValue(Grid.ColumnProperty, 0);
            this.comboBox_LtpAdj.SetValue(Grid.RowProperty, 18);
            this.comboBox_LtpAdj.SetValue(Grid.ColumnProperty, 1);
            this.comboBox_LtpAdj.HorizontalAlignment = HorizontalAlignment.Left;
            this.comboBox_LtpAdj.Margin=new Thickness(0);
            // The LCP select pair fills row 7, the slot between LCP DA at 6 and OCP disable at 8.
            this.label_LcpSel.SetValue(Grid.RowProperty, 7);
            this.label_LcpSel.SetValue(Grid.ColumnProperty, 0);
            this.comboBox_LcpSel.SetValue(Grid.RowProperty, 7);
            this.comboBox_LcpSel.SetValue(Grid.ColumnProperty, 1);
            this.comboBox_LcpSel.Margin = new Thickness(0);
            // The following assignments reuse row numbers 10 to 15. Grid.Row is read against each
            // control's own parent Grid, so these numbers only conflict with the protection rows
            // if the controls share that parent.
            this.label_Cmp0Phy.SetValue(Grid.RowProperty, 10);
            this.label_Cmp0Phy.SetValue(Grid.ColumnProperty, 0);
            this.uniform_Cmp0Phy.Margin = new Thickness(0);
            this.uniform_Cmp0Phy.SetValue(Grid.ColumnProperty, 1);
            // Each Cmp0Phy option gets a fixed width of 80, so the four buttons take equal space
            // whatever their text lengths.
            this.radioBtn_Cmp0Phy0.Width = 80;
            this.radioBtn_Cmp0Phy1.Width = 80;
            this.radioBtn_Cmp0Phy2.Width = 80;
            this.radioBtn_Cmp0Phy3.Width = 80;
            this.label_DirInv.SetValue(Grid.RowProperty, 11);
            this.uniform_DirInv.SetValue(Grid.RowProperty, 11);
            // Direction enable shares row 11 with direction invert, in columns 2 and 3 beside it.
            this.label_DirEn0.SetValue(Grid.RowProperty, 11);
            this.label_DirEn0.SetValue(Grid.ColumnProperty, 2);
            this.uniform_DirEn0.SetValue(Grid.RowProperty, 11);
            this.uniform_DirEn0.SetValue(Grid.ColumnProperty, 3);
            this.label_LimitSel.SetValue(Grid.RowProperty, 12);
            this.slider_LimitSel.SetValue(Grid.RowProperty, 12);
            this.textBlock_LimitSel.SetValue(Grid.RowProperty, 12);
            this.label_UdcUqEn.SetValue(Grid.RowProperty, 13);
            this.uniform_UdcUqEn.SetValue(Grid.RowProperty, 13);
            this.label_LowSpdSel.SetValue(Grid.RowProperty, 14);
            this.cmb_LowSpdSel.SetValue(Grid.RowProperty, 14);
            // Charge select is put in row 14, the same row as low-speed select.
            this.label_ChargeSel.SetValue(Grid.RowProperty, 14);
            this.com_ChargeSel.SetValue(Grid.RowProperty, 14);
            this.label_ThecompMd.SetValue(Grid.RowProperty, 15);
            this.uniform_ThecompMd.SetValue(Grid.RowProperty, 15);
            // OCP modes 1 and 2 and carrier option 2 are removed from view. Carrier option 3 moves
            // to column 2 with a -75 left margin, which pulls it 75 units left of that column's
            // edge into the space the hidden button left.
            this.radioBtn_OcpMod2.IsEnabled = false;
            this.radioBtn_OcpMod2.Visibility = Visibility.Hidden;
            this.radioBtn_CarrierSel2.IsEnabled = false;
            this.radioBtn_CarrierSel2.Visibility = Visibility.Hidden;
            this.radioBtn_CarrierSel3.SetValue(Grid.ColumnProperty, 2);
            this.radioBtn_CarrierSel3.Margin = new Thickness(-75,0,0,0);
            this.radioBtn_OcpMod1.IsEnabled = false;
            this.radioBtn_OcpMod1.Visibility = Visibility.Hidden;
            // The limit speed label and box go to row 0; the box's -30 left margin pulls it 30
            // units toward its label.
            this.label_LimitSpeed.SetValue(Grid.RowProperty, 0);
            this.label_LimitSpeed.Margin = new Thickness(0,2,0,0);
            this.textBox_LimitSpeed.SetValue(Grid.RowProperty, 0);
            this.textBox_LimitSpeed.Width = 60;
            this.textBox_LimitSpeed.Margin = new Thickness(-30,2,0,0);
            this.textBox_MinSpeed.Height = 25;
            this.textBox_MinSpeed.Width = 60;
            // Left and Top alignment with a fixed 60 by 25 size make the margins below act as
            // absolute offsets from the cell's top-left corner.
            this.textBox_MinSpeed.HorizontalAlignment = HorizontalAlignment.Left;
            this.textBox_MinSpeed.VerticalAlignment = VerticalAlignment.Top;
            this.label_MinSpeed.HorizontalAlignment = HorizontalAlignment.Left;
            this.label_MinSpeed.VerticalAlignment = VerticalAlignment.Top;
            this.label_MinSpeed.SetValue(Grid.ColumnProperty, 1);
            // The negative top margins lift the min speed controls about 300 units above their
            // cell. The label sits at -308 and the box at -306, 2 units lower, and horizontally at
            // 70 and 140. The bottom margins only trim the space offered and do not move a
            // Top-aligned element.
            this.label_MinSpeed.Margin = new Thickness(70,-308,0,100);
            this.textBox_MinSpeed.Margin = new Thickness(140,-306,0,200);
            this.textBox_MaxSpeed.Height = 25;
            this.textBox_MaxSpeed.Width = 60;
            this.textBox_MaxSpeed.HorizontalAlignment = HorizontalAlignment.Left;
            this.textBox_MaxSpeed.VerticalAlignment = VerticalAlignment.Top;
            // The max speed label and box share a -298 top offset, which lines them up with each
            // other about 10 units below the min speed pair.
            this.label_MaxSpeed.Margin = new Thickness(0,-298,0,300);
            this.textBox_MaxSpeed.Margin = new Thickness(-10,-298,0,200);
            // A TabItem's Width is its header width, so 0 leaves that tab header with no size on
            // screen while the tab and its content still exist.
            this.tabItem2.Width = 0;

            // The speed-control group is shown with its "1"-suffixed mode, start clock and
            // voltage-set controls enabled in rows 0, 1 and 2. The mode combo gets a top margin of
            // 5.
            this.groupBox_speedctrl.Visibility = Visibility.Visible;
            this.label_SpdCtrlMode1.Visibility = Visibility.Visible;
            this.label_SpdCtrlMode1.IsEnabled = true;
            this.label_SpdCtrlMode1.SetValue(Grid.RowProperty, 0);
            this.comboBox_SpdCtrlMD1.Visibility = Visibility.Visible;
            this.comboBox_SpdCtrlMD1.IsEnabled = true;
            this.comboBox_SpdCtrlMD1.SetValue(Grid.RowProperty, 0);
            this.comboBox_SpdCtrlMD1.Margin = new Thickness(0,5,0,0);
            this.label_StartClk1.Visibility = Visibility.Visible;
            this.label_StartClk1.IsEnabled = true;
            this.label_StartClk1.SetValue(Grid.RowProperty, 1);
            this.comboBox_StartClk1.Visibility = Visibility.Visible;
            this.comboBox_StartClk1.IsEnabled = true;
            this.comboBox_StartClk1.SetValue(Grid.RowProperty, 1);
            this.label_SpeedVSet1.Visibility = Visibility.Visible;
            this.label_SpeedVSet1.IsEnabled = true;
            this.label_SpeedVSet1.SetValue(Grid.RowProperty, 2);
            this.comboBox_SpeedVSet1.Visibility = Visibility.Visible;
            this.comboBox_SpeedVSet1.IsEnabled = true;
            this.comboBox_SpeedVSet1.SetValue(Grid.RowProperty, 2);
            // A plain string header shows an ampersand as a literal character; WPF marks access
            // keys with underscores, not ampersands.
            this.groupBox_CurveCfg.Header = "RSD&FG";

            // The "1"-suffixed RSD and FG controls are only made Visible. Their IsEnabled is not
            // touched, so they keep whatever enabled state they already have.
            this.label_RSDMode1.Visibility = Visibility.Visible;
            this.comboBox_RSDMode1.Visibility = Visibility.Visible;
            this.label_RsdBrakeEn1.Visibility = Visibility.Visible;
            this.comboBox_RsdBrakeEn1.Visibility = Visibility.Visible;
            this.label82_1.Visibility = Visibility.Visible;
            this.slider_StaticSpeed1.Visibility = Visibility.Visible;
            this.textBlock_StaticSpeed1.Visibility = Visibility.Visible;
            this.label_ReverseBrakeSpeed1.Visibility = Visibility.Visible;
            this.slider_ReverseBrakeSpeed1.Visibility = Visibility.Visible;
            this.textBlock_ReverseBrakeSpeed1.Visibility = Visibility.Visible;
            this.label_ForwardStaSpeed1.Visibility = Visibility.Visible;
            this.uniform_ForwardStaSpeed1.Visibility = Visibility.Visible;
            this.label_FgDiv1.Visibility = Visibility.Visible;
            this.comboBox_FgDiv1.Visibility = Visibility.Visible;
            this.label_FgMul1.Visibility = Visibility.Visible;
            this.comboBox_FgMul1.Visibility = Visibility.Visible;
            this.label_FgRdMd1.Visibility = Visibility.Visible;
            this.comboBox_FgRdMd1.Visibility = Visibility.Visible;
            this.label_FgTimeSel1.Visibility = Visibility.Visible;
            this.uniform_FgTimeSel1.Visibility = Visibility.Visible;
            this.label_FgIdleSet1.Visibility = Visibility.Visible;
            this.uniform_FgIdleSet1.Visibility = Visibility.Visible;
            this.label_FgPu1.Visibility = Visibility.Visible;
            this.uniform_FgPu1.Visibility = Visibility.Visible;
            this.labelPwmOnOffhys1.Visibility = Visibility.Visible;
            this.uniform_PwmOnOffhys1.Visibility = Visibility.Visible;
            this.label_QuickSta1.Visibility = Visibility.Visible;
            this.uniform_QuickSta1.Visibility = Visibility.Visible;
            this.label_GliBlkEn1.Visibility = Visibility.Visible;
            this.uniform_GliBlkEn1.Visibility = Visibility.Visible;
        }

        ///<summary>
        ///Sensorless layout shared by FT8161 and FS9336 (circuit 0). HandleParamDisplay fills the
        ///"...2" speed-control combos and the "_1" hysteresis and quick-start buttons for sensor
        ///mode 2 on these chips, so those are shown and the unsuffixed ones hidden.
        ///</summary>
        private void SensorlessCommon()
        {
            // The "2"-suffixed speed-control labels and combos are both shown and enabled, so they
            // take input whatever their earlier state. The "1"-suffixed hysteresis and quick-start
            // controls are only made visible, the same as at the end of FS9336AS_SensorCommom, so
            // running both methods sets those two the same way.
            this.label_SpdCtrlMode2.Visibility = Visibility.Visible;
            this.label_SpdCtrlMode2.IsEnabled = true;
            this.comboBox_SpdCtrlMD2.Visibility = Visibility.Visible;
            this.comboBox_SpdCtrlMD2.IsEnabled = true;
            this.label_StartClk2.Visibility = Visibility.Visible;
            this.label_StartClk2.IsEnabled = true;
            this.comboBox_StartClk2.Visibility = Visibility.Visible;
            this.comboBox_StartClk2.IsEnabled = true;
            this.label_SpeedVSet2.Visibility = Visibility.Visible;
            this.label_SpeedVSet2.IsEnabled = true;
            this.comboBox_SpeedVSet2.Visibility = Visibility.Visible;
            this.comboBox_SpeedVSet2.IsEnabled = true;
            this.labelPwmOnOffhys1.Visibility = Visibility.Visible;
            this.uniform_PwmOnOffhys1.Visibility = Visibility.Visible;
            this.label_QuickSta1.Visibility = Visibility.Visible;
            this.uniform_QuickSta1.Visibility = Visibility.Visible;

            // Collapsed, unlike the Hidden used in FS9336AS_SensorCommom, gives up the element's
            // layout space, so the unsuffixed controls leave no blank cells where they were.
            this.comboBox_SpdCtrlMD.Visibility = Visibility.Collapsed;
            this.start_clk_label.Visibility = Visibility.Collapsed;
            this.comboBox_StartClk.Visibility = Visibility.Collapsed;
            this.speed_vset_label.Visibility = Visibility.Collapsed;
            this.comboBox_SpeedVSet.Visibility = Visibility.Collapsed;
            this.label41.Visibility = Visibility.Collapsed;
            // Only the unsuffixed hysteresis and quick-start buttons are collapsed. Their checked
            // state is left as it was, because only Visibility changes.
            this.radioButton_PwmOnOffhys0.Visibility = Visibility.Collapsed;
            this.radioButton_PwmOnOffhys1.Visibility = Visibility.Collapsed;
            this.radioBtn_QuickStaDis.Visibility = Visibility.Collapsed;
            this.radioBtn_QuickStaEn.Visibility = Visibility.Collapsed;
        }
    }
}
