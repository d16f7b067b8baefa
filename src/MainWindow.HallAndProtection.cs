/*
 * Handles part of the main window's motor-parameter page: the Hall lead-angle curve, voltage and
 * current-limit thresholds, Hall mode encoding, hex text filtering and several radio buttons that
 * set fields of m_paramClass. Most handlers copy a control's value into m_sMotorParamCfg, the
 * shared config object, and some then refresh a derived text, voltage or curve. HandleLACurveShow
 * builds the curve and caches both the drawing control and its data points.
 * grid_HallLACurve_MouseMove reads that cache to show the value under the pointer, so it has
 * nothing to show until a curve has been built. The limit-trip slider and the Hall SV mode radio
 * buttons recompute which LimitMod radio buttons are checked from the current state of several
 * other controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;



namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Plots the accumulated lead angle against speed percent from the nine lead-angle bytes in
        /// the config. Each raw step becomes raw / 16 * 11.25 degrees, and each plotted Y is the
        /// running sum of those degrees up to that point. For example, raws 16, 16, 0 give steps of
        /// 11.25, 11.25 and 0 degrees, so the Y values are 11.25, 22.5 and 22.5. The drawing
        /// control and a copy of its points are kept in fields for the mouse readout.
        /// </summary>
        private void HandleLACurveShow()
        {
            // With no config there is nothing to plot, and the curve and cached points from the
            // last call stay in place.
            if (m_sMotorParamCfg == null) return;

            // Nine points, one for each 12.5% speed step from 0 to 100, matching the nine config
            // fields read below.
            int iPointCnt = 9;

            float[] speedRatio0_100 = new float[iPointCnt];
            float[] laDegree = new float[iPointCnt];
            // This array first holds the raw steps and is later overwritten with the accumulated
            // degrees.
            float[] laCurveDataSource0_99 = new float[iPointCnt];
            laCurveDataSource0_99[0] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA0;
            laCurveDataSource0_99[1] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA125;
            laCurveDataSource0_99[2] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA250;
            laCurveDataSource0_99[3] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA375;
            laCurveDataSource0_99[4] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA500;
            laCurveDataSource0_99[5] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA625;
            laCurveDataSource0_99[6] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA750;
            laCurveDataSource0_99[7] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA875;
            laCurveDataSource0_99[8] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA999;
            for (int i = 0; i < iPointCnt; i++)
            {
                // X for index i is i * 12.5, so index 4 is 50 and index 8 is 100.
                speedRatio0_100[i] = (float)(i * 12.5);

                // Scales a raw step to degrees: 16 steps are 11.25 degrees, and a step of 8 gives
                // 8 / 16 * 11.25 = 5.625.
                laDegree[i] = (float)((laCurveDataSource0_99[i] / 16.0) * 11.25);
            }

            // Turns the per-point degrees into a running total in place. The source fields are
            // bytes and cannot be negative, so the curve never falls as speed rises.
            for (int i = 0; i < laDegree.Length; i++)
            {
                if (i == 0)
                    laCurveDataSource0_99[i] = laDegree[i];
                else
                    laCurveDataSource0_99[i] = laCurveDataSource0_99[i - 1] + laDegree[i];
            }


            PointCollection dataSource0_100 = new PointCollection();
            for (int i = 0; i < iPointCnt; i++)
            {
                Point point = new Point(speedRatio0_100[i], laCurveDataSource0_99[i]);
                dataSource0_100.Add(point);

            }

            // A new drawing control is created on each call and replaces the one shown before.
            m_hallLaCurveDpl = new DrawPolyLine
            {
                DataSource = dataSource0_100,
                XUnit = "%",
                YUnit = "°",
                PolyPen = new Pen(Brushes.Yellow, 1),
                DashPen = new Pen(Brushes.LightGray, 1),
                AxisPen = new Pen(Brushes.Yellow, 1),

                TextColor = Brushes.LightBlue,
            };

            contentCtrl_HallLaCurve.Content = m_hallLaCurveDpl;

            // The cached copy stays in data units (percent and degrees), and the mouse handler
            // maps drawn positions back onto it.
            m_hallLaCurveDataSource = dataSource0_100.Clone();
        }

        /// <summary>
        /// Each lead-angle slider stores its raw step, shows it in its text block and redraws the
        /// curve.
        /// </summary>
        private void HandleHallLaChanged(Slider slider, TextBlock textBlock, ref byte byHallLa)
        {
            // The cast truncates the slider's double, so 3.7 is stored as 3, and the ref parameter
            // writes straight into the config field.
            byHallLa = (byte)slider.Value;
            textBlock.Text = byHallLa.ToString();
            // Any change to a single point rebuilds the whole curve, because every later Y depends
            // on the earlier steps.
            HandleLACurveShow();
        }

        /// <summary>
        /// Each of these nine handlers passes its own slider, text block and config field to
        /// HandleHallLaChanged.
        /// </summary>
        private void slider_HallLa0_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            HandleHallLaChanged(slider_HallLa0, textBlock_HallLa0, ref m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA0);
        }

        private void slider_HallLa125_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            HandleHallLaChanged(slider_HallLa125, textBlock_HallLa125, ref m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA125);
        }

        private void slider_HallLa250_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            HandleHallLaChanged(slider_HallLa250, textBlock_HallLa250, ref m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA250);
        }

        private void slider_HallLa375_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            HandleHallLaChanged(slider_HallLa375, textBlock_HallLa375, ref m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA375);
        }

        private void slider_HallLa500_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            HandleHallLaChanged(slider_HallLa500, textBlock_HallLa500, ref m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA500);
        }

        private void slider_HallLa625_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            HandleHallLaChanged(slider_HallLa625, textBlock_HallLa625, ref m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA625);
        }

        private void slider_HallLa750_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            HandleHallLaChanged(slider_HallLa750, textBlock_HallLa750, ref m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA750);
        }

        private void slider_HallLa875_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            HandleHallLaChanged(slider_HallLa875, textBlock_HallLa875, ref m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA875);
        }

        private void slider_HallLa999_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            HandleHallLaChanged(slider_HallLa999, textBlock_HallLa999, ref m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA999);
        }

        /// <summary>
        /// Shows the curve value under the pointer. Only the pointer's X is used: it is matched
        /// against the drawn points and mapped back to data units. If the pointer lies on no
        /// segment, the text shows X 0.0 and Y 0.000.
        /// </summary>
        private void grid_HallLACurve_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_hallLaCurveDpl == null)
                return;

            Point p = e.GetPosition(contentCtrl_HallLaCurve);

            // Drawn points are indexed with the same indices as the cached data points, so both
            // collections have to be in the same order and of the same length.
            PointCollection drawPointCollection = m_hallLaCurveDpl.GetCurvePoints();

            double dataX = 0;
            double dataY = 0;
            // Walks each segment between neighbouring points and stops at the first one that holds
            // the pointer's X.
            for (int i = 0; i < m_hallLaCurveDataSource.Count - 1; i++)
            {
                var px = drawPointCollection[i];
                var pxN = drawPointCollection[i + 1];

                // An exact hit on either end of a segment shows that data point without
                // interpolating.
                if (p.X == px.X)
                {
                    dataX = m_hallLaCurveDataSource[i].X;
                    dataY = m_hallLaCurveDataSource[i].Y;
                    break;
                }
                else if (p.X == pxN.X)
                {
                    dataX = m_hallLaCurveDataSource[i + 1].X;
                    dataY = m_hallLaCurveDataSource[i + 1].Y;
                    break;
                }
                else if (p.X > px.X && p.X < pxN.X)
                {
                    // distance is the segment's width in drawn units and distance2 the same width
                    // in data units. Their ratio scales the pointer's horizontal offset back into
                    // data units. This branch needs px.X < pxN.X, so distance is never zero here.
                    double distance = pxN.X - px.X;
                    double distance2 = m_hallLaCurveDataSource[i + 1].X - m_hallLaCurveDataSource[i].X;

                    // Example: a segment drawn from 100 to 150 whose data X runs from 12.5 to 25,
                    // with the pointer at 125, gives (25 / 50) * 12.5 = 6.25, and adding the
                    // segment start gives 18.75.
                    dataX = ((p.X - px.X) / distance * distance2);
                    dataX += m_hallLaCurveDataSource[i].X;

                    // Y comes from the straight line through the segment's two data points,
                    // evaluated at the data X just found.
                    dataY = PointYAtOneLine(m_hallLaCurveDataSource[i], m_hallLaCurveDataSource[i + 1], dataX);

                    break;
                }
            }
            // X is shown with one decimal and Y with three.
            textBlock_HallLaCurvePosition.Text = string.Format("X: {0:F1}, Y: {1:F3}", dataX, dataY);
        }

        /// <summary>
        /// Returns the Y at x on the line through two points, using slope k and intercept b.
        /// Example: (0, 0) and (12.5, 11.25) give k = 0.9 and b = 0, so x = 6.25 gives 5.625. If
        /// both points share an X, the slope is undefined and point1.Y is returned.
        /// </summary>
        public double PointYAtOneLine(Point point1, Point point2, double x)
        {
            double y = 0;

            double k = 0;
            double b = 0;
            if (point1.X != point2.X)
            {
                k = ((point2.Y - point1.Y) / (point2.X - point1.X));
                b = point1.Y - k * point1.X;
                y = k * x + b;
            }
            else
            {
                y = point1.Y;
            }

            return y;
        }


        private void textBox_MfpEk3_LostFocus(object sender, RoutedEventArgs e)
        {
        }


        private void slider_PwrAmpSel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

        private void slider_LimitSel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The cast truncates the slider value before it is stored.
            byte byValue = (byte)slider_LimitSel.Value;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitSel = byValue;
        }

        private void slider_IsdMd2Time_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The value passes through ushort and then byte, and the byte cast keeps only the low
            // eight bits of the ushort.
            ushort wIsdMd2Time = (ushort)slider_IsdMd2Time.Value;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdMd2Time = (byte)wIsdMd2Time;
        }

        private void slider_TsdSel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }

        private void slider_OvpThr_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort wOvpThr = (ushort)slider_OvpThr.Value;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpThr = (byte)wOvpThr;

            // The threshold text depends on the stored code, so it is refreshed after each store.
            ShowOvpThrText();
        }

        /// <summary>
        /// Converts the 5-bit OVP code to volts as ADC_REF * (code + 1) / 32 * RV, where ADC_REF
        /// comes from whichever reference radio button is checked. Example: 5.0 V, code 15 and RV
        /// 10 give 5 * 16 / 32 * 10 = 25.000. If no reference button is checked, ADC_REF stays 0
        /// and the text shows 0.000.
        /// </summary>
        private void ShowOvpThrText()
        {
            byte byOvpThr = m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpThr;
            float RV = m_sMotorParamCfg.m_sMotorParamHwCfg.fRV;
            float AdcRefVoltage = GetAdcRefVoltage(m_sMotorParamCfg.m_sExtendCfg.byVRefSel);
            float ADC_REF = 0;
            if (radioBtn_45V.IsChecked == true)
            {
                ADC_REF = (float)4.5;
            }
            else if (radioBtn_50V.IsChecked == true)
            {
                ADC_REF = (float)5.0;
            }
            else if (radioBtn_30V.IsChecked == true)
            {
                ADC_REF = (float)3.0;
            }
            else if (radioBtn_40V.IsChecked == true)
            {
                ADC_REF = (float)4.0;
            }
            float ovThrValue = 0;
            // Code 0 is shown as 0 and not as one step, because the formula's + 1 would otherwise
            // give ADC_REF / 32 * RV.
            if (byOvpThr == 0) { ovThrValue = 0; }
            else
            {   ovThrValue = ADC_REF * (byOvpThr + 1) / 32 * RV; }

            textBox_OvpThr.Text = ovThrValue.ToString("0.000");
        }

        private void slider_UvpThr_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort wUvpThr = (ushort)slider_UvpThr.Value;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byUvpThr = (byte)wUvpThr;

            ShowUvpThrText();
        }

        /// <summary>
        /// The UVP code uses no + 1, so code 0 already yields 0. Example: 4.5 V, code 8 and RV 10
        /// give 4.5 * 8 / 32 * 10 = 11.250.
        /// </summary>
        private void ShowUvpThrText()
        {
            byte byUvpThr = m_sMotorParamCfg.m_sOtherParamS5Cfg.byUvpThr;
            float RV = m_sMotorParamCfg.m_sMotorParamHwCfg.fRV;
            float AdcRefVoltage = GetAdcRefVoltage(m_sMotorParamCfg.m_sExtendCfg.byVRefSel);
            float ADC_REF = 0;
            if (radioBtn_45V.IsChecked == true)
            {
                ADC_REF = (float)4.5;
            }
            else if (radioBtn_50V.IsChecked == true)
            {
                ADC_REF = (float)5.0;
            }
            else if (radioBtn_30V.IsChecked == true)
            {
                ADC_REF = (float)3.0;
            }
            else if (radioBtn_40V.IsChecked == true)
            {
                ADC_REF = (float)4.0;
            }
            float udThrValue = ADC_REF * byUvpThr / 32 * RV;
            textBox_UvpThr.Text = udThrValue.ToString("0.000");
        }

        /// <summary>
        /// Loads the OVP and UVP sliders from the config and shows both thresholds. The values are
        /// read before the ticks are set, since a new range can coerce a slider and its handler
        /// stores what it holds. Both are 5-bit codes (the /32 of ShowOvpThrText/ShowUvpThrText).
        /// </summary>
        private void HandleOuvpThrDisplay()
        {
            byte byOvpThr = m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpThr;
            byte byUvpThr = m_sMotorParamCfg.m_sOtherParamS5Cfg.byUvpThr;
            InitSliderTicks(slider_OvpThr, "Cfg_S5OvpThr");
            InitSliderTicks(slider_UvpThr, "Cfg_S5OvpThr");
            slider_OvpThr.Value = byOvpThr;
            slider_UvpThr.Value = byUvpThr;
            // Setting Value raises ValueChanged only when the value actually changes, so both
            // texts are refreshed here explicitly, which covers the case where the handlers did
            // not run.
            ShowOvpThrText();
            ShowUvpThrText();
        }

        private void slider_TheCompSel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort theCompSel = (ushort)slider_TheCompSel.Value;
            // The ushort to byte cast keeps the low eight bits of the slider value.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byTheCompSel = (byte)theCompSel;
        }

        /// <summary>
        /// The speed-block boxes (LostFocus, and Return like textBox_OcpDa_KeyDown) each hold one
        /// byte of this page's config.
        /// </summary>
        private void CheckSpdBlkInputValid(TextBox textBox, ref byte bySpdBlk)
        {
            double dValue;
            // The current field value goes in as its text form, and the field is written only when
            // the check returns 0.
            if (CheckParamTextValid(textBox, 0, byte.MaxValue, true, bySpdBlk.ToString(), out dValue) == 0)
                bySpdBlk = (byte)dValue;
        }

        private void textBox_SpdBlk0_LostFocus(object sender, RoutedEventArgs e)
        {
            CheckSpdBlkInputValid(textBox_SpdBlk0, ref m_sMotorParamCfg.m_sOtherParamS5Cfg.bySpdBlk0);
        }

        /// <summary>
        /// Return runs the same commit as losing focus, so Enter applies the value without leaving
        /// the box. The other KeyDown handlers here follow the same pattern.
        /// </summary>
        private void textBox_SpdBlk0_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                textBox_SpdBlk0_LostFocus(sender, e);
        }

        private void textBox_SpdBlk1_LostFocus(object sender, RoutedEventArgs e)
        {
            CheckSpdBlkInputValid(textBox_SpdBlk1, ref m_sMotorParamCfg.m_sOtherParamS5Cfg.bySpdBlk1);
        }

        private void textBox_SpdBlk1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                textBox_SpdBlk1_LostFocus(sender, e);
        }

        private void textBox_SpdBlk2_LostFocus(object sender, RoutedEventArgs e)
        {
            CheckSpdBlkInputValid(textBox_SpdBlk2, ref m_sMotorParamCfg.m_sOtherParamS5Cfg.bySpdBlk2);
        }

        private void textBox_SpdBlk2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                textBox_SpdBlk2_LostFocus(sender, e);
        }

        private void textBox_SpdBlkWid_LostFocus(object sender, RoutedEventArgs e)
        {
            CheckSpdBlkInputValid(textBox_SpdBlkWid, ref m_sMotorParamCfg.m_sOtherParamS5Cfg.bySpdBlkWid);
        }

        private void textBox_SpdBlkWid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                textBox_SpdBlkWid_LostFocus(sender, e);
        }

        /// <summary>
        /// Stores the current-limit trip code, shows it as a percentage and then recomputes the
        /// LimitMod indicator buttons from the current control state.
        /// </summary>
        private void slider_LimitITrip_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort LimitITrip = (ushort)slider_LimitITrip.Value;
            // When com_LimitEn is at index 1, zero is not accepted. A ushort cannot be negative,
            // so <= 0 here means exactly 0.
            if (com_LimitEn.SelectedIndex == 1)
            {
                if (LimitITrip <= 0)
                {
                    LimitITrip++;
                    // Setting Value raises ValueChanged again, so this handler runs nested with 1
                    // before the outer call goes on with LimitITrip already at 1.
                    slider_LimitITrip.Value = LimitITrip;
                }
            }
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitITrip = (byte)LimitITrip;

            // Example: a code of 63 shows 50 % and a code of 21 shows 16.67 %.
            label_LimitITripCalcul.Content = Convert.ToString(CalculateLimitITripVolt((byte)LimitITrip)) + " %";

            if (m_i16SensorMode == (short)enMotoTypeSel.sen_foc && radioBtn_LimitMod3.IsChecked == true)
            {
                if (com_LimitEn.SelectedIndex == 1)
                {
                    if (slider_LimitITrip.Value == 0)
                    {
                        MessageBox.Show("The value of Limit_ITrip must be greater than 0!", "提示", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                        slider_LimitITrip.Value = 1;
                    }
                }            
            }
            
            // In FOC sensor mode only LimitMod3 and LimitMod4 are recomputed. Mod3 needs a control
            // mode other than 3, IripRe1, a non-zero trip, ItripSrc0 and LcpDa at 63. Mod4 needs
            // control mode 3, a non-zero index in either speed-control combo, the same IripRe1,
            // trip and ItripSrc0 conditions, and LcpDa at 0.
            if (m_i16SensorMode == (short)enMotoTypeSel.sen_foc)
            {
                // Convert.ToBoolean turns a null IsChecked into false, so an indeterminate button
                // counts as unchecked.
                if (comboBox_ContrlMode.SelectedIndex != 3 && Convert.ToBoolean(radioBtn_IripRe1.IsChecked) == true && slider_LimitITrip.Value != 0 && Convert.ToBoolean(radioBtn_ItripSrc0.IsChecked) == true && slider_LcpDa.Value == 63)
                {
                    radioBtn_LimitMod3.IsChecked = true;
                }
                else
                    radioBtn_LimitMod3.IsChecked = false;

                if (comboBox_ContrlMode.SelectedIndex == 3 && (comboBox_SpdCtrlMD2.SelectedIndex != 0 || comboBox_SpdCtrlMD.SelectedIndex != 0) && Convert.ToBoolean(radioBtn_IripRe1.IsChecked) == true && slider_LimitITrip.Value != 0 && Convert.ToBoolean(radioBtn_ItripSrc0.IsChecked) == true && slider_LcpDa.Value == 0)
                {
                    radioBtn_LimitMod4.IsChecked = true;
                }
                else
                    radioBtn_LimitMod4.IsChecked = false;
            }
            else
            {
                // Outside FOC, Mod1 needs Hall SV mode on, IripRe0, a zero trip and ItripSrc1.
                if (Convert.ToBoolean(radioBtn_HallSvMdEn.IsChecked) == true && Convert.ToBoolean(radioBtn_IripRe0.IsChecked) == true && slider_LimitITrip.Value == 0 && Convert.ToBoolean(radioBtn_ItripSrc1.IsChecked) == true)
                {
                    radioBtn_LimitMod1.IsChecked = true;
                }
                else
                    radioBtn_LimitMod1.IsChecked = false;
                // Mod2 needs Hall SV mode on, index 0 in either of the two speed-control combos,
                // IripRe1, a zero trip and ItripSrc0.
                if (Convert.ToBoolean(radioBtn_HallSvMdEn.IsChecked) == true && (comboBox_SpdCtrlMD.SelectedIndex == 0 || comboBox_SpdCtrlMD1.SelectedIndex == 0) && Convert.ToBoolean(radioBtn_IripRe1.IsChecked) == true && slider_LimitITrip.Value == 0 && Convert.ToBoolean(radioBtn_ItripSrc0.IsChecked) == true)
                {
                    radioBtn_LimitMod2.IsChecked = true;
                }
                else
                    radioBtn_LimitMod2.IsChecked = false;
                // Mod3 needs IripRe1, a non-zero trip, LcpDa at 63, ItripSrc0 and Hall SV mode
                // off.
                if (Convert.ToBoolean(radioBtn_IripRe1.IsChecked) == true && slider_LimitITrip.Value != 0 && slider_LcpDa.Value == 63 && Convert.ToBoolean(radioBtn_ItripSrc0.IsChecked) == true && Convert.ToBoolean(radioBtn_HallSvMdDis.IsChecked) == true)
                {
                    radioBtn_LimitMod3.IsChecked = true;
                }
                else
                    radioBtn_LimitMod3.IsChecked = false;
            }
        }

        /// <summary>
        /// Returns a percentage, not volts: code / 63 / 2 * 100, rounded to two decimals, so 0
        /// gives 0 and 63 gives 50.
        /// </summary>
        public double CalculateLimitITripVolt(byte byValue)
        {
            double value = 0;

            value = (byValue / 63.0 / 2) * 100;

            value = Math.Round(value, 2);

            return value;
        }

        /// <summary>
        /// Converts a 6-bit DAC code to volts with an offset and slope chosen by the checked ADC
        /// reference button. Example: at 5.0 V, code 63 gives 0.039 + 0.00977 * 63 = 0.65451, which
        /// rounds to 0.65. The buttons are tested one after another, and if none is checked the
        /// result is 0.
        /// </summary>
        public double CalculateLcpDaVolt(byte byValue)
        {
            double value = 0;

            if (radioBtn_45V.IsChecked == true)
            {
                value = 0.035 + 0.00879 * (byValue);
            }

            if (radioBtn_50V.IsChecked == true)
            {
                value = 0.039 + 0.00977 * (byValue);
            }

            if (radioBtn_30V.IsChecked == true)
            {
                value = 0.023 + 0.00586 * (byValue);
            }

            if (radioBtn_40V.IsChecked == true)
            {
                value = 0.031 + 0.00781 * (byValue);
            }
            value = Math.Round(value, 2);

            return value;
        }

        /// <summary>
        /// Encodes the Hall mode combo index into the stored byHallMd code. For chip type 1 in Hall
        /// sensor mode, the code depends on m_byCircuitType, and circuit types outside the cases
        /// listed leave the field unchanged. In every other case, index 2 or more is stored as
        /// index * 2 - 1 and lower indices are stored as they are. ShowLockMinSpeedValue runs only
        /// on the branches that double the index.
        /// </summary>
        public void CalculationHallModelSelectedResult(byte byHallMd)
        {
            if (m_byChipType == 1 && m_i16SensorMode == (short)enMotoTypeSel.sen_hall)
            {
                byte byValue = 0;
                switch (m_byCircuitType)
                {
                    case 0:
                    case 1:
                    case 4:
                    case 6:
                        if (byHallMd != 0)
                        {
                            byValue = 2;
                            // Example: index 1 gives (1 + 2) * 2 - 1 = 5, and index 2 gives 7.
                            m_sMotorParamCfg.m_sHallParamCfg.byHallMd = (byte)((byHallMd + byValue) * 2 - 1);
                            ShowLockMinSpeedValue();
                        }
                        else
                        {
                            // Index 0 is stored as 1.
                            m_sMotorParamCfg.m_sHallParamCfg.byHallMd = (byte)(byHallMd + 1);
                        }
                        break;
                    case 2:
                        m_sMotorParamCfg.m_sHallParamCfg.byHallMd = byHallMd;
                        break;
                    case 3:
                    case 5:
                        byValue = 3;
                        // Example: index 0 gives (0 + 3) * 2 - 1 = 5, and index 1 gives 7.
                        m_sMotorParamCfg.m_sHallParamCfg.byHallMd = (byte)((byHallMd + byValue) * 2 - 1);
                        ShowLockMinSpeedValue();
                        break;
                }
            }
            else
            {
                if (byHallMd >= 2)
                {
                    // Example: index 2 gives 3 and index 3 gives 5.
                    m_sMotorParamCfg.m_sHallParamCfg.byHallMd = (byte)(byHallMd * 2 - 1);
                    ShowLockMinSpeedValue();
                }
                else
                {
                    m_sMotorParamCfg.m_sHallParamCfg.byHallMd = byHallMd;
                }
            }
            byte byHallFinalMd = m_sMotorParamCfg.m_sHallParamCfg.byHallMd;

        }

        private void comboBox_HallMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When nothing is selected, SelectedIndex is -1, which the unchecked cast turns into
            // 255.
            byte byValue = (byte)comboBox_HallMode.SelectedIndex;

            CalculationHallModelSelectedResult(byValue);
        }

        private void comboBox_HallFgMd_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sHallParamCfg.byHallFgMd = (byte)comboBox_HallFgMd.SelectedIndex;
            byte byHallFgMdDis = m_sMotorParamCfg.m_sHallParamCfg.byHallFgMd;
            // The stored mode is passed on so that dependent parameters follow the new selection.
            HallFgMdParamFixed(byHallFgMdDis);
        }

        private void comboBox_CmpModeSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0ModSel = (byte)comboBox_CmpModeSel.SelectedIndex;
            byte byCmp0ModSelDis = m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0ModSel;

        }


        /// <summary>
        /// Turning Hall SV mode off disables the Hall align inputs, enables the curve-speed and
        /// limit-trip controls, and recomputes LimitMod3.
        /// </summary>
        private void radioBtn_HallSvMdDis_Checked(object sender, RoutedEventArgs e)
        {
            textBox_HaDu.IsEnabled = false;
            textBox_HaTi.IsEnabled = false;
            textBox_HallAlignSpeed.IsEnabled = false;

            EnableCurveSpdDis(true);
            label_LimitITrip.IsEnabled = true;
            slider_LimitITrip.IsEnabled = true;
            textBox_LimitITrip.IsEnabled = true;
            label_LimitITripCalcul.IsEnabled = true;
            // This is the negation of the non-FOC Mod3 test in slider_LimitITrip_ValueChanged: any
            // unmet condition unchecks Mod3.
            if (Convert.ToBoolean(radioBtn_HallSvMdDis.IsChecked) == false || Convert.ToBoolean(radioBtn_ItripSrc0.IsChecked) == false || slider_LimitITrip.Value == 0 || Convert.ToBoolean(radioBtn_IripRe1.IsChecked) == false || slider_LcpDa.Value != 63)
            {
                radioBtn_LimitMod3.IsChecked = false;
            }
            else
                radioBtn_LimitMod3.IsChecked = true;
            
            MainFixedEnteryPoint();
        }

        /// <summary>
        /// Turning Hall SV mode on enables the Hall align inputs, resets and disables the
        /// curve-speed controls, enables the LcpDa controls, and recomputes LimitMod1 and LimitMod2
        /// with the same tests the limit-trip slider uses outside FOC.
        /// </summary>
        private void radioBtn_HallSvMdEn_Checked(object sender, RoutedEventArgs e)
        {
            textBox_HaDu.IsEnabled = true;
            textBox_HaTi.IsEnabled = true;
            textBox_HallAlignSpeed.IsEnabled = true;

            CheckedCurveSpdDis(0);
            EnableCurveSpdDis(false);
            label_LcpDa.IsEnabled = true;
            slider_LcpDa.IsEnabled = true;
            textBox_LcpDa.IsEnabled = true;
            label_LcpDaCalcul.IsEnabled = true;
            if (Convert.ToBoolean(radioBtn_HallSvMdEn.IsChecked) == true && Convert.ToBoolean(radioBtn_IripRe0.IsChecked) == true && slider_LimitITrip.Value == 0 && Convert.ToBoolean(radioBtn_ItripSrc1.IsChecked) == true)
            {
                radioBtn_LimitMod1.IsChecked = true;
            }
            else
                radioBtn_LimitMod1.IsChecked = false;
            if (Convert.ToBoolean(radioBtn_HallSvMdEn.IsChecked) == true && (comboBox_SpdCtrlMD.SelectedIndex == 0 || comboBox_SpdCtrlMD1.SelectedIndex == 0) && Convert.ToBoolean(radioBtn_IripRe1.IsChecked) == true && slider_LimitITrip.Value == 0 && Convert.ToBoolean(radioBtn_ItripSrc0.IsChecked) == true)
            {
                radioBtn_LimitMod2.IsChecked = true;
            }
            else
                radioBtn_LimitMod2.IsChecked = false;

            MainFixedEnteryPoint();
        }

        private void radioBtn_RvsAlignEn0_Checked(object sender, RoutedEventArgs e)
        {
            // After storing the reverse-align flag, the align display is refreshed from
            // byRpdAlignEn.
            m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn = 0;
            HandleAlignDisplay(m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn);
        }

        private void radioBtn_RvsAlignEn1_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn = 1;
            HandleAlignDisplay(m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn);
        }

        /// <summary>
        /// Returns 1 when the text contains any character outside 0-9, A-F and a-f, and 0
        /// otherwise. Example: "1F" gives 0, while "G" or "1 " gives 1. Empty text gives 0.
        /// </summary>
        int IsIllegalHexadecimal(string text)
        {
            int bResult = 0;

            if (System.Text.RegularExpressions.Regex.IsMatch(text, "([^A-Fa-f0-9]|\\s+?)+"))
            {
                bResult = 1;
            }

            return bResult;
        }

        /// <summary>
        /// Marking the event handled stops the typed text from reaching the box, so these four
        /// register boxes take only hex digits from typing.
        /// </summary>
        private void textBox_RegBA_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (IsIllegalHexadecimal(e.Text) == 1)
            {
                TextBox textBox = sender as TextBox;
                e.Handled = true;
            }
        }

        private void textBox_RegBB_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (IsIllegalHexadecimal(e.Text) == 1)
            {
                TextBox textBox = sender as TextBox;
                e.Handled = true;
            }
        } 

        private void textBox_RegBC_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (IsIllegalHexadecimal(e.Text) == 1)
            {
                TextBox textBox = sender as TextBox;
                e.Handled = true;
            }
        }

        private void textBox_RegBD_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (IsIllegalHexadecimal(e.Text) == 1)
            {
                TextBox textBox = sender as TextBox;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows the VspDivSel value currently held in m_paramClass.
        /// </summary>
        private void btn_CodeTest_Click(object sender, RoutedEventArgs e)
        {
            byte byVspDivSel = m_paramClass.VspDivSel;
            MessageBox.Show("value:" + byVspDivSel.ToString());
        }

        /// <summary>
        /// Each Checked handler writes its button's fixed value. WPF raises Checked only on the
        /// button that becomes checked, so within each group the property follows the selected
        /// button.
        /// </summary>
        private void radioBtn_VspDivSel0_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.VspDivSel = 0;
        }

        private void radioBtn_VspDivSel1_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.VspDivSel = 1;
        }

        private void radioBtn_UvloSel0_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.UvloSel = 0;
        }

        private void radioBtn_UvloSel1_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.UvloSel = 1;
        }

        private void radioBtn_LtpHysPd0_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.LipHysPd = 0;
        }
        private void radioBtn_LtpHysPd1_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.LipHysPd = 1;
        }

        private void radioBtn_LcpHys0_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.LcpHys = 0;
        }

        private void radioBtn_LcpHys1_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.LcpHys = 1;
        }

        private void radioBtn_FgMod0_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.FgMod = 0;
        }

        private void radioBtn_FgMod1_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.FgMod = 1;
        }

        private void radioBtn_FgPu0_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.FgPu = 0;
        }

        private void radioBtn_FgPu1_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.FgPu = 1;
        }

        private void radioBtn_ChargeSel0_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.ChargeSel = 0;
        }

        private void radioBtn_ChargeSel1_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.ChargeSel = 1;
        }

        /// <summary>
        /// ChargeSel has four buttons, writing 0 through 3.
        /// </summary>
        private void radioBtn_ChargeSel2_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.ChargeSel = 2;
        }

        private void radioBtn_ChargeSel3_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.ChargeSel = 3;
        }


        private void radioBtn_ThecompMd0_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.ThecompMd = 0;
        }

        private void radioBtn_ThecompMd1_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.ThecompMd = 1;
        }

        private void radioBtn_OtpDis0_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.OtpDis = 0;
        }

        private void radioBtn_OtpDis1_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.OtpDis = 1;
        }

        private void comboBox_SlpDis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The combo's index is stored directly as the byte value.
            m_sMotorParamCfg.m_sOhterCfg.bySlpDis = (byte)comboBox_SlpDis.SelectedIndex;
        }

        private void comboBox_OtpAdj_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sProtectCfg.byOtpAdj = (byte)comboBox_OtpAdj.SelectedIndex;
        }

        private void comboBox_LtpAdj_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sProtectCfg.byLtpAdj = (byte)comboBox_LtpAdj.SelectedIndex;
        }

        /// <summary>
        /// Losing focus and pressing Return run the same validation.
        /// </summary>
        private void textBox_OcpDa_LostFocus(object sender, RoutedEventArgs e)
        {
            CheckOcpDaInputValid();
        }

        private void textBox_OcpDa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                CheckOcpDaInputValid();
            }
        }

        /// <summary>
        /// Validates the OCP DAC text and stores it. Empty text returns with the config unchanged.
        /// A value outside 0 to 63, or above 29 in FOC mode with LimitMod3 and OcpMod0 checked,
        /// counts as invalid. Non-numbers, negatives and values over 255 make byte.Parse throw, and
        /// the catch also marks them invalid.
        /// </summary>
        private void CheckOcpDaInputValid()
        {
            int bInputInvalid = 0;
            byte byOcpDaValue = 0;

            string strOcpDa = textBox_OcpDa.Text;

            if (strOcpDa.Length == 0)
            {
                return;
            }

            try
            {
                byOcpDaValue = byte.Parse(strOcpDa);

                if (byOcpDaValue > 63)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                    bInputInvalid = 1;
                }

                // This extra limit applies only in FOC sensor mode with LimitMod3 checked. A value
                // such as 70 fails both checks, so two messages appear one after the other.
                if(m_i16SensorMode == (short)enMotoTypeSel.sen_foc && radioBtn_LimitMod3.IsChecked == true)
                {
                    if(radioBtn_OcpMod0.IsChecked == true)
                    {
                        if (byOcpDaValue > 29)
                        {
                            MessageBox.Show("please input decimal integer between 0 and 29,otherwise, it will trigger external LCP PI current limit.");
                            bInputInvalid = 1;
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                bInputInvalid = 1;
            }

            if (bInputInvalid != 0)
            {
                // On invalid input the box falls back to the stored value when m_byIsLoadDefault
                // is 1, and to "0" otherwise.
                if (m_byIsLoadDefault == 1)
                    textBox_OcpDa.Text = m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa.ToString();
                else
                    textBox_OcpDa.Text = "0";

                // The restored text is parsed again so that the value written below matches what
                // the box now shows.
                byOcpDaValue = byte.Parse(textBox_OcpDa.Text);
            }
            // The field is written on both paths, so after invalid input it gets the fallback
            // value.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa = byOcpDaValue;
            ShowOcpDaVoltage();
        }

        /// <summary>
        /// The OCP threshold in volts. Its transfer is not in the sources; it uses the 6-bit DAC of
        /// the LCP threshold (CalculateLcpDaVolt), which follows the ADC reference buttons.
        /// </summary>
        private void ShowOcpDaVoltage()
        {
            textBlock_OcpDa_Voltage.Text = Convert.ToString(CalculateLcpDaVolt(m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa)) + " V";
        }

        private void textBox_LPNorhCur_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            // The range is 0 to positive infinity, and the field is written only when the check
            // returns 0.
            if (CheckParamTextValid(textBox_LPNorhCur, 0, double.PositiveInfinity, false, m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent.ToString(), out dValue) == 0)
                m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent = (float)dValue;
        }

        private void textBox_LockMinSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            // The value must fit a ushort (0 to 65535), and the field is written only when the
            // check returns 0.
            if (CheckParamTextValid(textBox_LockMinSpeed, 0, ushort.MaxValue, true, m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed.ToString(), out dValue) == 0)
                m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed = (ushort)dValue;
        }

        private void textBox_LockMaxSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            // The same ushort range and write rule apply to the maximum lock speed.
            if (CheckParamTextValid(textBox_LockMaxSpeed, 0, ushort.MaxValue, true, m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed.ToString(), out dValue) == 0)
                m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed = (ushort)dValue;
        }
    }
}
