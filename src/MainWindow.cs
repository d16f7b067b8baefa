/*
 * Sets up slider ranges and tick marks, and turns the motor-configuration controls on or off and
 * relabels them to match the chosen alignment type and curve control mode. Tick marks come from
 * one of three sources: numbered string resources, an evenly stepped range, or a ready-made
 * collection. Each slider overload finishes by setting Minimum, Maximum and Ticks and colouring
 * the slider red. The display handlers read the shared m_sMotorParamCfg structure.
 * HandleCurveCfgSpeedDisplay also records the chosen mode in m_byPreCtrlMode and then calls
 * HandleCtrlModeCurveShow.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Interop;
using System.Security.Policy;
using System.Windows.Controls.Primitives;

namespace TelviLix
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Reads the tick values from string resources named by the prefix: "&lt;prefix&gt;Cnt"
        /// holds the count, and "&lt;prefix&gt;0" through "&lt;prefix&gt;N-1" hold the values.
        /// Entry 0 becomes Minimum and entry N-1 becomes Maximum. FindResource throws if a key is
        /// missing, and double.Parse throws on text that is not a number.
        /// </summary>
        public void InitSliderTicks(Slider slider, string strValPrefix)
        {
            slider.Ticks = null;
            DoubleCollection tickMarks = new DoubleCollection();

            double doubleMinVal = 0;
            double doubleMaxVal = 0;
            double doubleTickVal = 0;
            UInt16 ushortIndex = 0;

            //count
            string strResKey = strValPrefix + @"Cnt";
            string strResVal = (string)FindResource(strResKey);
            // A count of 0 makes ushortCnt - 1 wrap to 65535 under the UInt16 cast, so the max
            // lookup then asks for "<prefix>65535".
            UInt16 ushortCnt = UInt16.Parse(strResVal);

            //min value
            strResKey = strValPrefix + ushortIndex;
            strResVal = (string)FindResource(strResKey);
            doubleMinVal = double.Parse(strResVal);
            //max index
            ushortIndex = (UInt16)(ushortCnt - 1);
            strResKey = strValPrefix + ushortIndex;
            strResVal = (string)FindResource(strResKey);
            doubleMaxVal = double.Parse(strResVal);

            slider.Minimum = doubleMinVal;
            slider.Maximum = doubleMaxVal;

            for (ushortIndex = 0; ushortIndex < ushortCnt; ushortIndex++)
            {
                // For these prefixes the tick value is the index itself, so ticks run 0, 1, ...,
                // Cnt-1, and only the Cnt, first and last resources are read. For example, a count
                // of 4 gives ticks 0, 1, 2, 3. The Minimum and Maximum set above still come from
                // the resources.
                if (strValPrefix.CompareTo("Cfg_RunWoutMax") == 0 ||
                    strValPrefix.CompareTo("Cfg_UserCfgSpdCtrl") == 0 ||
                    strValPrefix.CompareTo("Cfg_CurveCfgXON0") == 0 ||
                    strValPrefix.CompareTo("Cfg_CurveCfgXON") == 0 ||
                    strValPrefix.CompareTo("Cfg_CurveCfgYON") == 0 ||
                    strValPrefix.CompareTo("Cfg_CurveCfgY25") == 0 ||
                    strValPrefix.CompareTo("Cfg_CurveCfgY50") == 0 ||
                    strValPrefix.CompareTo("Cfg_CurveCfgY75") == 0 ||
                    strValPrefix.CompareTo("Cfg_WindRevBrakeSpeed") == 0 ||
                    strValPrefix.CompareTo("Cfg_HallSwiMd") == 0 ||
                    strValPrefix.CompareTo("Cfg_HallLA0") == 0 ||
                    strValPrefix.CompareTo("Cfg_S5TsdSel") == 0 ||
                    strValPrefix.CompareTo("Cfg_S5OvpThr") == 0 ||
                    strValPrefix.CompareTo("Cfg_PwrAmpSel") == 0 ||
                    strValPrefix.CompareTo("Cfg_S5LimitTrip") == 0 ||
                    strValPrefix.CompareTo("Cfg_LimitSel") == 0 ||
                    strValPrefix.CompareTo("Cfg_CurveCfgYMaxSel") == 0 ||
                    strValPrefix.CompareTo("Cfg_S5TheCompSel") == 0 ||
                    strValPrefix.CompareTo("Cfg_S5Cmp0CkSel") == 0 ||
                    strValPrefix.CompareTo("Cfg_RunTblock") == 0 ||
                    strValPrefix.CompareTo("Cfg_LcpDa") == 0)
                {
                    strResVal = ushortIndex.ToString();
                }
                else
                {
                    strResKey = strValPrefix + ushortIndex;
                    strResVal = (string)FindResource(strResKey);
                }

                tickMarks.Add(double.Parse(strResVal));
            }

            slider.Ticks = tickMarks;
            slider.Foreground = Brushes.Red;
        }

        /// <summary>
        /// Builds ticks from minVal upward in steps of tickStep. Any tick whose next step would
        /// pass maxVal is replaced by maxVal, so the top of the range always gets a tick when the
        /// loop reaches it. For example, min 0, max 10 and step 3 give 0, 3, 6, 10, because at 9
        /// the next step is 12 &gt; 10. The loop only ends when tickStep is positive.
        /// </summary>
        public void InitSliderTicks(Slider slider, double minVal, double maxVal, int tickStep)
        {
            DoubleCollection tickMarks = new DoubleCollection();
            double currentTick;

            slider.Ticks = null;
            for (currentTick = minVal; currentTick <= maxVal; currentTick += tickStep)
            {
                // If the range is an exact multiple of the step, the last tick already equals
                // maxVal. For example, min 0, max 9 and step 3 give 0, 3, 6, 9.
                double currentValues = (currentTick + tickStep > maxVal) ? maxVal : currentTick;
                tickMarks.Add(currentValues);
            }
            slider.Minimum = minVal;
            slider.Maximum = maxVal;
            slider.Ticks = tickMarks;
            slider.Foreground = Brushes.Red;
        }

        /// <summary>
        /// The range is taken from the smallest and largest values in the collection, so the values
        /// need not be sorted. LINQ Min and Max throw on an empty collection.
        /// </summary>
        public void InitSliderTicks(Slider slider, DoubleCollection tickMarks)
        {
            slider.Ticks = null;
            slider.Minimum = tickMarks.Min();
            slider.Maximum = tickMarks.Max();
            slider.Ticks = tickMarks;
            slider.Foreground = Brushes.Red;
        }

        /// <summary>
        /// Enables or disables the RPD timing controls and the align duty and time sliders for the
        /// given alignment type, and always returns 0. Types 0 and 1 disable every RPD control.
        /// Types 2 and 3 enable the RPD10, RPD11 and RPD12 controls and disable RPD20 and RPD21.
        /// Any other value disables the RPD10 and RPD11 radio buttons and enables RPD12, RPD20 and
        /// RPD21.
        /// </summary>
        private int HandleAlignDisplay(byte byAlignType)
        {
            bool bEnabled = false;
            byte byRAlignEn;

            if (byAlignType == 0)
            {
                this.radioBtn_RPD10_6us.IsEnabled = bEnabled;
                this.radioBtn_RPD10_4us.IsEnabled = bEnabled;
                this.radioBtn_RPD11_2us.IsEnabled = bEnabled;
                this.radioBtn_RPD11_4us.IsEnabled = bEnabled;
                this.textBlock_RPD12.IsEnabled = bEnabled;
                this.slider_RPD12.IsEnabled = bEnabled;
                this.radioBtn_RPD20_6us.IsEnabled = bEnabled;
                this.radioBtn_RPD20_4us.IsEnabled = bEnabled;
                this.textBlock_RPD21.IsEnabled = bEnabled;
                this.slider_RPD21.IsEnabled = bEnabled;
            }
            else if (byAlignType == 1)
            {
                bEnabled = true;
                // The second assignment wins, so type 1 leaves every RPD control disabled, the
                // same as type 0.
                bEnabled = false;
                this.radioBtn_RPD10_6us.IsEnabled = bEnabled;
                this.radioBtn_RPD10_4us.IsEnabled = bEnabled;
                this.radioBtn_RPD11_2us.IsEnabled = bEnabled;
                this.radioBtn_RPD11_4us.IsEnabled = bEnabled;
                this.textBlock_RPD12.IsEnabled = bEnabled;
                this.slider_RPD12.IsEnabled = bEnabled;
                this.radioBtn_RPD20_6us.IsEnabled = bEnabled;
                this.radioBtn_RPD20_4us.IsEnabled = bEnabled;
                this.textBlock_RPD21.IsEnabled = bEnabled;
                this.slider_RPD21.IsEnabled = bEnabled;
            }
            else if (byAlignType == 2 || byAlignType == 3)
            {
                bEnabled = false;
                bEnabled = true;
                this.radioBtn_RPD10_6us.IsEnabled = bEnabled;
                this.radioBtn_RPD10_4us.IsEnabled = bEnabled;
                this.radioBtn_RPD11_2us.IsEnabled = bEnabled;
                this.radioBtn_RPD11_4us.IsEnabled = bEnabled;
                this.textBlock_RPD12.IsEnabled = bEnabled;
                this.slider_RPD12.IsEnabled = bEnabled;

                bEnabled = false;
                this.radioBtn_RPD20_6us.IsEnabled = bEnabled;
                this.radioBtn_RPD20_4us.IsEnabled = bEnabled;
                this.textBlock_RPD21.IsEnabled = bEnabled;
                this.slider_RPD21.IsEnabled = bEnabled;
            }
            else
            {
                bEnabled = false;
                this.radioBtn_RPD10_6us.IsEnabled = bEnabled;
                this.radioBtn_RPD10_4us.IsEnabled = bEnabled;
                this.radioBtn_RPD11_2us.IsEnabled = bEnabled;
                this.radioBtn_RPD11_4us.IsEnabled = bEnabled;
                this.textBlock_RPD12.IsEnabled = bEnabled;
                this.slider_RPD12.IsEnabled = bEnabled;

                // The RPD12 slider and text block were disabled just above and are turned back on
                // here. The net effect for this branch is that only the RPD10 and RPD11 radio
                // buttons stay off.
                bEnabled = true;
                this.slider_RPD12.IsEnabled = bEnabled;
                this.textBlock_RPD12.IsEnabled = bEnabled;
                this.radioBtn_RPD20_6us.IsEnabled = bEnabled;
                this.radioBtn_RPD20_4us.IsEnabled = bEnabled;
                this.textBlock_RPD21.IsEnabled = bEnabled;
                this.slider_RPD21.IsEnabled = bEnabled;
            }

            // The duty and time controls depend both on the type and on the reverse-align flag in
            // the stored configuration. They are on when the type is 1 or when byRvsAlignEn is 1,
            // whatever the type.
            byRAlignEn = m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn;
            if (byAlignType == 1 || byRAlignEn == 1)
            {
                bEnabled = true;
            }
            else
            {
                bEnabled = false;
            }
            this.slider_AlignDuty.IsEnabled = bEnabled;
            this.textBlock_AlignDuty.IsEnabled = bEnabled;
            this.slider_AlignTime.IsEnabled = bEnabled;
            this.textBlock_AlignTime.IsEnabled = bEnabled;

            return 0;
        }

        /// <summary>
        /// Sets one enabled state for the min/max value controls and the XON0 slider group, and
        /// returns 0. byCtrlMode is not read.
        /// </summary>
        private int HandleCurveCtrl(byte byCtrlMode, bool bEnabled)
        {
            this.label_MinSpeed.IsEnabled = bEnabled;
            this.label_MaxSpeed.IsEnabled = bEnabled;
            this.textBox_MinSpeed.IsEnabled = bEnabled;
            this.textBox_MaxSpeed.IsEnabled = bEnabled;
            this.label_XON0.IsEnabled = bEnabled;
            this.slider_XON0.IsEnabled = bEnabled;
            this.textBox_XON0.IsEnabled = bEnabled;
            this.textBlock_XON0.IsEnabled = bEnabled;
            this.label_XON0_Percent.IsEnabled = bEnabled;

            return 0;
        }

        /// <summary>
        /// Relabels the shared min/max text boxes for the selected control mode: speed, current,
        /// power, or any other value treated as duty. It fills them from the matching fields of
        /// m_sTargetSpdCurve and sets their MaxLength to fit. Every branch enables the controls
        /// through HandleCurveCtrl and then refreshes the curve view. The method always returns 0.
        /// </summary>
        private int HandleCurveCfgSpeedDisplay(byte byCtrlMode)
        {
            //Check user config is speed control mode
            if (byCtrlMode == (byte)CurveCtrlIDDef.FUN_USER_CFG_SPD_CTRL_SPD)
            {
                m_byPreCtrlMode = (byte)CurveCtrlIDDef.FUN_USER_CFG_SPD_CTRL_SPD;
                label_MinSpeed.Content = "MinSpeed";
                label_MaxSpeed.Content = "MaxSpeed";
                textBox_MinSpeed.ToolTip = null;
                textBox_MaxSpeed.ToolTip = null;
                textBox_MinSpeed.MaxLength = 5;
                textBox_MaxSpeed.MaxLength = 6;
                // Speed values are shown as plain integers from the w-prefixed fields. The current
                // and power branches instead format their float fields with three decimals
                // ("0.000").
                this.textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.wMinSpeed.ToString();
                this.textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.wMaxSpeed.ToString();
                this.radioBtn_CurveSpdDis.IsEnabled = true;
                this.radioBtn_CurveSpdEn.IsEnabled = true;

                HandleCurveCtrl(byCtrlMode, true);
            }
            else if (byCtrlMode == (byte)CurveCtrlIDDef.FUN_USER_CFG_SPD_CTRL_CUR)
            {
                m_byPreCtrlMode = (byte)CurveCtrlIDDef.FUN_USER_CFG_SPD_CTRL_CUR;
                label_MinSpeed.Content = "MinCurrent";
                label_MaxSpeed.Content = "MaxCurrent";
                textBox_MinSpeed.ToolTip = null;
                textBox_MaxSpeed.ToolTip = null;
                textBox_MinSpeed.MaxLength = 6;
                textBox_MaxSpeed.MaxLength = 6;
                this.textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent.ToString("0.000");
                this.textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent.ToString("0.000");
                this.radioBtn_CurveSpdDis.IsEnabled = true;
                this.radioBtn_CurveSpdEn.IsEnabled = true;

                HandleCurveCtrl(byCtrlMode, true);
            }
            else if (byCtrlMode == (byte)CurveCtrlIDDef.FUN_USER_CFG_SPD_CTRL_PWR)
            {
                m_byPreCtrlMode = (byte)CurveCtrlIDDef.FUN_USER_CFG_SPD_CTRL_PWR;
                label_MinSpeed.Content = "MinPower";
                label_MaxSpeed.Content = "MaxPower";
                textBox_MinSpeed.ToolTip = null;
                textBox_MaxSpeed.ToolTip = null;
                textBox_MinSpeed.MaxLength = 7;
                textBox_MaxSpeed.MaxLength = 7;
                this.textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower.ToString("0.000");
                this.textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower.ToString("0.000");
                this.radioBtn_CurveSpdDis.IsEnabled = true;
                this.radioBtn_CurveSpdEn.IsEnabled = true;

                HandleCurveCtrl(byCtrlMode, true);
            }
            else
            {
                this.radioBtn_CurveSpdDis.IsEnabled = false;
                this.radioBtn_CurveSpdEn.IsEnabled = false;
                label_MinSpeed.Content = "MinDuty";
                label_MaxSpeed.Content = "MaxDuty";
                // The tooltips are set only in duty mode. The other branches clear them to null,
                // so a range hint is shown only for duty values.
                textBox_MinSpeed.ToolTip = "range:0-50 integer";
                textBox_MaxSpeed.ToolTip = "range:0-100 integer";
                textBox_MinSpeed.MaxLength = 5;
                textBox_MaxSpeed.MaxLength = 5;
                this.textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinSpeedVol.ToString();
                this.textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxSpeedVol.ToString();

                HandleCurveCtrl(byCtrlMode, true);
            }

            // Runs after whichever branch was taken, so the curve view is refreshed with the
            // labels and m_byPreCtrlMode already updated.
            HandleCtrlModeCurveShow();

            return 0;
        }

    }
}
