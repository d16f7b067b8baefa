/*
 * Computes and shows speed values from the frequency base, keeps the Hall, fault-stop and
 * reference-voltage choices in the motor config, and erases, writes and verifies the chip's e-fuse
 * through the debugger DLL. Most handlers write m_sMotorParamCfg first and then refresh the text
 * that depends on it. The e-fuse paths share one pattern: check the connection and client ID,
 * clear the status, pause the read thread and stop the motor, run the DLL commands, then rebuild
 * the status bar. The limit-mode radio buttons set the ITrip, trip-source and LcpDa controls so
 * that each mode's combination holds, and slider_LcpDa re-derives which mode box is checked.
 */
using TelviLix;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using NPOI.HSSF.UserModel;
using System;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        //显示反电动势退出的实际值
        private void DisplayReverseBrakeSpeedText()
        {
            // The stored step is scaled to Hz as (step + 1) / 16 of a quarter of the base
            // frequency.
            float f32ReverseBrakeSpeed = m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed;
            float f32FreqBase = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase;
            // For example, byRevBrakeSpeed 7 and wFreqBase 400 give (7 + 1) / 16 * (400 / 4) = 50
            // Hz.
            double f32ReverseBrakeSpeed_Hz = (f32ReverseBrakeSpeed + 1) / 16.0 * (f32FreqBase / 4.0);

            // Step 15 is shown as "Brake" instead of a frequency, so the Hz value computed above
            // is not used for it.
            if (f32ReverseBrakeSpeed == 15)
            {
                // Chip type 2 in Hall sensor mode has its own text block. Every other case uses
                // the plain one.
                if((0x02 == m_byChipType)&&((short)enMotoTypeSel.sen_hall == m_i16SensorMode))
                {
                      textBlock_ReverseBrakeSpeed1.Text = "Brake";
                }
                else
                {
                    textBlock_ReverseBrakeSpeed.Text = "Brake";
                }
            }
            else
            {
                if((0x02 == m_byChipType)&&((short)enMotoTypeSel.sen_hall == m_i16SensorMode))
                {
                    textBlock_ReverseBrakeSpeed1.Text = (Math.Round(f32ReverseBrakeSpeed_Hz, 2)).ToString() + "Hz";
                }
                else
                {
                    textBlock_ReverseBrakeSpeed.Text = (Math.Round(f32ReverseBrakeSpeed_Hz, 2)).ToString() + "Hz";
                }
            }
        }

        private void slider_StaticSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The speed is worked out again from the base frequency on each move, so the text
            // always matches the current base level.
            byte byWindScale = GetFreqBaseLevel();
            // The slider value is cast to byte, so any fraction of a step is dropped.
            UpdateStatisSpeedTextBlock(byWindScale, (byte)slider_StaticSpeed.Value);
        }

        /// <summary>
        /// The position of wFreqBase among slider_BaseFreq's ticks (the "Cfg_FocFreqBase" list),
        /// or 0 when it is not one of them.
        /// </summary>
        private byte GetFreqBaseLevel()
        {
            int iLevel = 0;
            if (slider_BaseFreq.Ticks != null)
                iLevel = slider_BaseFreq.Ticks.IndexOf(m_sMotorParamCfg.m_sFocParamCfg.wFreqBase);
            // IndexOf returns -1 when wFreqBase is not a tick, and Max turns that into level 0.
            // With ticks {100, 200, 400} and wFreqBase 200, the level is 1.
            return (byte)Math.Max(iLevel, 0);
        }

        /// <summary>
        /// Static speed of slider step byIndex at frequency-base level byWindScale. The sources
        /// hold no table for it; it takes the reverse-brake scale of DisplayReverseBrakeSpeedText,
        /// (step + 1) / 16 of a quarter of that level's base frequency, in Hz.
        /// </summary>
        private double GetStaticSpeed(byte byWindScale, byte byIndex)
        {
            double dFreqBase = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase;
            // A level outside the tick list, or a slider with no ticks, falls back to the stored
            // wFreqBase instead of throwing.
            if (slider_BaseFreq.Ticks != null && byWindScale < slider_BaseFreq.Ticks.Count)
                dFreqBase = slider_BaseFreq.Ticks[byWindScale];
            // For example, step 3 at a base of 400 gives (3 + 1) / 16 * (400 / 4) = 25 Hz. Each
            // step adds 6.25 Hz at that base.
            return (byIndex + 1) / 16.0 * (dFreqBase / 4.0);
        }

        private void UpdateStatisSpeedTextBlock(byte byWindScale, byte byIndex)
        {
            ShowStaticSpeed(GetStaticSpeed(byWindScale, byIndex));
        }

        /// <summary>
        /// Stores and shows a static speed, in the "1" text block for chip 2 in sensor mode 1 and
        /// in the plain one otherwise, as DisplayReverseBrakeSpeedText chooses.
        /// </summary>
        private void ShowStaticSpeed(double dStaticSpeed)
        {
            // The unrounded speed is stored. Only the text is rounded to two decimals.
            m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed = dStaticSpeed;
            string strSpeed = (Math.Round(dStaticSpeed, 2)).ToString() + "Hz";
            if ((0x02 == m_byChipType) && ((short)enMotoTypeSel.sen_hall == m_i16SensorMode))
                textBlock_StaticSpeed1.Text = strSpeed;
            else
                textBlock_StaticSpeed.Text = strSpeed;
        }

        /// <summary>
        /// The inverse of UpdateStatisSpeedTextBlock: moves the static speed slider to the step
        /// whose speed is nearest dStaticSpeed. The speed given stays the stored one, so a load or
        /// a new frequency base does not round it; only moving the slider does.
        /// </summary>
        private void UpdateStatisSpeedSliderValue(byte byWindScale, double dStaticSpeed)
        {
            // The slider is chosen by the same chip-type and sensor-mode test that picks the text
            // block in ShowStaticSpeed.
            Slider slider = ((0x02 == m_byChipType) && ((short)enMotoTypeSel.sen_hall == m_i16SensorMode)) ? slider_StaticSpeed1 : slider_StaticSpeed;
            byte byIndex = 0;
            // Step 0 is the first best match, and a later step replaces it only when strictly
            // nearer, so a tie keeps the lower step. At base 400, 20 Hz lies 1.25 from step 2
            // (18.75) and 5 from step 3 (25), so step 2 wins.
            for (byte i = 1; i <= slider.Maximum; i++)
            {
                if (Math.Abs(GetStaticSpeed(byWindScale, i) - dStaticSpeed) < Math.Abs(GetStaticSpeed(byWindScale, byIndex) - dStaticSpeed))
                    byIndex = i;
            }
            // Moving slider_StaticSpeed stores that step's rounded speed through its ValueChanged
            // handler. The ShowStaticSpeed call after it must come second so that it writes the
            // given speed back over the rounded one.
            slider.Value = byIndex;
            ShowStaticSpeed(dStaticSpeed);
        }

        private void radioBtn_HallCorMdDis_Checked(object sender, RoutedEventArgs e)
        {
            // Correction mode 0 is stored before the display refresh, in case the shown value
            // depends on it.
            m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd = 0;
            // The shown value is refreshed only while the box is disabled, so a value the user is
            // editing is not overwritten.
            if (textBox_LockMinSpeed.IsEnabled == false)
                ShowLockMinSpeedValue();
        }

        private void radioBtn_HallCorMdEn_Checked(object sender, RoutedEventArgs e)
        {
            // Same as the disable handler, but stores correction mode 1.
            m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd = 1;
            if (textBox_LockMinSpeed.IsEnabled == false)
                ShowLockMinSpeedValue();
        }

        /// <summary>
        /// Shows the lock minimum speed. The sources give no formula tying it to the Hall mode or
        /// the correction mode, so the stored value is shown as it is.
        /// </summary>
        private void ShowLockMinSpeedValue()
        {
            textBox_LockMinSpeed.Text = m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed.ToString();
        }

        private void slider_HallLockSel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider value is truncated to byte. The text shows the stored byte rather than
            // the raw slider value.
            m_sMotorParamCfg.m_sHallParamCfg.byHallLockSel = (byte)slider_HallLockSel.Value;
            textBlock_HallLockSel.Text = m_sMotorParamCfg.m_sHallParamCfg.byHallLockSel.ToString();
        }

        private void slider_HallSwiMd_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd = (byte)slider_HallSwiMd.Value;
            textBlock_HallSwiMd.Text = m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd.ToString();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // A checked box sets the fault-stop flag and an unchecked box clears it. Other code
            // reads the flag.
            m_bIsFaultStop = true;
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            m_bIsFaultStop = false;
        }

        private void checkBox_EnNewOnOffTest_Click(object sender, RoutedEventArgs e)
        {
            // Nothing to store: btn_OnOffTest_Click and ScanI2CAddrDevID read IsChecked themselves.
        }

        private void checkBox_DirSwitch_Checked(object sender, RoutedEventArgs e)
        {
            // Nothing to store: InitParamBeforeDebug reads checkBox_DirSwitch.IsChecked itself.
        }

        private void HandleAbnDisDisplay()
        {
            // When any Hall's reverse option is enabled, AbnDis is forced on and locked. When none
            // is, it is unlocked and left as it was.
            if (radioBtn_Hall0RevEn.IsChecked == true || radioBtn_Hall1RevEn.IsChecked == true || radioBtn_Hall2RevEn.IsChecked == true)
            {
                CheckedAbnDis(1);
                EnableAbnDis(false);
            }
            else
            {
                EnableAbnDis(true);
            }
        }

        private void CheckedAbnDis(byte byAbnDis)
        {
            // Nothing to check or store: the window has no AbnDis control and the config no AbnDis field.
        }

        private void EnableAbnDis(bool bEnable)
        {
            // Nothing to lock: the window has no AbnDis control.
        }

        private void radioBtn_Hall0RevDis_Checked(object sender, RoutedEventArgs e)
        {
            HandleAbnDisDisplay();
        }

        private void radioBtn_Hall0RevEn_Checked(object sender, RoutedEventArgs e)
        {
            HandleAbnDisDisplay();
        }

        private void radioBtn_Hall1RevDis_Checked(object sender, RoutedEventArgs e)
        {
            HandleAbnDisDisplay();
        }

        private void radioBtn_Hall1RevEn_Checked(object sender, RoutedEventArgs e)
        {
            HandleAbnDisDisplay();
        }

        private void radioBtn_Hall2RevDis_Checked(object sender, RoutedEventArgs e)
        {
            HandleAbnDisDisplay();
        }

        private void radioBtn_Hall2RevEn_Checked(object sender, RoutedEventArgs e)
        {
            HandleAbnDisDisplay();
        }

        private void radioBtn_45V_Checked(object sender, RoutedEventArgs e)
        {
            // The selection codes do not follow voltage order: 45 V is 0, 50 V is 1, 30 V is 2 and
            // 40 V is 3.
            m_sMotorParamCfg.m_sExtendCfg.byVRefSel = 0;
            // The display and check calls take no argument, so the new selection must be stored
            // before they run.
            ShowOvpThrText();
            ShowUvpThrText();
            //recompute
            CheckOcpDaInputValid();
        }

        private void radioBtn_50V_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sExtendCfg.byVRefSel = 1;
            ShowOvpThrText();
            ShowUvpThrText();
            //recompute
            CheckOcpDaInputValid();
        }

        private void radioBtn_30V_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sExtendCfg.byVRefSel = 2;
            ShowOvpThrText();
            ShowUvpThrText();
            //recompute
            CheckOcpDaInputValid();
        }

        private void radioBtn_40V_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sExtendCfg.byVRefSel = 3;
            ShowOvpThrText();
            ShowUvpThrText();
            //recompute
            CheckOcpDaInputValid();
        }

        private void checkBox_AutoExitMsgBox_Checked(object sender, RoutedEventArgs e)
        {
            m_isExitMsgBoxAuto = true;
        }

        private void checkBox_AutoExitMsgBox_Unchecked(object sender, RoutedEventArgs e)
        {
            m_isExitMsgBoxAuto = false;
        }

        private void treeView1_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        { }

        private void slider_SpdCtrl_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        { } 

        private void textBox_SpdCtrl_LostFocus(object sender, RoutedEventArgs e)
        {
            // CheckParamTextValid returns 0 when the text is valid, and only then is dValue
            // written to the config. It also receives the stored value as text.
            double dValue;
            // The range is the one HandleParamDisplay gives slider_SpdCtrl ("Cfg_UserCfgSpdCtrl").
            if (CheckParamTextValid(textBox_SpdCtrl, slider_SpdCtrl.Minimum, slider_SpdCtrl.Maximum, true, m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl.ToString(), out dValue) == 0)
                m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = (byte)dValue;
        }

        private void btn_Erase_Click(object sender, RoutedEventArgs e)
        {
            //jump out if no device is connected
            if (btn_ReadID.IsEnabled == false)
            {
                System.Windows.MessageBox.Show("Please connect device.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            //check ClientID
            if (!VerifyClientID())
            {
                return;
            }

            // The old LED, CRC and status are cleared first so that no earlier result stays on
            // screen while the erase runs.
            ClearWriteEfuseStatus();

            // The start time is kept in a field and read back for the elapsed time in the status
            // bar.
            dtBeginTime = DateTime.Now;

            //erase flash
            int iResult = ChipErase();

            //The erase operation does not follow the recommended operation process,
            //so in this case, there is no opportunity to start the electric machine.

            if (0 == iResult)
            {
                // A result of 0 gives a green LED and a full progress bar. Any other code gives
                // red and half progress.
                ellipse_Verify.Fill = new SolidColorBrush(Color.FromRgb(0, 255, 0));  // green
                StatusBarInfo status = new StatusBarInfo()
                {
                    DeviceStatus = "Erase",
                    Time = DateTime.Now.Subtract(dtBeginTime).ToString(),
                    StatusLight = Brushes.Green,
                    MotorStatus = "Success",
                    Progress = 100
                };
                UpdateStatusBar(status);
            }
            else
            {
                ellipse_Verify.Fill = Brushes.Red;  // red
                StatusBarInfo status = new StatusBarInfo()
                {
                    DeviceStatus = "Erase",
                    Time = DateTime.Now.Subtract(dtBeginTime).ToString(),
                    StatusLight = Brushes.Red,
                    MotorStatus = "Fail",
                    Progress = 50
                };
                UpdateStatusBar(status);
            }
        }

        /*
     * function : to implement ft8215 Full_Chip_Erase
     * input : void
     * return : 0-OK  !0-fail
     */
        private int ChipErase()
        {
            int iResult = 0;
            bool bResult = false;
            byte u8OriByte;
            byte u8OptType = 0x02;
            byte intflg;
            UInt16 u16Val = 0x006E;

            DllDebuggerAPI.S_PreReg sPreReg = new DllDebuggerAPI.S_PreReg();

            // The read thread is paused before any DLL traffic. ChipErase itself never resumes it.
            SurspendReadThread();

            //stop motor
            iResult = StopMotorFlow();
            // If the motor does not stop, nothing is sent to the chip and the result is 1.
            if (iResult != 0)
            {
                return 1;
            }

            // The address and value arrays are sized to the DLL's maximum register count, although
            // only index 0 is used here.
            sPreReg.adwRegAdd = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            sPreReg.adwRegVal = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            //read int_flag
            u8OptType = 0x02;
            intflg = 0x01;
            // Every pass-through below is preceded by an op-type call. The shown calls use 0 to
            // read and 1 to write.
            bResult = DllDebuggerAPI.DLL_GPLB32SetOptType(intflg,u8OptType);
            sPreReg.byRegisterNum = 1; //opt read 1 byte
            sPreReg.adwRegAdd[0] = 0x00F4;
            sPreReg.adwRegVal[0] = 0x00; //opt read, not used here
            // The byte read from address 0x00F4 comes back in adwRegVal[0].
            iResult = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sPreReg);
            u8OriByte = (byte)sPreReg.adwRegVal[0];

            // Only when bit 0x20 is set is the same byte written back to the same address.
            // Otherwise no write takes place.
            if ((u8OriByte & 0x20) == 0x20)
            {
                //clear exe_err_int
                u8OptType = 0x02;
                intflg = 0x01;
                bResult = DllDebuggerAPI.DLL_GPLB32SetOptType(intflg, u8OptType);
                sPreReg.byRegisterNum = 1; //write 1 byte
                sPreReg.adwRegAdd[0] = 0x00F4;
                sPreReg.adwRegVal[0] = u8OriByte;
                iResult = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreReg);
            }

            //write efuse address
            intflg = 0x28;
            // byRegisterNum is still 1 from the read above, so a single value goes to address 0.
            u8OptType = 0x05;  //wr  1w0r
            bResult = DllDebuggerAPI.DLL_GPLB32SetOptType(intflg, u8OptType);
            sPreReg.adwRegAdd[0] = 0x00000000;
            sPreReg.adwRegVal[0] = u16Val;
            iResult = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreReg);
            
            // Only the result of this last write decides success. The result of the optional
            // write-back is overwritten before it is checked.
            if (iResult != 0)
            {
                System.Windows.MessageBox.Show("chip erase flash Fail...");
                return 2;
            }
            
            return iResult;
        }

        private void btn_WriteEfuse_Click(object sender, RoutedEventArgs e)
        {
            // A negative result means nothing was sent, so the counters stay as they are.
            int iResult = EfuseWriteOrVerify(1);
            // Only a write that was started is counted.
            if (iResult < 0)
            {
                return;
            }
            int iCnt = 0;
            // TryParse leaves 0 on empty or non-numeric text, so such a count starts again at 1.
            int.TryParse(textBox_TotalCnt.Text, out iCnt);
            textBox_TotalCnt.Text = (iCnt + 1).ToString();
            // A result of 0 counts as passed. Every positive code, including 3 for a read-back
            // mismatch, counts as failed.
            TextBox textBoxCnt = (0 == iResult) ? textBox_PassedCnt : textBox_FailedCnt;
            int.TryParse(textBoxCnt.Text, out iCnt);
            textBoxCnt.Text = (iCnt + 1).ToString();
        }

        private void btn_Verify_Click(object sender, RoutedEventArgs e)
        {
            int iResult = EfuseWriteOrVerify(0);
            // A verify that never started leaves the label empty, because ClearWriteEfuseStatus is
            // not reached then.
            if (iResult >= 0)
            {
                label_VerifyStatus.Content = (0 == iResult) ? "Pass" : "Fail";
            }
        }

        /*
     * function : write the generated or opened image to the chip's e-fuse (cmd 1), or read it back
     *            into m_byREfuseArr and compare it with the image (cmd 0)
     * return : 0-OK  !0-fail (3-read back differs)  -1-not started
     */
        private int EfuseWriteOrVerify(byte byCmd)
        {
            //jump out if no device is connected
            if (btn_ReadID.IsEnabled == false)
            {
                System.Windows.MessageBox.Show("Please connect device.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                return -1;
            }
            // A source mode of 0 means no image has been generated or opened, so there is nothing
            // to write or compare.
            if (m_byWriteBufSrcMode == 0)
            {
                System.Windows.MessageBox.Show("Please generate or open a bin file first.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                return -1;
            }

            //check ClientID
            if (!VerifyClientID())
            {
                return -1;
            }

            // Clearing happens only after every guard has passed, so a refused request leaves the
            // last result on screen.
            ClearWriteEfuseStatus();
            dtBeginTime = DateTime.Now;

            // The read thread is paused before the motor is stopped. RestoreReadThread below runs
            // whether or not the stop succeeded.
            SurspendReadThread();
            int iResult = StopMotorFlow();
            if (iResult == 0)
            {
                // Bits 128..875 (the 748 MTP bits) go 8 per byte, LSB first, to e-fuse addresses
                // 16..109, the bit index / 8.
                sPreRReg.byRegisterNum = 94;
                // The packed bytes are built for both write and verify. A verify needs them as the
                // expected values.
                for (int i = 0; i < sPreRReg.byRegisterNum; i++)
                {
                    sPreRReg.adwRegAdd[i] = (UInt32)(16 + i);
                    sPreRReg.adwRegVal[i] = 0;
                    for (int k = 0; k < 8; k++)
                    {
                        // Byte i takes bits 8 * (16 + i) to 8 * (16 + i) + 7, with bit k at
                        // position k. Byte 0 packs bits 128 to 135 for address 16, and byte 93
                        // packs bits 872 to 879 for address 109.
                        sPreRReg.adwRegVal[i] |= (UInt32)(m_byWEfuseBitArr[8 * (16 + i) + k] << k);
                    }
                }
                // A read-back goes to its own value array, so sPreRReg keeps the image bytes.
                DllDebuggerAPI.S_PreReg sReg = sPreRReg;
                if (byCmd == 0)
                {
                    sReg.adwRegVal = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
                }
                // The e-fuse is reached under the erase command's op type (ChipErase).
                DllDebuggerAPI.DLL_GPLB32SetOptType(0x28, 0x05);
                // byCmd is passed straight through as the DLL command, 1 to write and 0 to read,
                // which matches the read and write codes ChipErase uses.
                iResult = DllDebuggerAPI.DLL_FT8215CmdPassThrough(byCmd, ref sReg);
                if (byCmd == 1 && checkBox_SimulateComm.IsChecked == true)
                {
                    LogWriteEfuseToTxt();
                }
                if (byCmd == 0 && iResult == 0)
                {
                    byte[] byRBitArr = new byte[1024];
                    // The loop goes on after a mismatch, so m_byREfuseArr and the bit array hold
                    // the full read-back even when the verify fails.
                    for (int i = 0; i < sReg.byRegisterNum; i++)
                    {
                        m_byREfuseArr[i] = (byte)sReg.adwRegVal[i];
                        if (m_byREfuseArr[i] != sPreRReg.adwRegVal[i])
                        {
                            // Any differing byte turns a successful read into result 3. A failing
                            // read keeps the DLL's own code.
                            iResult = 3;
                        }
                        for (int k = 0; k < 8; k++)
                        {
                            // The read-back bytes are unpacked into the bit positions they were
                            // packed from, and bits below 128 stay zero.
                            byRBitArr[8 * (16 + i) + k] = (byte)((m_byREfuseArr[i] >> k) & 0x1);
                        }
                    }
                    // The CRC of the read-back is passed 128 and 748 (726 + 6 + 16) along with
                    // CRC_SEED. It is shown as four hex digits, and only after a successful read.
                    label_TargetCrc.Content = string.Format("0x{0:X4}", crc16(byRBitArr, 128, 726 + 6 + 16, CRC_SEED));
                    if (checkBox_SimulateComm.IsChecked == true)
                    {
                        LogReadEfueToTxt();
                    }
                }
            }
            // The read thread is resumed on both the success and the failure path, before the
            // status is shown.
            RestoreReadThread();

            bool bPass = (iResult == 0);
            // The same green/red, 100/50 scheme as the erase status is used, labelled Write or
            // Verify by the command.
            ellipse_Verify.Fill = bPass ? new SolidColorBrush(Color.FromRgb(0, 255, 0)) : Brushes.Red;
            StatusBarInfo status = new StatusBarInfo()
            {
                DeviceStatus = (byCmd == 1) ? "Write" : "Verify",
                Time = DateTime.Now.Subtract(dtBeginTime).ToString(),
                StatusLight = bPass ? Brushes.Green : Brushes.Red,
                MotorStatus = bPass ? "Success" : "Fail",
                Progress = bPass ? 100 : 50
            };
            UpdateStatusBar(status);
            return iResult;
        }

        /// <summary>
        /// Grey LED and empty target CRC and status: no write or verify result is shown.
        /// </summary>
        private void ClearWriteEfuseStatus()
        {
            // Grey is the neutral LED state, distinct from the green and red that the erase, write
            // and verify results set.
            ellipse_Verify.Fill = Brushes.LightGray;
            label_TargetCrc.Content = string.Empty;
            label_VerifyStatus.Content = string.Empty;
        }

        /// <summary>
        /// Holds the values UpdateStatusBar shows: the operation name, elapsed time text, LED
        /// brush, result text and a progress percentage from 0 to 100.
        /// </summary>
        private class StatusBarInfo
        {
            public string DeviceStatus;
            public string Time;
            public Brush StatusLight;
            public string MotorStatus;
            public double Progress;
        }

        private void UpdateStatusBar(StatusBarInfo info)
        {
            // The bar is rebuilt from scratch on every call, so it only ever shows the latest
            // operation.
            statusBar1.Items.Clear();
           
            TextBlock text1 = new TextBlock();
            text1.Text = "Device: " + info.DeviceStatus;
            statusBar1.Items.Add(text1);
          
            TextBlock text2 = new TextBlock();
            text2.Text = "Elaps Time: " + info.Time;
            text2.Margin = new Thickness(20, 0, 0, 0);
            statusBar1.Items.Add(text2);

            Ellipse ellip = new Ellipse();
            ellip.Width = 12;
            ellip.Height = 12;
            ellip.Fill = info.StatusLight;
            ellip.Margin = new Thickness(20, 0, 0, 0);
            statusBar1.Items.Add(ellip);

            TextBlock text3 = new TextBlock();
            text3.Text = info.MotorStatus;
            statusBar1.Items.Add(text3);
            
            Duration duration = new Duration(TimeSpan.FromSeconds(1));
            // The animation has only a target and a duration, so each new progress bar runs from
            // its default 0 to Progress over one second.
            DoubleAnimation doubleanimation = new DoubleAnimation(info.Progress, duration);

            ToolTip progressTip = new ToolTip();
            progressTip.Content = info.DeviceStatus + ": " + info.Progress + "%";
            ProgressBar progressBar = new ProgressBar();
            progressBar.Width = 480;
            progressBar.Height = 20;
            progressBar.ToolTip = progressTip;
            progressBar.Margin = new Thickness(20, 0, 0, 0);
            // The animation drives the value instead of setting it directly. For example, an erase
            // that succeeds shows the tooltip "Erase: 100%".
            progressBar.BeginAnimation(ProgressBar.ValueProperty, doubleanimation);
            statusBar1.Items.Add(progressBar);
            
            statusBar1.Items.Refresh();
        }

        private void slider_LcpDa_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Casting to byte drops any fraction. The stored value, the text box and the voltage
            // label all use the same byte.
            byte LcpDaVal = (byte)slider_LcpDa.Value;

            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLcpDa = LcpDaVal;
            textBox_LcpDa.Text = System.Convert.ToString(LcpDaVal);
            label_LcpDaCalcul.Content = Convert.ToString(CalculateLcpDaVolt(LcpDaVal)) + " V";

            // The mode boxes are re-derived only in FOC and BLDC sensor modes. In every other mode
            // they are left unchanged.
            if (m_i16SensorMode == (short)enMotoTypeSel.sen_foc)
            {
                // In FOC, mode 3 holds only outside control mode 3, with IripRe1, a non-zero trip,
                // source 0 and LcpDa at 63. Checking a box here also runs that box's own Checked
                // handler.
                if (comboBox_ContrlMode.SelectedIndex != 3 && radioBtn_IripRe1.IsChecked == true &&
                      slider_LimitITrip.Value != 0 && radioBtn_ItripSrc0.IsChecked == true && slider_LcpDa.Value == 63)
                    radioBtn_LimitMod3.IsChecked = true;
                else
                    radioBtn_LimitMod3.IsChecked = false;

                // Mode 4 needs control mode 3, at least one non-zero speed-control mode, IripRe1,
                // a non-zero trip, source 0 and LcpDa at 0.
                if (comboBox_ContrlMode.SelectedIndex == 3 && (comboBox_SpdCtrlMD2.SelectedIndex != 0 ||
                          comboBox_SpdCtrlMD.SelectedIndex != 0) && radioBtn_IripRe1.IsChecked == true &&
                        slider_LimitITrip.Value != 0 && radioBtn_ItripSrc0.IsChecked == true && slider_LcpDa.Value == 0)
                    radioBtn_LimitMod4.IsChecked = true;
                else
                    radioBtn_LimitMod4.IsChecked = false;
            }
            else if (m_i16SensorMode == (short)enMotoTypeSel.sen_bldc)
            {
                // In BLDC, mode 3 needs trip source 1 and LcpDa at 0, unlike FOC's source 0 and
                // 63. The mode 4 test below matches FOC's.
                if (comboBox_ContrlMode.SelectedIndex != 3 && radioBtn_IripRe1.IsChecked == true &&
                      slider_LimitITrip.Value != 0 && radioBtn_ItripSrc1.IsChecked == true && slider_LcpDa.Value == 0)
                    radioBtn_LimitMod3.IsChecked = true;
                else
                    radioBtn_LimitMod3.IsChecked = false;

                if (comboBox_ContrlMode.SelectedIndex == 3 && (comboBox_SpdCtrlMD.SelectedIndex != 0 ||
                          comboBox_SpdCtrlMD2.SelectedIndex != 0) && radioBtn_IripRe1.IsChecked == true &&
                        slider_LimitITrip.Value != 0 && radioBtn_ItripSrc0.IsChecked == true && slider_LcpDa.Value == 0)
                    radioBtn_LimitMod4.IsChecked = true;
                else
                    radioBtn_LimitMod4.IsChecked = false;
            }
        }
        private void radioBtn_LimitMod1_Checked(object sender, RoutedEventArgs e)
        {
            // The mode is stored first, before the controls below are changed to fit it.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode = 1;

            //reset itrip, item4
            if (radioBtn_HallSvMdEn.IsChecked == false)
            {
                // Mode 1 needs the Hall SV mode enabled, so it is switched on rather than refused.
                radioBtn_HallSvMdEn.IsChecked = true;
            }
            if (radioBtn_HallSvMdEn.IsChecked == true)
            {
                //arrow-slider_LimitITrip
                radioBtn_IripRe0.IsChecked = true;
                // Mode 1 means IripRe0, a trip of 0 that cannot be edited, and trip source 1. Each
                // choice is written to the config as well as to its control.
                m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 0;
                slider_LimitITrip.Value = 0;
                slider_LimitITrip.IsEnabled = false;
                textBox_LimitITrip.IsEnabled = false;
                label_LimitITripCalcul.IsEnabled = false;
                radioBtn_ItripSrc1.IsChecked = true;
                m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;

                // Re-checking the box raises no second Checked event when it is already checked.
                radioBtn_LimitMod1.IsChecked = true;
            }
            else
            {
                System.Windows.MessageBox.Show("hall__sv__md:SVPWM?", "Error", MessageBoxButton.OK, MessageBoxImage.Error,
                    MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                radioBtn_LimitMod1.IsChecked = false;

                //arrow-slider_LimitITrip
                radioBtn_IripRe1.IsChecked = true;
                m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                radioBtn_ItripSrc1.IsChecked = true;
                m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
                slider_LimitITrip.IsEnabled = true;
                textBox_LimitITrip.IsEnabled = true;
                label_LimitITripCalcul.IsEnabled = true;

                if (radioBtn_HallSvMdDis.IsChecked == true && radioBtn_IripRe1.IsChecked == true &&
                    radioBtn_ItripSrc0.IsChecked == true && slider_LimitITrip.Value != 0 && slider_LcpDa.Value == 63)
                    radioBtn_LimitMod3.IsChecked = true;
                else
                    radioBtn_LimitMod3.IsChecked = false;

                //can't call slider_LimitITrip_ValueChanged(null,null);
                if (radioBtn_HallSvMdEn.IsChecked == true && (comboBox_SpdCtrlMD.SelectedIndex == 0 ||
                                                              comboBox_SpdCtrlMD1.SelectedIndex == 0) &&
                    radioBtn_ItripSrc0.IsChecked == true && slider_LimitITrip.Value == 0 &&
                    radioBtn_IripRe1.IsChecked == true)
                    radioBtn_LimitMod2.IsChecked = true;
                else
                    radioBtn_LimitMod2.IsChecked = false;
            }
        }

        private void radioBtn_LimitMod2_Checked(object sender, RoutedEventArgs e)
        {
            // Mode 2 needs the Hall SV mode enabled and both speed-control modes at index 0.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode = 2;

            if (radioBtn_HallSvMdEn.IsChecked == false || comboBox_SpdCtrlMD1.SelectedIndex != 0 || comboBox_SpdCtrlMD.SelectedIndex != 0)
            {
                // All three controls are reset together whenever any one of them is wrong.
                radioBtn_HallSvMdEn.IsChecked = true;
                comboBox_SpdCtrlMD1.SelectedIndex = 0;
                comboBox_SpdCtrlMD.SelectedIndex = 0;
            }
            if (radioBtn_HallSvMdEn.IsChecked == true && (comboBox_SpdCtrlMD1.SelectedIndex == 0 || comboBox_SpdCtrlMD.SelectedIndex == 0))
            {
                // Mode 2 differs from mode 1 in using IripRe1 and source 0, with the trip still
                // forced to 0 and locked.
                radioBtn_IripRe1.IsChecked = true;
                m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                radioBtn_ItripSrc0.IsChecked = true;
                m_sMotorParamCfg.m_sRunCfg.byItripSrc = 0;
                slider_LimitITrip.Value = 0;
                slider_LimitITrip.IsEnabled = false;
                textBox_LimitITrip.IsEnabled = false;
                label_LimitITripCalcul.IsEnabled = false;
            
                // As in mode 1, setting the box that is already checked does not run this handler
                // again.
                radioBtn_LimitMod2.IsChecked = true;
            }
            else
            {
                string strWarning1 = "hall__sv__md:SVPWM?\r\n";
                string strWarning2 = "SpdCtrlMode:Analog?\r\n";
                System.Windows.MessageBox.Show(strWarning1 + strWarning2, "Error", MessageBoxButton.OK, MessageBoxImage.Error,
                    MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);

                radioBtn_LimitMod2.IsChecked = false;
                //arrow-slider_LimitITrip
                radioBtn_IripRe1.IsChecked = true;
                m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                radioBtn_ItripSrc1.IsChecked = true;
                m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
                slider_LimitITrip.IsEnabled = true;
                textBox_LimitITrip.IsEnabled = true;
                label_LimitITripCalcul.IsEnabled = true;

                if (radioBtn_HallSvMdDis.IsChecked == true && radioBtn_IripRe1.IsChecked == true &&
                    radioBtn_ItripSrc0.IsChecked == true && slider_LimitITrip.Value != 0 && slider_LcpDa.Value == 63)
                    radioBtn_LimitMod3.IsChecked = true;
                else
                    radioBtn_LimitMod3.IsChecked = false;

                //can't call slider_LimitITrip_ValueChanged(null,null);
                if (radioBtn_HallSvMdEn.IsChecked == true && radioBtn_IripRe0.IsChecked == true &&
                    slider_LimitITrip.Value == 0 && radioBtn_ItripSrc1.IsChecked == true)
                    radioBtn_LimitMod1.IsChecked = true;
                else
                    radioBtn_LimitMod1.IsChecked = false;
            }
        }

        private void radioBtn_LimitMod3_Checked(object sender, RoutedEventArgs e)
        {
            // Mode 3 is set up differently in FOC than in the other sensor modes, as the branch
            // below shows.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode = 3;

            if (m_i16SensorMode == (short)enMotoTypeSel.sen_foc)
            {
                // FOC mode 3 needs a non-zero trip outside control mode 3. A zero trip or control
                // mode 3 is replaced by trip 1 and control mode 1.
                if (slider_LimitITrip.Value == 0 || comboBox_ContrlMode.SelectedIndex == 3)
                {
                    slider_LimitITrip.Value = 1;
                    comboBox_ContrlMode.SelectedIndex = 1;
                }

                // Both values are read back from the controls, so any handlers run by the changes
                // above are reflected in this test.
                if (slider_LimitITrip.Value != 0 && comboBox_ContrlMode.SelectedIndex != 3)
                {
                    radioBtn_IripRe1.IsChecked = true;
                    m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                    radioBtn_ItripSrc0.IsChecked = true;
                    m_sMotorParamCfg.m_sRunCfg.byItripSrc = 0;
                    label_LcpDa.IsEnabled = false;
                    // LcpDa is fixed at 63 and locked. Setting the slider runs its ValueChanged
                    // handler, which stores 63 and updates the text and voltage.
                    slider_LcpDa.Value = 63;
                    slider_LcpDa.IsEnabled = false;
                    textBox_LcpDa.IsEnabled = false;
                    label_LcpDaCalcul.IsEnabled = false;

                    // The handler ends by marking the event handled, so it does not travel further
                    // up the tree.
                    radioBtn_LimitMod3.IsChecked = true;
                }
                else
                {
                    string strWarning1 = "ControlMode:Not PowerLoop!\r\n";
                    string strWarning2 = "Slider LimitITrip value cannot be 0!\r\n";
                    System.Windows.MessageBox.Show(strWarning1 + strWarning2, "Error", MessageBoxButton.OK,
                        MessageBoxImage.Error, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);

                    //4选1
                    slider_LimitITrip.Value = 1;
                    radioBtn_LimitMod3.IsChecked = false;

                    //arrow-slider_LimitITrip
                    radioBtn_IripRe1.IsChecked = true;
                    m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                    radioBtn_ItripSrc1.IsChecked = true;
                    m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
                    label_LcpDa.IsEnabled = true;
                    slider_LcpDa.IsEnabled = true;
                    textBox_LcpDa.IsEnabled = true;
                    label_LcpDaCalcul.IsEnabled = true;

                    //can't call slider_LimitITrip_ValueChanged(null,null);
                    slider_LimitITrip.Value = 0;
                    if (comboBox_ContrlMode.SelectedIndex == 3 && (comboBox_SpdCtrlMD1.SelectedIndex != 0 ||
                              comboBox_SpdCtrlMD.SelectedIndex != 0 ||
                              comboBox_SpdCtrlMD2.SelectedIndex != 0) && radioBtn_IripRe1.IsChecked == true &&
                            slider_LimitITrip.Value != 0 && radioBtn_ItripSrc0.IsChecked == true && slider_LcpDa.Value == 0)
                        radioBtn_LimitMod4.IsChecked = true;
                    else
                        radioBtn_LimitMod4.IsChecked = false;
                }
            }
            else
            {
                // Outside FOC, mode 3 needs the Hall SV mode disabled and a non-zero trip. Either
                // one that is wrong is forced, the trip to 1.
                if (radioBtn_HallSvMdDis.IsChecked == false || slider_LimitITrip.Value == 0)
                {
                    radioBtn_HallSvMdDis.IsChecked = true;
                    slider_LimitITrip.Value = 1;
                }
                
                // The resulting settings match the FOC branch: IripRe1, source 0, and LcpDa locked
                // at 63.
                if (radioBtn_HallSvMdDis.IsChecked == true && slider_LimitITrip.Value != 0)
                {
                    radioBtn_IripRe1.IsChecked = true;
                    m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                    radioBtn_ItripSrc0.IsChecked = true;
                    m_sMotorParamCfg.m_sRunCfg.byItripSrc = 0;
                    label_LcpDa.IsEnabled = false;
                    // As in FOC, the slider change runs slider_LcpDa_ValueChanged, which
                    // re-derives the mode 3 and mode 4 boxes for the current sensor mode.
                    slider_LcpDa.Value = 63;
                    slider_LcpDa.IsEnabled = false;
                    textBox_LcpDa.IsEnabled = false;
                    label_LcpDaCalcul.IsEnabled = false;

                    radioBtn_LimitMod3.IsChecked = true;
                }
                else
                {
                    string strWarning1 = "hall__sv__md:FOC?\r\n";
                    string strWarning2 = "Slider LimitITrip value cannot be 0!\r\n";
                    System.Windows.MessageBox.Show(strWarning1 + strWarning2, "Error", MessageBoxButton.OK,
                        MessageBoxImage.Error, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);

                    //4选1
                    radioBtn_LimitMod3.IsChecked = false;

                    //arrow-slider_LimitITrip
                    radioBtn_IripRe1.IsChecked = true;
                    m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                    radioBtn_ItripSrc1.IsChecked = true;
                    m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
                    label_LcpDa.IsEnabled = true;
                    slider_LcpDa.IsEnabled = true;
                    textBox_LcpDa.IsEnabled = true;
                    label_LcpDaCalcul.IsEnabled = true;

                    //can't call slider_LimitITrip_ValueChanged(null,null);
                    slider_LimitITrip.Value = 0;
                    if (radioBtn_HallSvMdEn.IsChecked == true && radioBtn_IripRe0.IsChecked == true &&
                        slider_LimitITrip.Value == 0 && radioBtn_ItripSrc1.IsChecked == true)
                        radioBtn_LimitMod1.IsChecked = true;
                    else
                        radioBtn_LimitMod1.IsChecked = false;

                    //can't call slider_LimitITrip_ValueChanged(null,null);
                    if (radioBtn_HallSvMdEn.IsChecked == true && (comboBox_SpdCtrlMD1.SelectedIndex == 0 ||
                                                                  comboBox_SpdCtrlMD.SelectedIndex == 0) &&
                        radioBtn_IripRe1.IsChecked == true && radioBtn_ItripSrc0.IsChecked == true &&
                        slider_LimitITrip.Value == 0)
                        radioBtn_LimitMod2.IsChecked = true;
                    else
                        radioBtn_LimitMod2.IsChecked = false;
                }
            }
            // Marking the Checked event handled keeps it from reaching any handler further up the
            // element tree.
            e.Handled = true;
        }
    }
}
