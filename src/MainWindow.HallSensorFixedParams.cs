/*
 * Sets the MainWindow configuration panel for Hall-based motor setups by writing checked states,
 * selected indices and IsEnabled flags on existing controls. The two full routines trim the RSD
 * mode list, rebuild the Hall mode list, then branch on radioBtn_HallSvMdEn. When it is checked,
 * they pin and lock the PllSmo, Mfp, StaPll, Atan, NewSingle and start-up groups and open the nine
 * HallLa sliders. Otherwise they unlock those groups and lock the sliders. The one-Hall, two-Hall
 * and two-resistor variants run the 3.2 V sensor routine first and then override some of its
 * results, so call order decides the final state.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.IO.Ports;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Takes no arguments; the result depends only on radioBtn_HallSvMdEn. Both branches assign
        /// checked states and indices before turning controls off, since IsEnabled only blocks the
        /// user and code can still set a disabled control's value. Options that the else branch
        /// merely re-enables keep whatever value they held, which can be a value the differential
        /// branch forced on an earlier call.
        /// </summary>
        private void ParamFixed_3_2HALL_Sensor_1RES()//3.2V 霍尔传感器 单电阻 参数
        {
            // The two extra RSD modes are removed only while the list holds more than two items,
            // so repeated calls leave a list of two or fewer untouched; FindResource throws if
            // either key is missing from the window's resources.
            if (comboBox_RSDMode.Items.Count > 2)
            {
                comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode2"));
                comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode3"));
            }
            // Clearing first means the Hall mode list is rebuilt on every call rather than
            // appended to, and the selection is lost until an index is set again.
            comboBox_HallMode.Items.Clear();

            // IsChecked is a nullable bool, so an indeterminate (null) state falls to the else
            // branch just like false.
            if (radioBtn_HallSvMdEn.IsChecked == true)//霍尔微分check
            {
                // The list was cleared just above, so Count is 0 and this block always runs; it
                // ends with three items, position 0 being Cfg_HallMode1.
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode1"));
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode5"));
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode7"));
                    comboBox_HallMode.SelectedIndex = 0;
                }
                // In differential mode both the Hall forward and Hall static mode options are
                // forced to Dis and locked, so neither can be turned on from the panel.
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;
                label122.IsEnabled = false;
                radioBtn_HallStaMdDis.IsChecked = true;
                radioBtn_HallStaMdDis.IsEnabled = false;
                radioBtn_HallStaMdEn.IsEnabled = false;

                // Labels 131 to 139 are enabled here and disabled in the else branch, tracking the
                // nine HallLa sliders enabled further down.
                label131.IsEnabled = true;
                label132.IsEnabled = true;
                label133.IsEnabled = true;
                label134.IsEnabled = true;
                label135.IsEnabled = true;
                label136.IsEnabled = true;
                label137.IsEnabled = true;
                label138.IsEnabled = true;
                label139.IsEnabled = true;

                //-----------三功能延时--------------
                comboBox_RPDAlign.SelectedIndex = 0;
                // The three-function delay group is fixed at its first align entry with
                // radioBtn_RPD10_6us and radioBtn_RPD11_2us chosen, in both branches, so these
                // settings do not depend on the Hall mode.
                comboBox_RPDAlign.IsEnabled = false;
                radioBtn_RPD10_6us.IsChecked = true;
                radioBtn_RPD10_6us.IsEnabled = false;
                radioBtn_RPD10_4us.IsEnabled = false;
                radioBtn_RPD11_2us.IsChecked = true;
                radioBtn_RPD11_2us.IsEnabled = false;
                radioBtn_RPD11_4us.IsEnabled = false;

                // The align duty, align time and RPD21 sliders and their labels are locked in both
                // branches too.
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
                // Sample mode is pinned to index 0 here and in the else branch;
                // ParamFixed_2HALL_Sensor_2RES overrides it to 1 afterwards, and the
                // three-resistor IC routine uses 3.
                comboBox_SMPMode.SelectedIndex = 0;
                comboBox_SMPMode.IsEnabled = false;

                // Each radio pair below gets a fixed choice (PllSmo En, Mfp Dis, StaPll Dis, Atan
                // En, NewSingle Dis) and both buttons are locked; the else branch unlocks the same
                // pairs without changing their choice.
                radioButton_PllSmo_En.IsChecked = true;
                radioButton_PllSmo_En.IsEnabled = false;
                radioButton_PllSmo_Dis.IsEnabled = false;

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

                // The AtoBw text box and the sample time, lead angle, EKNum and TSMIN sliders are
                // locked with their labels, keeping whatever values they already hold.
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

                //-----------上电固定--------------
                radioBtn_LossPhaseDis.IsChecked = true;
                // Loss phase, Lock1 and Lock2 are all forced to Dis here; in the differential
                // branch the three-resistor IC routine differs by forcing loss phase to En
                // instead.
                radioBtn_LossPhaseEn.IsEnabled = false;
                radioBtn_LossPhaseDis.IsEnabled = false;

                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;

                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;

                // Compare mode is pinned to index 8 in both branches of this routine, against
                // index 0 in the three-resistor IC routine.
                comboBox_CmpModeSel.SelectedIndex = 8;
                comboBox_CmpModeSel.IsEnabled = false;

                label_LossPhase.IsEnabled = false;
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_EtcEn.IsEnabled = false;

                // The nine HallLa sliders are open only in differential mode; the else branch
                // locks them.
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
                // As in the differential branch the list is empty here, so the same three Hall
                // modes are added and position 0 selected; the branches differ only in which
                // controls they fix and lock.
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode1"));
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode5"));
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode7"));
                    comboBox_HallMode.SelectedIndex = 0;
                }

                // Hall forward mode stays forced to Dis in both branches, but Hall static mode is
                // unlocked here with no choice forced, so it keeps its previous value (Dis if the
                // last call ran in differential mode).
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;

                label122.IsEnabled = true;
                radioBtn_HallStaMdDis.IsEnabled = true;
                radioBtn_HallStaMdEn.IsEnabled = true;
                label131.IsEnabled = false;
                label132.IsEnabled = false;
                label133.IsEnabled = false;
                label134.IsEnabled = false;
                label135.IsEnabled = false;
                label137.IsEnabled = false;
                label138.IsEnabled = false;
                label139.IsEnabled = false;
                label136.IsEnabled = false;

                // Sample mode stays pinned to index 0 and locked even outside differential mode.
                comboBox_SMPMode.SelectedIndex = 0;
                comboBox_SMPMode.IsEnabled = false;

                // These pairs are only unlocked: their checked state is left as it was, so a
                // user's or an earlier call's choice carries over.
                radioButton_PllSmo_En.IsEnabled = true;
                radioButton_PllSmo_Dis.IsEnabled = true;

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


                // label_SMPMode stays disabled, matching the sample mode combo box that remains
                // locked.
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

                //-----------上电固定--------------
                label_LossPhase.IsEnabled = true;
                // Loss phase becomes editable without a forced choice, while Lock1 and Lock2 are
                // forced to En and locked, the opposite of the Dis both take in differential mode.
                radioBtn_LossPhaseDis.IsEnabled = true;
                radioBtn_LossPhaseEn.IsEnabled = true;
                radioBtn_Lock1En.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;
                radioBtn_Lock2En.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_EtcEn.IsEnabled = false;

                // Locking the HallLa sliders here mirrors their enabling in the differential
                // branch.
                slider_HallLa0.IsEnabled = false;
                slider_HallLa125.IsEnabled = false;
                slider_HallLa250.IsEnabled = false;
                slider_HallLa375.IsEnabled = false;
                slider_HallLa500.IsEnabled = false;
                slider_HallLa625.IsEnabled = false;
                slider_HallLa750.IsEnabled = false;
                slider_HallLa875.IsEnabled = false;
                slider_HallLa999.IsEnabled = false;

                //-----------三功能延时--------------
                comboBox_RPDAlign.SelectedIndex = 0;
                // The delay group repeats the differential branch's fixed values, so it ends the
                // same whichever branch runs.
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

                // Compare mode index 8 is set in both branches of this routine.
                comboBox_CmpModeSel.SelectedIndex = 8;
                comboBox_CmpModeSel.IsEnabled = false;

                // Only the non-differential branch fixes the EtcEn pair, choosing EtcEn0 and
                // locking both buttons.
                radioBtn_EtcEn0.IsChecked = true;
                radioBtn_EtcEn0.IsEnabled = false;
                radioBtn_EtcEn1.IsEnabled = false;
            }


        }

        /// <summary>
        /// One Hall sensor, one resistor: the Hall sensor set with a Hall mode list whose position
        /// is the code (CalculationHallModelSelectedResult, circuit 2). A single Hall has none of
        /// the multi-Hall codes 1, 5 and 7, which leaves code 0.
        /// </summary>
        private void ParamFixed_1HALL_Sensor_1RES()
        {
            // The shared routine runs first because it refills the Hall mode list with three
            // entries; clearing after it is what leaves Cfg_HallMode0 as the single item, and
            // reversing the order would let the three entries replace it.
            ParamFixed_3_2HALL_Sensor_1RES();
            comboBox_HallMode.Items.Clear();
            comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode0"));
            // Clear drops the selection, so index 0 is set again to select the single item.
            comboBox_HallMode.SelectedIndex = 0;
        }

        /// <summary>
        /// Two Hall sensors, one resistor: the Hall sensor set with the two-Hall codes 5 and 7 only,
        /// which CalculationHallModelSelectedResult maps from positions 0 and 1 for circuits 3 and 5.
        /// </summary>
        private void ParamFixed_2HALL_Sensor_1RES()
        {
            // Same order as the one-Hall variant: the shared routine's three-item list is replaced
            // afterwards, leaving Cfg_HallMode5 at position 0 and Cfg_HallMode7 at position 1.
            ParamFixed_3_2HALL_Sensor_1RES();
            comboBox_HallMode.Items.Clear();
            comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode5"));
            comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode7"));
            comboBox_HallMode.SelectedIndex = 0;
        }

        /// <summary>
        /// Two Hall sensors, two resistors: the one-resistor set with what ParamFixed_3_2HALL_IC_2RES
        /// changes against its one-resistor sibling, sample mode 1 and, in Hall differential mode,
        /// loss phase pinned at En.
        /// </summary>
        private void ParamFixed_2HALL_Sensor_2RES()
        {
            // All two-Hall one-resistor settings are applied first, so the lines after it override
            // the sample mode index 0 and, in differential mode, the loss phase Dis that the
            // shared routine sets.
            ParamFixed_2HALL_Sensor_1RES();
            // Sample mode was locked by the base call; setting SelectedIndex in code still takes
            // effect on the disabled combo box.
            comboBox_SMPMode.SelectedIndex = 1;
            // Outside differential mode the loss phase buttons were left enabled with their
            // previous choice, so only the differential case is overridden, and there the buttons
            // stay locked from the base call.
            if (radioBtn_HallSvMdEn.IsChecked == true)
                radioBtn_LossPhaseEn.IsChecked = true;
        }

        /// <summary>
        /// Same structure as the 3.2 V sensor one-resistor routine, with these fixed values
        /// differing: sample mode 3 in both branches, loss phase En in differential mode, compare
        /// mode index 0, and Lock1 and Lock2 at Dis outside differential mode. A change to the
        /// shared control handling has to be made in both routines.
        /// </summary>
        private void ParamFixed_3_2HALL_IC_3RES()//3.2V 霍尔IC 三电阻 参数
        {

            // Same guarded removal of the two extra RSD modes as in the sensor routine.
            if (comboBox_RSDMode.Items.Count > 2)
            {
                comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode2"));
                comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode3"));
            }
            comboBox_HallMode.Items.Clear();

            // As above, a null IsChecked takes the else branch.
            if (radioBtn_HallSvMdEn.IsChecked == true)//霍尔微分check
            {
                // Always true after the Clear above, so the three Hall modes are rebuilt on each
                // call.
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode1"));
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode5"));
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode7"));
                    comboBox_HallMode.SelectedIndex = 0;
                }
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;
                label122.IsEnabled = false;
                radioBtn_HallStaMdDis.IsChecked = true;
                radioBtn_HallStaMdDis.IsEnabled = false;
                radioBtn_HallStaMdEn.IsEnabled = false;

                label131.IsEnabled = true;
                label132.IsEnabled = true;
                label133.IsEnabled = true;
                label134.IsEnabled = true;
                label135.IsEnabled = true;
                label136.IsEnabled = true;
                label137.IsEnabled = true;
                label138.IsEnabled = true;
                label139.IsEnabled = true;

                //-----------三功能延时--------------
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
                // Sample mode index 3 here, not 0 as in the sensor routines; it is locked in both
                // branches.
                comboBox_SMPMode.SelectedIndex = 3;
                comboBox_SMPMode.IsEnabled = false;

                radioButton_PllSmo_En.IsChecked = true;
                radioButton_PllSmo_En.IsEnabled = false;
                radioButton_PllSmo_Dis.IsEnabled = false;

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

                //-----------上电固定--------------
                radioBtn_LossPhaseEn.IsChecked = true;
                // In differential mode this routine forces loss phase to En, whereas the sensor
                // one-resistor routine forces Dis.
                radioBtn_LossPhaseEn.IsEnabled = false;
                radioBtn_LossPhaseDis.IsEnabled = false;

                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;

                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;

                // Compare mode index 0 in both branches here, against 8 in the sensor routine.
                comboBox_CmpModeSel.SelectedIndex = 0;
                comboBox_CmpModeSel.IsEnabled = false;

                label_LossPhase.IsEnabled = false;
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_EtcEn.IsEnabled = false;

                // The HallLa sliders open in differential mode, as in the sensor routine.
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
                // The same three Hall modes as in the differential branch, with position 0
                // selected.
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode1"));
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode5"));
                    comboBox_HallMode.Items.Add(this.FindResource("Cfg_HallMode7"));
                    comboBox_HallMode.SelectedIndex = 0;
                }

                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;

                // Hall static mode is unlocked without a forced choice, keeping its last value.
                label122.IsEnabled = true;
                radioBtn_HallStaMdDis.IsEnabled = true;
                radioBtn_HallStaMdEn.IsEnabled = true;
                label131.IsEnabled = false;
                label132.IsEnabled = false;
                label133.IsEnabled = false;
                label134.IsEnabled = false;
                label135.IsEnabled = false;
                label137.IsEnabled = false;
                label138.IsEnabled = false;
                label139.IsEnabled = false;
                label136.IsEnabled = false;

                // Sample mode stays at index 3 and locked outside differential mode too.
                comboBox_SMPMode.SelectedIndex = 3;
                comboBox_SMPMode.IsEnabled = false;

                // Unlocked without a forced choice, so values set by an earlier differential-mode
                // call remain until the user changes them.
                radioButton_PllSmo_En.IsEnabled = true;
                radioButton_PllSmo_Dis.IsEnabled = true;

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

                //-----------上电固定--------------
                radioBtn_LossPhaseDis.IsEnabled = true;
                // Loss phase is editable with no forced choice; Lock1 and Lock2 are forced to Dis
                // and locked here, where the sensor routine forces En.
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
                label_LossPhase.IsEnabled = true;

                // The HallLa sliders are locked outside differential mode.
                slider_HallLa0.IsEnabled = false;
                slider_HallLa125.IsEnabled = false;
                slider_HallLa250.IsEnabled = false;
                slider_HallLa375.IsEnabled = false;
                slider_HallLa500.IsEnabled = false;
                slider_HallLa625.IsEnabled = false;
                slider_HallLa750.IsEnabled = false;
                slider_HallLa875.IsEnabled = false;
                slider_HallLa999.IsEnabled = false;

                //-----------三功能延时--------------
                comboBox_RPDAlign.SelectedIndex = 0;
                // The delay group is fixed exactly as in the differential branch.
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

                // Compare mode index 0, matching the differential branch of this routine.
                comboBox_CmpModeSel.SelectedIndex = 0;
                comboBox_CmpModeSel.IsEnabled = false;

                // As in the sensor routine, only this branch fixes the EtcEn pair at EtcEn0 and
                // locks it.
                radioBtn_EtcEn0.IsChecked = true;
                radioBtn_EtcEn0.IsEnabled = false;
                radioBtn_EtcEn1.IsEnabled = false;
            }


        }

    }
}
