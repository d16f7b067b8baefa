/*
 * Draws the configured target output curve into gridCLCurve, reads that curve back under the
 * mouse, and checks the curve's minimum, maximum and limit text boxes before writing them into
 * m_sMotorParamCfg. HandleCtrlModeCurveShow builds a five- or six-point table from
 * m_sMotorParamCfg, stores it in m_fTableCurveXList and m_fTableCurveYList, and sets flXMax and
 * flYMax. gridCLCurve_MouseMove then maps the mouse position to input units and asks
 * ConvertToCurveY for the table value there, so the read-out depends on the curve having been
 * drawn first. Each radio-button handler, and each successful min or max text check, writes one
 * config field and then redraws, which keeps the table in step with the config. A failed text
 * check shows a MessageBox and puts a stored or fallback value back into the box.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NPOI.HSSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;


namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Puts a DrawPolyLine with an empty point collection into gridCLCurve, with % and ° as
        /// units, and returns 0.
        /// </summary>
        private int HandleCtrlModeCurveShowNew()
        {
            System.Windows.Media.PointCollection pointCollection = new System.Windows.Media.PointCollection();

            DrawPolyLine plStartCurrent = new DrawPolyLine
            {
                DataSource = pointCollection,

                XUnit = "%",
                YUnit = "°",

                PolyPen = new System.Windows.Media.Pen(Brushes.Yellow, 1),
                DashPen = new System.Windows.Media.Pen(Brushes.LightGray, 1),
                AxisPen = new System.Windows.Media.Pen(Brushes.Yellow, 1),
                TextColor = System.Windows.Media.Brushes.LightBlue,
                Padding = new System.Windows.Thickness(50, 0, 0, 20),
            };

            // Children.Clear removes every child of the grid, not only an earlier curve.
            // HandleCtrlModeCurveShow instead removes only DrawPolyLine children.
            gridCLCurve.Children.Clear();
            gridCLCurve.Children.Add(plStartCurrent);

            return 0;
        }

        /// <summary>
        /// Draws the target curve (output against input level) into gridCLCurve and keeps its
        /// table for ConvertToCurveY. The break points are not in the sources; the plainest shape
        /// is used: 0 up to XON, Min at XON rising to Max at XMax, Max on to full scale. In closed
        /// loop with PWM off enabled a sixth point keeps Min down to the stop level XON0. A
        /// reversed PWM input mirrors the curve. Always returns 0.
        /// </summary>
        private int HandleCtrlModeCurveShow()
        {
            // Without a loaded configuration nothing is redrawn, and the previous table, flXMax
            // and flYMax stay as they were.
            if (m_sMotorParamCfg == null) return 0;

            ParamStructureDef.S_TargetSpdCurve sCurve = m_sMotorParamCfg.m_sTargetSpdCurve;
            // byControlMode selects which Min/Max pair and which Y unit are drawn. Any value other
            // than the voltage, current and power constants is drawn as speed.
            byte byCtrlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;
            float fMin, fMax;
            string strYUnit;
            // Same output per mode as gridCLCurve_MouseMove: 0 duty, 1 current, 3 power, else speed.
            if (byCtrlMode == Voltage_LOOP)
            {
                fMin = sCurve.fMinSpeedVol;
                fMax = sCurve.fMaxSpeedVol;
                strYUnit = "%";
            }
            else if (byCtrlMode == Current_LOOP)
            {
                fMin = sCurve.fMinCurrent;
                fMax = sCurve.fMaxCurrent;
                strYUnit = "A";
            }
            else if (byCtrlMode == Power_LOOP)
            {
                fMin = sCurve.fMinPower;
                fMax = sCurve.fMaxPower;
                strYUnit = "W";
            }
            else
            {
                fMin = sCurve.wMinSpeed;
                fMax = sCurve.wMaxSpeed;
                strYUnit = "RPM";
            }

            // Input scale chosen as in HandleTxtBlkCurveDisplay: speed-control index 0 is volts,
            // 100 % being 4.5 * 10 / 7 V. A slider step is 50/64 = 25/32 %.
            int iSpdCtrlMd;
            // The same sensor and chip tests pick the combo box in gridCLCurve_MouseMove's voltage
            // branch. If one is changed without the other, the read-out scale no longer matches
            // the axis.
            if (m_byChipType == 2 && m_i16SensorMode == (short)enMotoTypeSel.sen_hall)
                iSpdCtrlMd = comboBox_SpdCtrlMD1.SelectedIndex;
            else if ((m_byChipType == 2 || m_byChipType == 0) && m_i16SensorMode == (short)enMotoTypeSel.sen_foc)
                iSpdCtrlMd = comboBox_SpdCtrlMD2.SelectedIndex;
            else
                iSpdCtrlMd = comboBox_SpdCtrlMD.SelectedIndex;
            // With index 0, fScale = 4.5 * 10 / 7 / 100 ≈ 0.0643, so X is in volts. Any other
            // index leaves fScale at 1 and X in percent.
            float fScale = (iSpdCtrlMd == 0) ? 4.5f * 10 / 7 / 100 : 1;
            // Byte settings become X positions. For example, byX_ON = 32 gives 32 * 50 / 64 = 25
            // %, or about 1.61 V on the volt scale. byXON0 is scaled by 25/32, the same factor.
            float fXOn = sCurve.byX_ON * 50f / 64 * fScale;
            float fXOn0 = sCurve.byXON0 * 25f / 32 * fScale;
            float fXMax = sCurve.byX_Max * 50f / 64 * fScale;
            // Full scale is 100 % or about 6.43 V, and the mirrored curve is reflected about this
            // value.
            float fXFull = 100 * fScale;

            float[] afX, afY;
            if ((byCtrlMode == Voltage_LOOP) || (m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis == 1))
            {
                // The arrays are created with a size and an initializer, so MAX_VOL_CNT must be 5
                // and MAX_SPEED_PWM_CNT 6 for this to compile. Equal X pairs make vertical steps:
                // in percent mode with byX_ON = 32 and byX_Max = 96, the points are (0,0), (25,0),
                // (25,Min), (75,Max), (100,Max).
                afX = new float[MAX_VOL_CNT] { 0, fXOn, fXOn, fXMax, fXFull };
                afY = new float[MAX_VOL_CNT] { 0, 0, fMin, fMax, fMax };
            }
            else
            {
                // Here the step up to Min sits at XON0, and Min is held flat up to XON before
                // rising. ConvertToCurveY walks the table left to right, so it expects XON0 ≤ XON
                // ≤ XMax ≤ full scale.
                afX = new float[MAX_SPEED_PWM_CNT] { 0, fXOn0, fXOn0, fXOn, fXMax, fXFull };
                afY = new float[MAX_SPEED_PWM_CNT] { 0, 0, fMin, fMin, fMax, fMax };
            }

            bool bRev = (m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn == 1);
            // Both lists are cleared and refilled in the same order as pointCollection. Index k
            // therefore names the same point in all three, and ConvertToCurveY relies on that
            // pairing.
            m_fTableCurveXList.Clear();
            m_fTableCurveYList.Clear();
            PointCollection pointCollection = new PointCollection();
            for (int i = 0; i < afX.Length; i++)
            {
                // The mirrored curve is walked backwards so that X still rises.
                int j = bRev ? (afX.Length - 1 - i) : i;
                // Mirroring the five points above: i = 0 takes j = 4 and gives (0, Max), followed
                // by (25, Max), (75, Min), (75, 0) and (100, 0).
                float fX = bRev ? (fXFull - afX[j]) : afX[j];
                m_fTableCurveXList.Add(fX);
                m_fTableCurveYList.Add(afY[j]);
                pointCollection.Add(new Point(fX, afY[j]));
            }

            // XUnit follows the same combo index as fScale, so the axis unit matches the scaled X
            // values.
            DrawPolyLine plCurve = new DrawPolyLine
            {
                DataSource = pointCollection,
                XUnit = (iSpdCtrlMd == 0) ? "V" : "%",
                YUnit = strYUnit,
                PolyPen = new Pen(Brushes.Yellow, 1),
                DashPen = new Pen(Brushes.LightGray, 1),
                AxisPen = new Pen(Brushes.Yellow, 1),
                TextColor = Brushes.LightBlue,
                Padding = new Thickness(50, 20, 20, 20),
            };

            // Only the previous curve goes: labelPWM and labelRPM live in the same grid.
            for (int i = gridCLCurve.Children.Count - 1; i >= 0; i--)
            {
                // Walking from the last child down means RemoveAt never shifts a child that has
                // not yet been visited.
                if (gridCLCurve.Children[i] is DrawPolyLine)
                    gridCLCurve.Children.RemoveAt(i);
            }
            // The new curve is added as the last child of the grid.
            gridCLCurve.Children.Add(plCurve);

            // The duty-mode read-out takes its right edge (full-scale X) and top from the plot.
            PointCollection drawPoints = plCurve.GetCurvePoints();
            // GetCurvePoints is read after the curve is in the grid. gridCLCurve_MouseMove
            // compares flXMax with the mouse X and uses flXMax − 50 as the width of the
            // voltage-loop band.
            flXMax = (float)drawPoints[drawPoints.Count - 1].X;
            // flYMax is the top padding, 20 here, and becomes the upper clamp of mouse Y in the
            // voltage-loop read-out.
            flYMax = (float)plCurve.Padding.Top;
            return 0;
        }

        /// <summary>
        /// Turns the mouse position over gridCLCurve into an input value and the curve output at
        /// that input, then writes both to labelPWM and labelRPM. Mouse X counts only inside a band
        /// that starts at the 50-unit left padding; outside it both values read NC. The voltage
        /// loop takes the band's right end from flXMax. The other modes use fixed bands: 50 to 299
        /// on the volt scale and 50 to 433 on the percent scale.
        /// </summary>
        private void gridCLCurve_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            NormalDrawingElement8215ClsLp curve8215 = new NormalDrawingElement8215ClsLp();
            ushort wCurveAxisY = 0;
            byte byCtrlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;
            byte byOutCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;    //to get out curve spdctrl mode, which is different with spd ctrl
            byte byPwmOffDis = m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis;
            uint wMaxSpeedValue = m_sMotorParamCfg.m_sTargetSpdCurve.wMaxSpeed;
            float fMaxCurrentValue = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent;
            float fMaxSpeedVolValue = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxSpeedVol;
            float fMaxPowerValue = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower;
            float flCurveWidthMax = flXMax;
            float flCurveHeightMax = flYMax;

            if ((byCtrlMode == Voltage_LOOP) || (byPwmOffDis == 1))
                wCurveAxisY = MAX_VOL_CNT;
            else
                wCurveAxisY = MAX_SPEED_PWM_CNT;

            // GetPosition returns device-independent units relative to the top-left corner of
            // gridCLCurve.
            Point point = e.GetPosition(gridCLCurve);
            double wMouseX = point.X;
            double dbMouseY = point.Y;
            ushort wPwmOutput = 0;
            ushort wCurveOutput = 0;

            string lblPwmPercent = "";
            string lblYValue = "";
            string lblPwmOut = "";
            string lblCurveOut = "";

            if (byCtrlMode == Voltage_LOOP)
            {
                // In the voltage loop the band follows the width of the drawn curve, because its
                // right end is flXMax.
                if ((wMouseX >= 50) && (wMouseX <= flCurveWidthMax))
                {
                    wMouseX -= 50;
                    // Example: with flXMax = 450 and the mouse at 250, the position scales to 200
                    // / 400 = 0.5. That gives about 3.21 V with index 0 (0.5 * 4.5 * 10 / 7), or
                    // 50 % otherwise.
                    if ((m_i16SensorMode == (short)enMotoTypeSel.sen_hall) && (m_byChipType == 2))
                    {
                        if (comboBox_SpdCtrlMD1.SelectedIndex == 0)
                        {
                            wMouseX /= (flCurveWidthMax - 50);
                            wMouseX = wMouseX * 4.5 * 10 / 7;
                        }
                        else
                        {
                            wMouseX /= (flCurveWidthMax - 50);
                            wMouseX = wMouseX * 100;
                        }
                    }
                    else if (((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 0)) || ((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 2)))
                    {
                        if (comboBox_SpdCtrlMD2.SelectedIndex == 0)
                        {
                            wMouseX /= (flCurveWidthMax - 50);
                            wMouseX = wMouseX * 4.5 * 10 / 7;
                        }
                        else
                        {
                            wMouseX /= (flCurveWidthMax - 50);
                            wMouseX = wMouseX * 100;
                        }
                    }
                    else
                    {
                        if (comboBox_SpdCtrlMD.SelectedIndex == 0)
                        {
                            wMouseX /= (flCurveWidthMax - 50);
                            wMouseX = wMouseX * 4.5 * 10 / 7;
                        }
                        else
                        {
                            wMouseX /= (flCurveWidthMax - 50);
                            wMouseX = wMouseX * 100;
                        }
                    }

                    // The two-place value is both the number shown and the X that ConvertToCurveY
                    // compares with the table.
                    wMouseX = Math.Round(wMouseX, 2);

                    if (dbMouseY < flCurveHeightMax)
                        dbMouseY = flCurveHeightMax;
                    if (dbMouseY > 250)
                        dbMouseY = 250;
                    dbMouseY = (1 - (dbMouseY - 20) / (230)) * fMaxSpeedVolValue;
                    // The value shown is the curve's Y at the rounded mouse X, taken from the
                    // table that HandleCtrlModeCurveShow stored.
                    dbMouseY = Math.Round(ConvertToCurveY(wMouseX, dbMouseY), 2);

                    // ToString uses the current culture, so the decimal separator can be a comma.
                    lblPwmPercent = wMouseX.ToString();
                    lblYValue = dbMouseY.ToString();
                }
                else
                {
                    lblPwmPercent = "NC";
                    lblYValue = "NC";
                }

                // When bySpdCtrlMd equals 3 the input is prefixed CLOCK with no unit. Otherwise
                // the suffix, V or %, follows the same combo box that chose the X scale above.
                if (byOutCtrlMd == 3)
                {
                    lblPwmPercent = "CLOCK: " + lblPwmPercent;
                }
                else
                {
                    if ((m_i16SensorMode == (short)enMotoTypeSel.sen_hall) && (m_byChipType == 2))
                    {
                        if (comboBox_SpdCtrlMD1.SelectedIndex == 0)
                            lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                        else
                            lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                    }
                    else if (((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 0)) || ((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 2)))
                    {
                        if (comboBox_SpdCtrlMD2.SelectedIndex == 0)
                            lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                        else
                            lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                    }
                    else
                    {
                        if (comboBox_SpdCtrlMD.SelectedIndex == 0)
                            lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                        else
                            lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                    }
                }
                // Outside the band this reads "OutDuty: NC %".
                lblCurveOut = "OutDuty: " + lblYValue + " %";
            }
            else if (byCtrlMode == Current_LOOP)
            {
                // The volt scale is chosen when comboBox_SpdCtrlMD is at index 0, whatever the
                // sensor mode. It is also chosen when the hall/chip 2 combo or the FOC/chip 0 or 2
                // combo is at index 0. Every other case uses the percent band.
                if ((comboBox_SpdCtrlMD.SelectedIndex == 0) ||
                    ((m_i16SensorMode == (short)enMotoTypeSel.sen_hall) && (m_byChipType == 2) && (comboBox_SpdCtrlMD1.SelectedIndex == 0)) ||
                    ((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && ((m_byChipType == 0) || (m_byChipType == 2)) && (comboBox_SpdCtrlMD2.SelectedIndex == 0))
                   )
                {
                    // Example: mouse X 174 gives (174 − 50) / 248 = 0.5, and 0.5 * 4.5 * 10 / 7 ≈
                    // 3.21 V.
                    if ((wMouseX >= 50) && (wMouseX <= 299))
                    {
                        wMouseX -= 50;
                        wMouseX /= 248;
                        wMouseX = wMouseX * 4.5 * 10 / 7;
                        wMouseX = Math.Round(wMouseX, 2);

                        if (dbMouseY < 20)
                            dbMouseY = 20;
                        if (dbMouseY > 250)
                            dbMouseY = 250;
                        dbMouseY = (1 - (dbMouseY - 20) / (230)) * fMaxCurrentValue;
                        // The current, power and speed read-outs are rounded to three places, and
                        // the voltage read-out to two.
                        dbMouseY = Math.Round(ConvertToCurveY(wMouseX, dbMouseY), 3);

                        lblPwmPercent = wMouseX.ToString();
                        lblYValue = dbMouseY.ToString();
                        lblCurveOut = "CUR: " + lblYValue;
                    }
                    else
                    {
                        // Outside the band the current read-out shows "CUR: NC".
                        lblPwmPercent = "NC";
                        lblYValue = "NC";

                        if (byCtrlMode == Current_LOOP)
                        {
                            lblCurveOut = "CUR: " + lblYValue;
                        }
                    }

                    // As in the voltage branch, value 3 gives the CLOCK prefix. Here the unit
                    // suffix is picked by the sensor- and chip-specific tests below.
                    if (byOutCtrlMd == 3)
                    {
                        lblPwmPercent = "CLOCK: " + lblPwmPercent;
                    }
                    else
                    {
                        if ((m_i16SensorMode == (short)enMotoTypeSel.sen_hall) && (m_byChipType == 2))
                        {
                            if (comboBox_SpdCtrlMD1.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                        else if (((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 0)) || ((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 2)))
                        {
                            if (comboBox_SpdCtrlMD2.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                        else
                        {
                            if (comboBox_SpdCtrlMD.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                    }
                }
                else
                {
                    // Example: mouse X 241.5 gives 191.5 / 383 * 100 = 50 %.
                    if ((wMouseX >= 50) && (wMouseX <= 433))
                    {
                        wMouseX = ((wMouseX - 50) / 383 * 100);
                        wMouseX = Math.Round(wMouseX, 2);

                        if (dbMouseY < 20)
                            dbMouseY = 20;
                        if (dbMouseY > 250)
                            dbMouseY = 250;
                        dbMouseY = (1 - (dbMouseY - 20) / (230)) * fMaxCurrentValue;
                        dbMouseY = Math.Round(ConvertToCurveY(wMouseX, dbMouseY), 3);

                        lblPwmPercent = wMouseX.ToString();
                        lblYValue = dbMouseY.ToString();
                        lblCurveOut = "CUR: " + lblYValue;
                    }
                    else
                    {
                        lblPwmPercent = "NC";
                        lblYValue = "NC";

                        if (byCtrlMode == Current_LOOP)
                        {
                            lblCurveOut = "CUR: " + lblYValue;
                        }
                    }

                    if (byOutCtrlMd == 3)
                    {
                        lblPwmPercent = "CLOCK: " + lblPwmPercent;
                    }
                    else
                    {
                        if ((m_i16SensorMode == (short)enMotoTypeSel.sen_hall) && (m_byChipType == 2))
                        {
                            if (comboBox_SpdCtrlMD1.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                        else if (((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 0)) || ((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 2)))
                        {
                            if (comboBox_SpdCtrlMD2.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                        else
                        {
                            if (comboBox_SpdCtrlMD.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                    }
                }
            }
            else if (byCtrlMode == Power_LOOP)
            {
                // The power loop repeats the current-loop layout with fMaxPowerValue and a POWER
                // label. Inside the band the value carries a W unit; outside it the label reads
                // "POWER: NC" with no unit.
                if ((comboBox_SpdCtrlMD.SelectedIndex == 0) ||
                    ((m_i16SensorMode == (short)enMotoTypeSel.sen_hall) && (m_byChipType == 2) && (comboBox_SpdCtrlMD1.SelectedIndex == 0)) ||
                    ((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && ((m_byChipType == 0) || (m_byChipType == 2)) && (comboBox_SpdCtrlMD2.SelectedIndex == 0))
                   )
                {
                    if ((wMouseX >= 50) && (wMouseX <= 299))
                    {
                        wMouseX -= 50;
                        wMouseX /= 248;
                        wMouseX = wMouseX * 4.5 * 10 / 7;
                        wMouseX = Math.Round(wMouseX, 2);

                        if (dbMouseY < 20)
                            dbMouseY = 20;
                        if (dbMouseY > 250)
                            dbMouseY = 250;
                        dbMouseY = (1 - (dbMouseY - 20) / (230)) * fMaxPowerValue;
                        dbMouseY = Math.Round(ConvertToCurveY(wMouseX, dbMouseY), 3);

                        lblPwmPercent = wMouseX.ToString();
                        lblYValue = dbMouseY.ToString();
                        lblCurveOut = "POWER: " + lblYValue + " W";
                    }
                    else
                    {
                        lblPwmPercent = "NC";
                        lblYValue = "NC";

                        if (byCtrlMode == Power_LOOP)
                        {
                            lblCurveOut = "POWER: " + lblYValue;
                        }
                    }

                    if (byOutCtrlMd == 3)
                    {
                        lblPwmPercent = "CLOCK: " + lblPwmPercent;
                    }
                    else
                    {
                        if ((m_i16SensorMode == (short)enMotoTypeSel.sen_hall) && (m_byChipType == 2))
                        {
                            if (comboBox_SpdCtrlMD1.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                        else if (((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 0)) || ((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 2)))
                        {
                            if (comboBox_SpdCtrlMD2.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                        else
                        {
                            if (comboBox_SpdCtrlMD.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                    }
                }
                else
                {
                    // This is the same percent band and mapping as in the current loop: 50 to 433
                    // maps to 0 to 100 %.
                    if ((wMouseX >= 50) && (wMouseX <= 433))
                    {
                        wMouseX = ((wMouseX - 50) / 383 * 100);
                        wMouseX = Math.Round(wMouseX, 2);

                        if (dbMouseY < 20)
                            dbMouseY = 20;
                        if (dbMouseY > 250)
                            dbMouseY = 250;
                        dbMouseY = (1 - (dbMouseY - 20) / (230)) * fMaxPowerValue;
                        dbMouseY = Math.Round(ConvertToCurveY(wMouseX, dbMouseY), 3);

                        lblPwmPercent = wMouseX.ToString();
                        lblYValue = dbMouseY.ToString();
                        lblCurveOut = "POWER: " + lblYValue + " W";
                    }
                    else
                    {
                        lblPwmPercent = "NC";
                        lblYValue = "NC";

                        if (byCtrlMode == Power_LOOP)
                        {
                            lblCurveOut = "POWER: " + lblYValue;
                        }
                    }

                    if (byOutCtrlMd == 3)
                    {
                        lblPwmPercent = "CLOCK: " + lblPwmPercent;
                    }
                    else
                    {
                        if ((m_i16SensorMode == (short)enMotoTypeSel.sen_hall) && (m_byChipType == 2))
                        {
                            if (comboBox_SpdCtrlMD1.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                        else if (((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 0)) || ((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 2)))
                        {
                            if (comboBox_SpdCtrlMD2.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                        else
                        {
                            if (comboBox_SpdCtrlMD.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                    }
                }
            }
            else
            {
                // Every control mode not matched above is handled as speed, with wMaxSpeedValue
                // and an RPM label.
                if ((comboBox_SpdCtrlMD.SelectedIndex == 0) ||
                    ((m_i16SensorMode == (short)enMotoTypeSel.sen_hall) && (m_byChipType == 2) && (comboBox_SpdCtrlMD1.SelectedIndex == 0)) ||
                    ((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && ((m_byChipType == 0) || (m_byChipType == 2)) && (comboBox_SpdCtrlMD2.SelectedIndex == 0))
                   )
                {
                    if ((wMouseX >= 50) && (wMouseX <= 299))
                    {
                        wMouseX -= 50;
                        wMouseX /= 248;
                        wMouseX = wMouseX * 4.5 * 10 / 7;
                        wMouseX = Math.Round(wMouseX, 2);

                        if (dbMouseY < 20)
                            dbMouseY = 20;
                        if (dbMouseY > 250)
                            dbMouseY = 250;
                        dbMouseY = (1 - (dbMouseY - 20) / (230)) * wMaxSpeedValue;
                        dbMouseY = Math.Round(ConvertToCurveY(wMouseX, dbMouseY), 3);

                        lblPwmPercent = wMouseX.ToString();
                        lblYValue = dbMouseY.ToString();
                        lblCurveOut = "RPM: " + lblYValue;
                    }
                    else
                    {
                        lblPwmPercent = "NC";
                        lblYValue = "NC";

                        // Only Speed_LOOP writes "RPM: NC" here. For any other unmatched mode
                        // lblCurveOut stays empty, so labelRPM is cleared.
                        if (byCtrlMode == Speed_LOOP)
                        {
                            lblCurveOut = "RPM: " + lblYValue;
                        }
                    }

                    if (byOutCtrlMd == 3)
                    {
                        lblPwmPercent = "CLOCK: " + lblPwmPercent;
                    }
                    else
                    {
                        if ((m_i16SensorMode == (short)enMotoTypeSel.sen_hall) && (m_byChipType == 2))
                        {
                            if (comboBox_SpdCtrlMD1.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                        else if (((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 0)) || ((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 2)))
                        {
                            if (comboBox_SpdCtrlMD2.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                        else
                        {
                            if (comboBox_SpdCtrlMD.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                    }
                }
                else
                {
                    if ((wMouseX >= 50) && (wMouseX <= 433))
                    {
                        // Same percent band as in the current and power branches.
                        wMouseX = (wMouseX - 50) / 383 * 100;
                        wMouseX = Math.Round(wMouseX, 2);

                        if (dbMouseY < 20)
                            dbMouseY = 20;
                        if (dbMouseY > 250)
                            dbMouseY = 250;
                        dbMouseY = (1 - (dbMouseY - 20) / (230)) * wMaxSpeedValue;
                        dbMouseY = Math.Round(ConvertToCurveY(wMouseX, dbMouseY), 3);

                        lblPwmPercent = wMouseX.ToString();
                        lblYValue = dbMouseY.ToString();
                        lblCurveOut = "RPM: " + lblYValue;
                    }
                    else
                    {
                        lblPwmPercent = "NC";
                        lblYValue = "NC";

                        if (byCtrlMode == Speed_LOOP)
                        {
                            lblCurveOut = "RPM: " + lblYValue;
                        }
                    }

                    if (byOutCtrlMd == 3)
                    {
                        lblPwmPercent = "CLOCK: " + lblPwmPercent;
                    }
                    else
                    {
                        if ((m_i16SensorMode == (short)enMotoTypeSel.sen_hall) && (m_byChipType == 2))
                        {
                            if (comboBox_SpdCtrlMD1.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                        else if (((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 0)) || ((m_i16SensorMode == (short)enMotoTypeSel.sen_foc) && (m_byChipType == 2)))
                        {
                            if (comboBox_SpdCtrlMD2.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                        else
                        {
                            if (comboBox_SpdCtrlMD.SelectedIndex == 0)
                                lblPwmPercent = "PWM: " + lblPwmPercent + " V";
                            else
                                lblPwmPercent = "PWM: " + lblPwmPercent + " %";
                        }
                    }
                }
            }
            // Both labels are written on every move, including the NC cases, so no earlier value
            // stays on screen.
            labelPWM.Content = lblPwmPercent;
            labelRPM.Content = lblCurveOut;
        }

        /// <summary>
        /// Finds the table segment that contains wMouseX and returns the curve Y there; the result
        /// depends only on wMouseX and the lists filled by HandleCtrlModeCurveShow. An X equal to a
        /// table point returns that point's Y, and the left end of each segment is checked first.
        /// At a vertical step the lower-index point therefore wins: with (25,0) followed by
        /// (25,Min), X = 25 gives 0. Empty or one-point lists, and an X beyond the last point,
        /// return 0.
        /// </summary>
        double ConvertToCurveY(double wMouseX, double dbMouseY)
        {
            double wMouseY = 0;
            int wIndex = 0;

            // The arrays are taken from both lists, which are expected to hold the same number of
            // points in matching order.
            float[] x = new float[m_fTableCurveXList.Count];
            float[] y = new float[m_fTableCurveYList.Count];

            m_fTableCurveXList.CopyTo(x, 0);
            m_fTableCurveYList.CopyTo(y, 0);

            for (wIndex = 0; wIndex < (x.Length - 1); wIndex++)
            {
                // The cast to float lets a rounded mouse X match a table value exactly, for
                // example 25.00 against the 25 that byX_ON = 32 produces.
                if ((float)wMouseX == x[wIndex])
                {
                    wMouseY = y[wIndex];
                    break;
                }

                if ((float)wMouseX == x[wIndex + 1])
                {
                    wMouseY = y[wIndex + 1];
                    break;
                }

                // Segments that end left of X are skipped, so the first segment whose right end is
                // beyond X is the one used.
                if ((float)wMouseX > x[wIndex + 1])
                {
                    continue;
                }

                // Example: with points (0,0), (25,0), (25,Min), (75,Max) and X = 50, the first two
                // segments end at 25 and are skipped. PointYAtOneLine then gets (25,Min), (75,Max)
                // and 50.
                wMouseY = PointYAtOneLine(new System.Windows.Point(x[wIndex], y[wIndex]), new System.Windows.Point(x[wIndex + 1], y[wIndex + 1]), wMouseX);
                break;
            }

            return wMouseY;
        }

        /// <summary>
        /// Stores byPwmX98En = 0 when Dis is checked and 1 otherwise, then redraws.
        /// radioBtn_PwmX98En_Click writes the same field, so either button keeps it in step.
        /// </summary>
        private void radioBtn_PwmX98Dis_Click(object sender, RoutedEventArgs e)
        {
            if (radioBtn_PwmX98Dis.IsChecked == true)
                m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 0;
            else
                m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 1;

            HandleCtrlModeCurveShow();
        }

        private void radioBtn_PwmX98En_Click(object sender, RoutedEventArgs e)
        {
            if (radioBtn_PwmX98En.IsChecked == true)
                m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 1;
            else
                m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 0;

            HandleCtrlModeCurveShow();
        }

        /// <summary>
        /// Checking Dis stores byPwmOffDis = 0. In any loop other than voltage this selects the
        /// six-point curve with the XON0 step.
        /// </summary>
        private void radioBtn_PwmOffDis_Click(object sender, RoutedEventArgs e)
        {
            if (radioBtn_PwmOffDis.IsChecked == true)
                m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 0;
            else
                m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 1;

            HandleCtrlModeCurveShow();
        }

        /// <summary>
        /// Checking En stores byPwmOffDis = 1, which gives the five-point curve in every control
        /// mode.
        /// </summary>
        private void radioBtn_PwmOffEn_Click(object sender, RoutedEventArgs e)
        {
            if (radioBtn_PwmOffEn.IsChecked == true)
                m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 1;
            else
                m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 0;

            HandleCtrlModeCurveShow();
        }

        /// <summary>
        /// Returns 0 when dCurrent lies in the closed range [dMin, dMax], with both ends valid, and
        /// 1 otherwise. NaN returns 1, because every comparison with NaN is false. Example: with 0
        /// and 65535, 65535 returns 0 and 65536 returns 1.
        /// </summary>
        public int CheckValueValid(double dMin, double dMax, double dCurrent)
        {
            if ((dCurrent >= dMin) && (dCurrent <= dMax))
                return 0;
            else
            {
                String strMsg = "invalid value, please input floating number between " + dMin + " and " + dMax;
                return 1;
            }
        }

        /// <summary>
        /// Integer overload with the same inclusive rule; the ushort is widened to int for the
        /// comparison. A call with double arguments, as from CheckParamTextValid, binds to the
        /// double overload instead.
        /// </summary>
        public int CheckValueValid(int iMin, int iMax, ushort wCurrent)
        {
            if ((wCurrent >= iMin) && (wCurrent <= iMax))
                return 0;
            else
            {
                String strMsg = "invalid value, please input decimal integer between " + iMin + " and " + iMax;
                return 1;
            }
        }

        /// <summary>
        /// Shared check of the parameter text boxes: parses the text as a decimal integer or a
        /// float and checks it against [dMin, dMax] with CheckValueValid (an infinite dMax means
        /// no upper bound). A bad value shows a message, puts strOld back and returns 1; a good one
        /// returns 0 with the number in dValue.
        /// </summary>
        private int CheckParamTextValid(TextBox textBox, double dMin, double dMax, bool blInteger, string strOld, out double dValue)
        {
            // iRet starts at 1, so a parse exception, which is caught and ignored below, still
            // counts as a failure.
            int iRet = 1;
            dValue = 0;
            // LostFocus also fires while the window closes; nothing is checked or stored then.
            if (m_isWindowClosing)
                return 1;
            try
            {
                // uint.Parse rejects a sign or a fraction, float.Parse follows the current culture.
                dValue = blInteger ? (double)uint.Parse(textBox.Text) : float.Parse(textBox.Text);
                // Example for wLimitSpeed: text 70000 parses but exceeds 65535, so iRet becomes 1.
                // Text -1 makes uint.Parse throw, so iRet stays 1.
                iRet = CheckValueValid(dMin, dMax, dValue);
            }
            catch (Exception)
            {
            }
            if (iRet != 0)
            {
                // With dMin = 0 and dMax = 65535 the message ends "between 0 and 65535".
                MessageBox.Show("invalid value, please input " + (blInteger ? "decimal integer" : "float data")
                    + (double.IsPositiveInfinity(dMax) ? " >= " + dMin : " between " + dMin + " and " + dMax));
                // strOld is put back after the message, so the box shows the last stored value. On
                // a return of 1, dValue may still hold the rejected number, and callers only read
                // it after a return of 0.
                textBox.Text = strOld;
            }
            return iRet;
        }
        /// <summary>
        /// Only Return triggers the check; other keys pass through. On success the curve is redrawn
        /// with the new minimum.
        /// </summary>
        private void textBox_MinSpeed_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            int iRet;

            if (e.Key == Key.Return)
            {
                iRet = 0;
                iRet = CheckSpeedMinValidationNew();

                if (iRet == 0)
                    HandleCtrlModeCurveShow();
            }
        }

        /// <summary>
        /// Leaving the box runs the same check. After Return, a later LostFocus checks the text
        /// again and, if it passes, stores and redraws a second time.
        /// </summary>
        private void textBox_MinSpeed_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            int iRet = 0;
            iRet = CheckSpeedMinValidationNew();
            if (iRet == 0)
                HandleCtrlModeCurveShow();
        }

        /// <summary>
        /// Parses textBox_MinSpeed according to the control mode and, if it is accepted, writes it
        /// into the matching minimum of m_sTargetSpdCurve: fMinSpeedVol, fMinCurrent, wMinSpeed, or
        /// fMinPower for any other mode. Returns 0 on success. On failure it shows a message,
        /// restores the box and returns 1.
        /// </summary>
        private int CheckSpeedMinValidationNew()
        {
            byte byClosedLoopMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;

            // The three bases are zeroed before CacluCurrenAndSpeedBase runs. The limits below are
            // then taken from m_fMotorCurrentBase and m_fMotorSpeedBase.
            m_fMotorVoltageBase = 0;
            m_fMotorCurrentBase = 0;
            m_fMotorSpeedBase = 0;

            CacluCurrenAndSpeedBase();

            int iRet = 0;
            float fMaxPercent = m_fMotorCurrentBase / 2;
            // Minimum limits are half the bases, truncated for speed. For example, a speed base of
            // 3001 allows a minimum speed up to 1500, and 1501 is rejected.
            uint wMaxSpeed = (uint)(m_fMotorSpeedBase / 2);
            // The text is read once here, and every branch parses this same string.
            String strTxt = textBox_MinSpeed.Text;

            if (byClosedLoopMode == Voltage_LOOP)
            {
                float fValue = 0;
                // In the voltage loop only the upper limit of 50 is tested, so 50 passes and 50.5
                // fails.
                fMaxPercent = 50.0f;
                try
                {
                    // float.Parse follows the current culture. Text it cannot parse lands in the
                    // catch, which shows the same message.
                    fValue = float.Parse(strTxt);
                    if (fValue > fMaxPercent)
                    {
                        MessageBox.Show("invalid value, please input data between 0 and " + fMaxPercent.ToString());
                        iRet = 1;
                    }
                }
                catch (Exception except)
                {
                    MessageBox.Show("invalid value, please input data between 0 and " + fMaxPercent.ToString());
                    iRet = 1;
                }


                if (iRet != 0)
                {
                    // When m_byIsLoadDefault is 1 the stored value is written back. Otherwise a
                    // fixed fallback is used, which here is 0.
                    if (m_byIsLoadDefault == 1)
                        textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinSpeedVol.ToString();
                    else
                        textBox_MinSpeed.Text = "0";
                }
                else
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMinSpeedVol = fValue;
            }
            else if (byClosedLoopMode == Current_LOOP)
            {
                float fValue = 0;
                try
                {
                    // In the current loop any value float.Parse accepts is stored; fMaxPercent
                    // appears only in the error text.
                    fValue = float.Parse(strTxt);
                }
                catch (Exception except)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0 and " + fMaxPercent.ToString());
                    iRet = 1;
                }

                if (iRet != 0)
                {
                    // FindResource throws if the key is missing, and the cast requires the
                    // resource to be a string.
                    if (m_byIsLoadDefault == 1)
                        textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent.ToString();
                    else
                        textBox_MinSpeed.Text = (String)FindResource("Cfg_RunMinCurrent");
                }
                else
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent = fValue;
            }
            else if (byClosedLoopMode == Speed_LOOP)
            {
                uint wValue = 0;
                try
                {
                    // uint.Parse rejects signs, fractions and empty text, so the accepted range is
                    // 0 to wMaxSpeed.
                    wValue = uint.Parse(strTxt);
                    if (wValue > wMaxSpeed)
                    {
                        MessageBox.Show("invalid value, please input decimal integer between 0 and " + wMaxSpeed.ToString());
                        iRet = 1;
                    }
                }
                catch (Exception except)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and " + wMaxSpeed.ToString());
                    iRet = 1;
                }

                if (iRet != 0)
                {
                    if (m_byIsLoadDefault == 1)
                        textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.wMinSpeed.ToString();
                    else
                        textBox_MinSpeed.Text = (String)FindResource("Cfg_RunMinSpeed");
                }
                else
                    m_sMotorParamCfg.m_sTargetSpdCurve.wMinSpeed = wValue;
            }
            else
            {
                float fValue = 0;
                try
                {
                    fValue = float.Parse(strTxt);
                    fMaxPercent = 100;
                    // For power and any other mode both ends are checked, from 0 to 100.
                    if ((fValue > fMaxPercent) || (fValue < 0))
                    {
                        MessageBox.Show("invalid value, please input float data between 0.0 and " + fMaxPercent.ToString());
                        iRet = 1;
                    }
                }
                catch (Exception except)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0 and " + fMaxPercent.ToString());
                    iRet = 1;
                }

                if (iRet != 0)
                {
                    // The stored power is written back with three decimals.
                    if (m_byIsLoadDefault == 1)
                        textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower.ToString("0.000");
                    else
                        textBox_MinSpeed.Text = (String)FindResource("Cfg_RunMinPower");
                }
                else
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower = fValue;
            }

            // Callers redraw the curve only when this is 0.
            return iRet;
        }

        /// <summary>
        /// Returns 0 and reads nothing.
        /// </summary>
        private int CheckSpeedMinValidation()
        {
            int Ret = 0;
            return Ret;
        }

        /// <summary>
        /// Same Return-only flow as the minimum box, for textBox_MaxSpeed.
        /// </summary>
        private void textBox_MaxSpeed_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            int iRet = 0;
            if (e.Key == Key.Return)
            {
                iRet = 0;
                iRet = CheckSpeedMaxValidationNew();

                if (iRet == 0)
                    HandleCtrlModeCurveShow();
            }
        }

        private void textBox_MaxSpeed_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            int iRet = 0;
            iRet = CheckSpeedMaxValidationNew();

            if (iRet == 0)
                HandleCtrlModeCurveShow();
        }

        /// <summary>
        /// The limit speed accepts a decimal integer from 0 to 65535, and a bad entry reverts to
        /// the stored wLimitSpeed. Unlike the min and max boxes, it does not redraw the curve.
        /// </summary>
        private void textBox_LimitSpeed_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            double dValue;
            // The range check keeps the value within ushort, so the cast cannot change it.
            if (CheckParamTextValid(textBox_LimitSpeed, 0, ushort.MaxValue, true, m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed.ToString(), out dValue) == 0)
                m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed = (ushort)dValue;
        }

        /// <summary>
        /// Counterpart of CheckSpeedMinValidationNew for textBox_MaxSpeed. The limits are the full
        /// bases rather than half, the voltage loop allows up to 100, and the last branch only
        /// requires a value of at least 0.
        /// </summary>
        private int CheckSpeedMaxValidationNew()
        {
            byte byClosedLoopMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;
            m_fMotorVoltageBase = 0;
            m_fMotorCurrentBase = 0;
            m_fMotorSpeedBase = 0;

            CacluCurrenAndSpeedBase();

            int iRet = 0;
            float fMaxPercent = m_fMotorCurrentBase;
            // Example: a speed base of 3000 allows a maximum speed up to 3000, and 3001 is
            // rejected.
            uint wMaxSpeed = (uint)m_fMotorSpeedBase;
            String strTxt = textBox_MaxSpeed.Text;

            if (byClosedLoopMode == Voltage_LOOP)
            {
                float fValue = 0;
                fMaxPercent = 100.0f;
                try
                {
                    fValue = float.Parse(strTxt);
                    if (fValue > fMaxPercent)
                    {
                        MessageBox.Show("invalid value, please input data between 0 and " + fMaxPercent.ToString());
                        iRet = 1;
                    }
                }
                catch (Exception except)
                {
                    MessageBox.Show("invalid value, please input data between 0 and " + fMaxPercent.ToString());
                    iRet = 1;
                }


                if (iRet != 0)
                {
                    if (m_byIsLoadDefault == 1)
                        textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxSpeedVol.ToString();
                    else
                        textBox_MaxSpeed.Text = "0";
                }
                else
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMaxSpeedVol = fValue;
            }
            else if (byClosedLoopMode == Current_LOOP)
            {
                float fValue = 0;
                try
                {
                    // As for the minimum, any parsable float is stored as the maximum current.
                    fValue = float.Parse(strTxt);
                }
                catch (Exception except)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0 and " + fMaxPercent.ToString());
                    iRet = 1;
                }

                if (iRet != 0)
                {
                    // Current and power fallbacks taken from the stored value use three decimals.
                    if (m_byIsLoadDefault == 1)
                        textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent.ToString("0.000");
                    else
                        textBox_MaxSpeed.Text = (String)FindResource("Cfg_RunMaxCurrent");
                }
                else
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent = fValue;
            }
            else if (byClosedLoopMode == Speed_LOOP)
            {
                uint wValue = 0;
                try
                {
                    wValue = uint.Parse(strTxt);
                    if (wValue > wMaxSpeed)
                    {
                        MessageBox.Show("invalid value, please input decimal integer between 0 and " + wMaxSpeed.ToString());
                        iRet = 1;
                    }
                }
                catch (Exception except)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and " + wMaxSpeed.ToString());
                    iRet = 1;
                }

                if (iRet != 0)
                {
                    if (m_byIsLoadDefault == 1)
                        textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.wMaxSpeed.ToString();
                    else
                        textBox_MaxSpeed.Text = (String)FindResource("Cfg_RunMaxSpeed");
                }
                else
                    m_sMotorParamCfg.m_sTargetSpdCurve.wMaxSpeed = wValue;
            }
            else
            {
                float fValue = 0;
                try
                {
                    fValue = float.Parse(strTxt);
                    // Power has no upper bound here; only negative values are refused.
                    if (fValue < 0)
                    {
                        MessageBox.Show("invalid value, please input float data  >= 0.0  ");
                        iRet = 1;
                    }
                }
                catch (Exception except)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0 and " + fMaxPercent.ToString());
                    iRet = 1;
                }

                if (iRet != 0)
                {
                    if (m_byIsLoadDefault == 1)
                        textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower.ToString("0.000");
                    else
                        textBox_MaxSpeed.Text = (String)FindResource("Cfg_RunMaxPower");
                }
                else
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower = fValue;
            }

            return iRet;
        }

        /// <summary>
        /// Returns 0 and reads nothing.
        /// </summary>
        private int CheckSpeedMaxValidation()
        {
            int Ret = 0;
            return Ret;
        }

        /// <summary>
        /// Stores byCurveEnSpd = 0 when Dis is checked and 1 otherwise, then redraws the curve.
        /// </summary>
        private void radioBtn_CurveSpdDis_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (radioBtn_CurveSpdDis.IsChecked == true)
                m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 0;
            else
                m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 1;

            HandleCtrlModeCurveShow();
        }

        private void radioBtn_CurveSpdEn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (radioBtn_CurveSpdEn.IsChecked == true)
                m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 1;
            else
                m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 0;

            HandleCtrlModeCurveShow();
        }

        /// <summary>
        /// Enables or disables the label and both radio buttons in one call.
        /// </summary>
        private void EnableCurveSpdDis(bool bEnable)
        {
            label_CurveEn.IsEnabled = bEnable;
            radioBtn_CurveSpdDis.IsEnabled = bEnable;
            radioBtn_CurveSpdEn.IsEnabled = bEnable;
        }

        /// <summary>
        /// Checks Dis for 0 and En otherwise. Setting IsChecked raises no Click, so the value is
        /// stored and the curve redrawn here, as the Click handlers do.
        /// </summary>
        private void CheckedCurveSpdDis(byte byCurveEnSpd)
        {
            // Any non-zero byte checks En and is stored unchanged, so 2 stays 2 in the config. The
            // Click handlers store only 0 or 1.
            if (byCurveEnSpd == 0)
                radioBtn_CurveSpdDis.IsChecked = true;
            else
                radioBtn_CurveSpdEn.IsChecked = true;

            m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = byCurveEnSpd;
            HandleCtrlModeCurveShow();
        }

        /// <summary>
        /// Storing byPwmRevEn = 1 makes HandleCtrlModeCurveShow mirror the table about full scale;
        /// checking Dis stores 0.
        /// </summary>
        private void radioBtn_PwmRevDis_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (radioBtn_PwmRevDis.IsChecked == true)
                m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 0;
            else
                m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 1;

            HandleCtrlModeCurveShow();
        }

        private void radioBtn_PwmRevEn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (radioBtn_PwmRevEn.IsChecked == true)
                m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 1;
            else
                m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 0;

            HandleCtrlModeCurveShow();
        }
    }
}
