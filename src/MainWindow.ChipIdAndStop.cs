/*
 * Runs the board's status polling and the chip ID tools through the debugger DLL, and converts
 * motor values to and from the fixed-point form the chip uses. btnStartBw_Click starts the
 * background worker, the timer and two blink storyboards; CompleteWork runs when the worker ends,
 * sets the indicator colour, updates the success and fail counters and rebuilds the status bar.
 * The ID, status and stop methods each call DLL_GPLB32SetOptType before a pass-through command,
 * and most return 0 on success, 2 when that call fails, or the DLL's own code. They share
 * m_byCommunicationStatus (1 means the link failed) and the gate DllDebuggerAPI._sTotalStepCnt,
 * which SurspendReadThread clears and RestoreReadThread sets again. The ID byte read or written is
 * kept in m_byREfuseArr[38], with the chip type in m_byREfuseArr[39].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Net.Sockets;
using System.Threading;
using System.ComponentModel;

using Microsoft.Win32;
using System.Windows.Shapes;

namespace TelviLix
{
    public partial class MainWindow : Window
    {
        //--------------------------------------------------------------------- Public Function-------------------------------------------------------
        /// <summary>
        /// Excute this function after Working BackGround thread completed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">e.Error --------reserved. e.cancelled------------for user stopped evend.</param>
        public void CompleteWork(Object sender, RunWorkerCompletedEventArgs e)
        {

            // dtBeginTime is set by btnStartBw_Click, so the elapsed time covers one
            // start-to-finish run.
            dtEndTime = DateTime.Now;
            TimeSpan tSpan = dtEndTime.Subtract(dtBeginTime);
            string strTime = tSpan.ToString();
            // The first 11 characters of a TimeSpan under a day are hours, minutes, seconds and
            // two fraction digits. For example, "00:01:23.4567891" becomes "00:01:23.45".
            string strEndTime = strTime.Substring(0, 11);
            // There are three outcomes: the worker threw (e.Error), it was cancelled through
            // CancelBackWorker (pause), or it finished with an int result in e.Result.
            if (e.Error != null)
            {
                lblMessage.Content = "ERROR";
                flagEllipse.Fill = Brushes.Red;
                string strErrMsg = string.Format("An error occurred: {0}", e.Error.Message);
                MessageBox.Show(strErrMsg);
            }
            else if (e.Cancelled)
            {
                lblMessage.Content = "PAUSE";
                flagEllipse.Fill = Brushes.Blue;
                // Removing the storyboard needs the same element that was passed to Begin in
                // BeginBlink. Clearing the field lets the next start build a new storyboard. In
                // this branch only flagEllipse stops blinking.
                if (null != myStoryboard)
                {
                    myStoryboard.Remove(flagEllipse);
                    myStoryboard = null;
                }

                // The rebuilt bar keeps the six-item order of ResetStatusBar: label, state, label,
                // elapsed time, LED, message. Only the state text and the time differ.
                statusBar1.Items.Clear();
                TextBlock StatusBarText1 = new TextBlock();
                StatusBarText1.Text = "Device:";
                StatusBarText1.Width = 50;
                statusBar1.Items.Add(StatusBarText1);

                TextBlock StatusBarText2 = new TextBlock();
                StatusBarText2.Text = "Pause...";
                StatusBarText2.Width = 70;
                statusBar1.Items.Add(StatusBarText2);

                TextBlock StatusBarText4 = new TextBlock();
                StatusBarText4.Text = "Elaps Time:";
                StatusBarText4.Width = 80;
                statusBar1.Items.Add(StatusBarText4);

                TextBlock StatusBarText5 = new TextBlock();
                StatusBarText5.Text = strEndTime;
                StatusBarText5.Width = 80;
                statusBar1.Items.Add(StatusBarText5);

                Ellipse SuccessLed = new Ellipse();
                SuccessLed.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                SuccessLed.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                SuccessLed.Width = 12;
                SuccessLed.Height = 12;
                // The LED takes flagEllipse's current brush, so it shows blue for a pause.
                SuccessLed.Fill = flagEllipse.Fill;
                da.AutoReverse = false;
                statusBar1.Items.Add(SuccessLed);

                TextBlock StatusBarText6 = new TextBlock();
                StatusBarText6.Text = lblMessage.Content.ToString();
                statusBar1.Items.Add(StatusBarText6);
            }
            else
            {
                int iSuccCnt = 0;
                int iFailCnt = 0;
                string strMessage = "";

                string strErrMsg = string.Format("Result = {0}", e.Result);
                // A result of 0 counts as success: the indicator turns green and m_i32SuccCnt
                // grows. Any other value turns it red and counts a failure. m_dwOkFailFlag records
                // which case happened, as 0 or 1.
                if ((int)e.Result == 0)
                {
                    da.AutoReverse = false;
                    Color colorGreen = Color.FromRgb(0, 255, 0);
                    SolidColorBrush myBrush = new SolidColorBrush(colorGreen);
                    flagEllipse.Fill = myBrush;
                    // The counters are not reset here, so they add up over every run of the
                    // session.
                    m_i32SuccCnt++;
                    m_dwOkFailFlag = 0;
                }
                else
                {
                    flagEllipse.Fill = Brushes.Red;
                    m_i32FailCnt++;
                    m_dwOkFailFlag = 1;
                }

                // This follows the same layout as the pause branch, with "Stop..." as the state
                // text.
                statusBar1.Items.Clear();
                TextBlock StatusBarText1 = new TextBlock();
                StatusBarText1.Text = "Device:";
                StatusBarText1.Width = 50;
                StatusBarText1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                statusBar1.Items.Add(StatusBarText1);

                TextBlock StatusBarText2 = new TextBlock();
                StatusBarText2.Text = "Stop...";
                StatusBarText2.Width = 70;
                StatusBarText2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                StatusBarText2.VerticalAlignment = VerticalAlignment.Stretch;
                statusBar1.Items.Add(StatusBarText2);

                TextBlock StatusBarText4 = new TextBlock();
                StatusBarText4.Text = "Elaps Time:";
                StatusBarText4.Width = 80;
                statusBar1.Items.Add(StatusBarText4);

                TextBlock StatusBarText5 = new TextBlock();
                StatusBarText5.Text = strEndTime;
                StatusBarText5.Width = 80;
                statusBar1.Items.Add(StatusBarText5);

                Ellipse SuccessLed = new Ellipse();
                SuccessLed.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                SuccessLed.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                SuccessLed.Width = 12;
                SuccessLed.Height = 12;
                SuccessLed.Fill = flagEllipse.Fill;
                da.AutoReverse = false;
                statusBar1.Items.Add(SuccessLed);

                TextBlock StatusBarText6 = new TextBlock();
                if ((int)e.Result == 0) StatusBarText6.Text = lblMessage.Content.ToString();
                else StatusBarText6.Text = " ";
                StatusBarText6.Width = 80;

                StatusBarText6.Text = lblMessage.Content.ToString();
                statusBar1.Items.Add(StatusBarText6);

                // Both blinks end on normal completion. The StatusLed storyboard is removed
                // without a null check, so this branch relies on btnStartBw_Click having created
                // it.
                if (null != myStoryboard)
                {
                    myStoryboard.Remove(flagEllipse);
                    myStoryboard = null;
                }
                myStaustStoryboard.Remove(StatusLed);
                myStaustStoryboard = null;
            }
        }
        /// <summary>
        /// Starts the status polling: the worker reads the chip's status, timer_Tick shows it and
        /// flagEllipse and StatusLed blink. A click while polling runs pauses it instead.
        /// </summary>
        private void btnStartBw_Click(object sender, RoutedEventArgs e)
        {
            // A second click while the worker runs acts as Pause and ends in CompleteWork's
            // cancelled branch.
            if (bw.IsBusy)
            {
                CancelBackWorker();
                return;
            }
            dtBeginTime = DateTime.Now;
            // timer_Tick reads the indicator and message at positions 4 and 5 of this layout,
            // which Erase, Write and Verify replace with their progress bar.
            ResetStatusBar();
            // The storyboards are built anew on each start, since CompleteWork removes and clears
            // them; it also turns off da.AutoReverse.
            da.AutoReverse = true;
            myStoryboard = BeginBlink(flagEllipse, da);
            myStaustStoryboard = BeginBlink(StatusLed, daStatusLed);
            // Nothing else arms the status reads for the first run.
            DllDebuggerAPI._sTotalStepCnt = 1;
            // i32OptVal reaches the worker as its DoWork argument.
            bw.RunWorkerAsync(i32OptVal);
            timer.Start();
        }
        /// <summary>
        /// Begins daBlink on the opacity of element, controllable so that Remove can stop it.
        /// </summary>
        private Storyboard BeginBlink(FrameworkElement element, DoubleAnimation daBlink)
        {
            // The same DoubleAnimation object is reused on every start, so its target property is
            // set again each time before it joins a new storyboard.
            Storyboard.SetTargetProperty(daBlink, new PropertyPath(UIElement.OpacityProperty));
            Storyboard sbBlink = new Storyboard();
            sbBlink.Children.Add(daBlink);
            // Passing true makes the storyboard controllable. Without it, the later
            // Remove(element) calls would have no effect on the running blink.
            sbBlink.Begin(element, true);
            return sbBlink;
        }
        /// <summary>
        /// Asks the polling worker to stop; CompleteWork reports it. It does not wait, because
        /// CompleteWork runs on this same UI thread.
        /// </summary>
        private void CancelBackWorker()
        {
            // CancelAsync only sets a request flag. The worker must see it and end, after which
            // CompleteWork runs with e.Cancelled set.
            if (bw.IsBusy)
            {
                bw.CancelAsync();
            }
        }
        /// <summary>
        /// Builds a one-register write of the ID byte. It parses textBox_SlvID as hex, so "1A" or
        /// "0x1A" gives 0x1A, and non-hex text or a value above 0xFF throws from Convert.ToByte. It
        /// returns the pass-through result, where 0 means success.
        /// </summary>
        private int WriteChipIDReg()
        {
            Int32 iRet = 0;
            DllDebuggerAPI.S_PreReg sGPLB32RegAll;
            sGPLB32RegAll = new DllDebuggerAPI.S_PreReg();
            sGPLB32RegAll.adwRegAdd = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            sGPLB32RegAll.adwRegVal = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            sGPLB32RegAll.byRegisterNum = 1;

            String  strSlvID = this.textBox_SlvID.Text;
            Byte bySlaveId = Convert.ToByte(strSlvID, 16);
            // The parsed ID is stored in the configuration before the register byte is built, so
            // the saved config matches what is written.
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = bySlaveId;

            Byte byUvloDis = m_sMotorParamCfg.m_eSpecialRegCfg.byUvloDis;
            Byte bySlvId = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;
            // The slave ID goes in bits 1 to 7 and the UVLO disable bit in bit 0. For example, ID
            // 0x1A with byUvloDis 1 gives 0x34 + 1 = 0x35. An ID above 0x7F loses its top bit when
            // cast to Byte. ShowChipIDInfo reverses this with a right shift.
            sGPLB32RegAll.adwRegVal[0] = (Byte)((bySlvId << 1) + (byUvloDis & 0x1));
            sGPLB32RegAll.adwRegAdd[0] = 0x0088;  //Chip ID 0xE008

            // The same slot that btn_ReadID_Click fills, so the cached ID follows the last write.
            m_byREfuseArr[38] = (Byte)sGPLB32RegAll.adwRegVal[0];
            iRet = DllDebuggerAPI.DLL_GPLB32CmdPassThrough(1, ref sGPLB32RegAll);//Write
            if (0 != iRet) return iRet; 
            return iRet;
        
        }
        /// <summary>
        /// Writes two registers with command 0x4: the hex value from textBox_SetI2CAddr, then a
        /// fixed 0x05. It returns 2 if the operation type cannot be set, otherwise the pass-through
        /// result. Bad hex text throws from Convert.ToByte.
        /// </summary>
        private int SetCurrentDevID()
        {
            Int32 iRet = 0;

            DllDebuggerAPI.S_PreReg sGPLB32RegAll;
            sGPLB32RegAll = new DllDebuggerAPI.S_PreReg();
            sGPLB32RegAll.adwRegAdd = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            sGPLB32RegAll.adwRegVal = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            sGPLB32RegAll.byRegisterNum = 2;

            sGPLB32RegAll.adwRegAdd[0] = 0x0036;
            String strSlvID = this.textBox_SetI2CAddr.Text;
            Byte bySlaveID = Convert.ToByte(strSlvID, 16);
            sGPLB32RegAll.adwRegVal[0] = bySlaveID;

            sGPLB32RegAll.adwRegAdd[1] = 0x0037;
            sGPLB32RegAll.adwRegVal[1] = 0x05;

            Byte byTargetType = 4;// 0x04––USB 
            Byte byDevType = 5;// 0x05––FT8215M/FT8112M
            Boolean bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byTargetType, byDevType);
            if (false == bRet)
            {
                iRet = 2;
                return iRet;
            }
            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x4, ref sGPLB32RegAll);//Write
            if (0 != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// Reads through command 0x3 and stores the first returned value as m_bySlaveId and the
        /// second (1 = link failed) as m_byCommunicationStatus. Returns 2
        /// when the operation type cannot be set, otherwise the pass-through result; on a non-zero
        /// result m_bySlaveId is left unchanged.
        /// </summary>
        private int GetCommStatusCmd()
        {
            Int32 iRet = 0;

            // The status is cleared first, so an early return with a non-zero code leaves it at 0.
            // Callers must check the return code before the status.
            this.m_byCommunicationStatus = 0;

            DllDebuggerAPI.S_PreReg sGPLB32RegAll;
            sGPLB32RegAll = new DllDebuggerAPI.S_PreReg();
            sGPLB32RegAll.adwRegAdd = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            sGPLB32RegAll.adwRegVal = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            sGPLB32RegAll.byRegisterNum = 2;

            Byte byTargetType = 4;// 0x04––USB 
            Byte byDevType = 5;// 0x05––FT8215M/FT8112M
            Boolean bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byTargetType, byDevType);
            if (false == bRet)
            {
                iRet = 2;
                return iRet;
            }
            sGPLB32RegAll.adwRegVal[0] = 0x0004;
            sGPLB32RegAll.adwRegVal[1] = 0x0001; //Read
            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x3, ref sGPLB32RegAll);//Read
            if (0 != iRet)
            {
                return iRet;
            }

            this.m_bySlaveId = (Byte)sGPLB32RegAll.adwRegVal[0];
            this.m_byCommunicationStatus = (Byte)sGPLB32RegAll.adwRegVal[1];
            
            return iRet;
        }
        /// <summary>
        /// Runs GetCommStatusCmd. Only when the call succeeds and the link is up does it copy
        /// m_bySlaveId into the configuration and textBox_SetI2CAddr. This value is shown as read,
        /// with no shift, unlike ShowChipIDInfo. For example, 0x1A is shown as "0x1A".
        /// </summary>
        private int GetCommStatus()
        {
            Int32 iRet = 0;
            this.m_byCommunicationStatus = 0;
            iRet = GetCommStatusCmd();
            if (0 != iRet)
            {
                return iRet;
            }
            if (0 == this.m_byCommunicationStatus)
            {
                UInt32 uiVal = this.m_bySlaveId;
                this.m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = (byte)((uiVal) & 0xFF);
                string strSlvID = string.Format("0x{0:X2}", this.m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId);
                this.textBox_SetI2CAddr.Text = strSlvID;
            }
           
            return iRet;
        }
        /// <summary>
        /// byVal is passed as the target type, with a fixed second argument of 5. Only the values
        /// are filled in; both address slots stay 0 from array creation. It returns 2 if the type
        /// cannot be set, otherwise the pass-through result.
        /// </summary>
        private int SetVoltage55V(Byte byVal)
        {
            Int32 iRet = 0;

            DllDebuggerAPI.S_PreReg sGPLB32RegAll;
            sGPLB32RegAll = new DllDebuggerAPI.S_PreReg();
            sGPLB32RegAll.byRegisterNum = 2;
            sGPLB32RegAll.adwRegAdd = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            sGPLB32RegAll.adwRegVal = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];

            Byte byTargetType = byVal;// 0x04––USB or 0x07---PowerSupply
            Byte byPowerVol = 5;//DLL_GPLB32_TGTPOWER_5V3
            Boolean bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byTargetType, byPowerVol);
            if (false == bRet)
            {
                iRet = 2;
                return iRet;
            }
            sGPLB32RegAll.adwRegVal[0] = 0x0004;
            sGPLB32RegAll.adwRegVal[1] = 0x0000;
            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x04, ref sGPLB32RegAll);//Write
            if (0 != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// Reads the link status with command 0x03. It returns the DLL code, which is 0 even when
        /// the target does not answer. Callers must therefore read m_byCommunicationStatus, and
        /// isConnented is true only when the link is up.
        /// </summary>
        private int ScanI2CAddrDevID()
        {
            Int32 iRet = 0;
            // Cleared first, so every early return leaves the connection marked down.
            isConnented = false;
            DllDebuggerAPI.S_PreReg sGPLB32RegAll;
            sGPLB32RegAll = new DllDebuggerAPI.S_PreReg();
            sGPLB32RegAll.byRegisterNum = 2;
            sGPLB32RegAll.adwRegAdd = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            sGPLB32RegAll.adwRegVal = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];

            Byte byTargetType = 4;// 0x04––USB or 0x07---PowerSupply
            Byte byPowerVol = 5;//DLL_GPLB32_TGTPOWER_5V3
            Boolean bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byTargetType, byPowerVol);
            if (false == bRet)
            {
                iRet = 2;
                return iRet;
            }
            sGPLB32RegAll.adwRegVal[0] = 0x0004;
            sGPLB32RegAll.adwRegVal[1] = 0x0000;
            
            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x03, ref sGPLB32RegAll);//Read
            if (0 != iRet)
            {
                return iRet;
            }
            byte byID = 0;
            m_byCommunicationStatus = (Byte)sGPLB32RegAll.adwRegVal[1];
            if (1 == m_byCommunicationStatus)
            {
                string strMsgTmp = "Communication fail, Are you sure to connect the target?";
                MessageBox.Show(strMsgTmp, "Scan DID");
                // During the on/off test, failedTimes counts unanswered scans. The second one
                // stops the on, off and on/off timers, sets m_bCanceled and resets the status bar.
                // The counter is cleared only at that point.
                if (checkBox_EnNewOnOffTest.IsChecked == true)
                {
                    failedTimes++;
                    if (failedTimes >= 2)
                    {
                        failedTimes = 0;
                        m_bCanceled = true;
                        OnTimer.Stop();
                        OffTimer.Stop();
                        OnOffTimer.Stop();
                        ResetStatusBar();
                    }
                }
                // Returns 0 here, so only m_byCommunicationStatus = 1 signals the failure.
                return iRet;

            }
            else
            {
                byID = (Byte)sGPLB32RegAll.adwRegVal[0];
                isConnented = true;
            }
            isConnented = true;
            return iRet;
        }
        /// <summary>
        /// Rebuilds the six-item status bar in its idle state: "Pause...", a zero time and the
        /// current message. timer_Tick and the progress code index into this order.
        /// </summary>
        private void ResetStatusBar()
        {
            statusBar1.Items.Clear();
            TextBlock StatusBarText1 = new TextBlock();
            StatusBarText1.Text = "Device:";
            StatusBarText1.Width = 50;
            statusBar1.Items.Add(StatusBarText1);

            TextBlock StatusBarText2 = new TextBlock();
            StatusBarText2.Text = "Pause...";
            StatusBarText2.Width = 70;
            statusBar1.Items.Add(StatusBarText2);

            TextBlock StatusBarText4 = new TextBlock();
            StatusBarText4.Text = "Elaps Time:";
            StatusBarText4.Width = 80;
            statusBar1.Items.Add(StatusBarText4);

            TextBlock StatusBarText5 = new TextBlock();
            StatusBarText5.Text = "00:00:00";
            StatusBarText5.Width = 80;
            statusBar1.Items.Add(StatusBarText5);

            Ellipse SuccessLed = new Ellipse();
            SuccessLed.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            SuccessLed.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            SuccessLed.Width = 12;
            SuccessLed.Height = 12;
            // The LED shares flagEllipse's current brush, so it starts with the indicator's
            // colour.
            SuccessLed.Fill = flagEllipse.Fill;
            // This also turns off da.AutoReverse. That is why btnStartBw_Click sets AutoReverse
            // back to true only after calling this method.
            da.AutoReverse = false;
            statusBar1.Items.Add(SuccessLed);

            TextBlock StatusBarText6 = new TextBlock();
            StatusBarText6.Text = lblMessage.Content.ToString();
            statusBar1.Items.Add(StatusBarText6);
        }
        /// <summary>
        /// Cancels the background worker before using the link, then writes the ID through
        /// WriteChipIDReg. Returns early without a message when the operation type, the status
        /// command or the ID write fails.
        /// </summary>
        private void btn_WriteID_Click(object sender, RoutedEventArgs e)
        {

            Int32 iRet = 0;
            CancelBackWorker();
            // Lets a status read in flight end before the new ID moves the chip off the target.
            SurspendReadThread();

            // Holds one zero address and value for the status command below, and is reused later
            // for the soft reset.
            DllDebuggerAPI.S_PreReg sGPLB32RegAll;
            sGPLB32RegAll = new DllDebuggerAPI.S_PreReg();
            sGPLB32RegAll.byRegisterNum = 1;
            sGPLB32RegAll.adwRegAdd = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            sGPLB32RegAll.adwRegVal = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];

            Byte byTargetType = 5;// 0x04––USB or 0x07---PowerSupply
            Byte byVoltage = 5;
            Boolean bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byTargetType, byVoltage);
            if (false == bRet)
            {
                iRet = 2;
                return;
            }
            // The status is set to 1 only when the pass-through fails. The handler then returns
            // without a message.
            m_byCommunicationStatus = 0;
            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x04, ref sGPLB32RegAll);//check status 
            if (0 != iRet)
            {
                m_byCommunicationStatus = 1;
                return;
            }

            Byte byTmp = 0;
            if (m_byCommunicationStatus == 1)
            {
                string strMsgTmp = "Communication fail, Are you sure to connect the target?";
                MessageBox.Show(strMsgTmp);
                return;
            }

            // The new ID is written only after the link check passes. A non-zero result ends the
            // handler quietly.
            iRet = WriteChipIDReg();
            if (0 != iRet) return;

            // The address box shows 0xFF rather than the new ID, and the run buttons are disabled.
            // Together these require a Read ID before the device is used again.
            byTmp = 0xFF;
            string strSlvID = string.Format("0x{0:X2}", byTmp);
            this.textBox_SetI2CAddr.Text = strSlvID;
            this.InitAllBtnDisplay(false);

            // The soft reset's return values are not checked. Status reads stay suspended after
            // this handler: m_wMotorFlag remains 1, and the RestoreReadThread calls in
            // btn_ReadID_Click arm the reads again.
            byTargetType = 0x01;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byTargetType, byVoltage);

            sGPLB32RegAll.byRegisterNum = 1;
            sGPLB32RegAll.adwRegAdd[0] = 0x00;//Softreset Address
            sGPLB32RegAll.adwRegVal[0] = 0x0000;//01--softreset, 00--working
            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x07, ref sGPLB32RegAll);//Soft Reset

        }
        /// <summary>
        /// Clears the read gate only when it is armed, records that in m_wMotorFlag and waits 20 ms
        /// for a read in progress. A second call finds the gate at 0, does nothing and does not
        /// wait. It returns 0.
        /// </summary>
        private int SurspendReadThread()
        {
            if (1 == DllDebuggerAPI._sTotalStepCnt)
            {
                DllDebuggerAPI._sTotalStepCnt = 0;
                m_wMotorFlag = 0x01;
                Thread.Sleep(20);
            }
            return 0;
        }
        /// <summary>
        /// Arms the gate again only if a suspend was recorded. m_wMotorFlag is not cleared here, so
        /// any later restore arms the gate again too.
        /// </summary>
        private int RestoreReadThread()
        {
            if (m_wMotorFlag != 0x00) DllDebuggerAPI._sTotalStepCnt = 1;
            return 0;
        }
        /// <summary>
        /// In order, this handler suspends reads, soft-resets the chip, checks the link, checks the
        /// chip-type register, checks the register at 0x0086, applies defaults for chip type 1,
        /// reads the ID byte and shows it. It then restores reads and runs a stop in I2C speed
        /// mode. Every failure path calls RestoreReadThread before it returns, so polling is not
        /// left suspended.
        /// </summary>
        private void btn_ReadID_Click(object sender, RoutedEventArgs e)
        {
            Int32 iRet = 0;
            Int32 choiceToWrite;
            // This is set before the enabled check, so it is true even when the handler stops at
            // the warning.
            thefirstLaunch = true;
            // Guards against calls made while the button is disabled, such as when no device has
            // been found.
            if (btn_ReadID.IsEnabled == false)
            {
                MessageBox.Show("please connect device...", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                return;
            }

            SurspendReadThread();
            DllDebuggerAPI.S_PreReg sGPLB32RegAll;
            sGPLB32RegAll = new DllDebuggerAPI.S_PreReg();
            sGPLB32RegAll.adwRegAdd = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            sGPLB32RegAll.adwRegVal = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];

            Byte byTargetType;
            Byte byVoltage;
            Boolean bRet = false;
            byTargetType = 49;
            byVoltage = 2;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byTargetType, byVoltage);
            sGPLB32RegAll.byRegisterNum = 1;
            sGPLB32RegAll.adwRegAdd[0] = 0x00;//Softreset Address
            sGPLB32RegAll.adwRegVal[0] = 0x0000;//01--softreset, 00--working
            // The soft reset's result is overwritten by the scan below, so only the scan result
            // counts.
            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x07, ref sGPLB32RegAll);//Soft Reset

            iRet = ScanI2CAddrDevID();
            if (0 != iRet)
            {
                RestoreReadThread();
                MessageBox.Show("usb communication fail.");
                return;
            }

            // ScanI2CAddrDevID has already shown its message in this case, so the handler only
            // restores reads.
            if (m_byCommunicationStatus == 1)
            {
                RestoreReadThread();
                return;
            }

            //2. Read Chip Type
            sGPLB32RegAll.byRegisterNum = 1;
            sGPLB32RegAll.adwRegAdd[0] = 0x01;//Chip ID 0xE001
            sGPLB32RegAll.adwRegVal[0] = 0x0000;

            byTargetType = 0x13;
            byVoltage = 0x13;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byTargetType, byVoltage);
            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x00, ref sGPLB32RegAll);//Read
            // The chip-type register must read exactly 0x01. Any other value, or a failed read,
            // aborts without a message.
            if (0 != iRet || 0x01 != (Byte)sGPLB32RegAll.adwRegVal[0])
            {
                RestoreReadThread();
                return;
            }

            m_byREfuseArr[39] = (Byte)sGPLB32RegAll.adwRegVal[0];

            sGPLB32RegAll.byRegisterNum = 1;
            sGPLB32RegAll.adwRegAdd[0] = 0x0086;
            sGPLB32RegAll.adwRegVal[0] = 0x0000;
            byTargetType = 0x13;
            byVoltage = 0x13;

            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byTargetType, byVoltage);
            if (false == bRet)
            {
                RestoreReadThread();
                iRet = 2;
                return;
            }
            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x00, ref sGPLB32RegAll);//Read
            Byte byRegVal = (Byte)sGPLB32RegAll.adwRegVal[0];
            // These three bytes are rejected as an invalid device before the driver bits are
            // checked.
            if (0xFF == byRegVal || 0x55 == byRegVal || 0xAA == byRegVal)
            {
                MessageBox.Show("Invalid Device.", "Warning!", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                RestoreReadThread();
                return;
            }
            // The low three bits must be all set or all clear. For example, 0x78 gives 0 and is
            // accepted, 0x7F gives 7 and is accepted, and 0x75 gives 5 and is rejected.
            Byte byDrvVal = (Byte)(sGPLB32RegAll.adwRegVal[0] & 0x7);
            if (0 != iRet || (0x07 != byDrvVal && 0x00 != byDrvVal))
            {
                MessageBox.Show("Error Drivers.", "Warning!", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                RestoreReadThread();
                return;
            }
            // The defaults depend on the whole register byte, not just its driver bits. 0x78 and
            // 0x70 share one set and 0x60 another; the 0x60 branch leaves byUvloSel as it was. Any
            // other byte aborts the read.
            if (1 == m_byChipType)
            {
                if (0x78 == sGPLB32RegAll.adwRegVal[0] || 0x70 == sGPLB32RegAll.adwRegVal[0])
                {
                    m_sMotorParamCfg.m_eSpecialRegCfg.byOvpSel = 1;
                    m_sMotorParamCfg.m_eSpecialRegCfg.byOutMap = 1;
                    m_sMotorParamCfg.m_eSpecialRegCfg.byLRev = 1;
                    m_sMotorParamCfg.m_eSpecialRegCfg.byDpmDis = 0;
                    m_sMotorParamCfg.m_eSpecialRegCfg.byUvloSel = 0;
                }
                else if (0x60 == sGPLB32RegAll.adwRegVal[0])
                {
                    m_sMotorParamCfg.m_eSpecialRegCfg.byOvpSel = 1;
                    m_sMotorParamCfg.m_eSpecialRegCfg.byOutMap = 1;
                    m_sMotorParamCfg.m_eSpecialRegCfg.byLRev = 0;
                    m_sMotorParamCfg.m_eSpecialRegCfg.byDpmDis = 0;
                }
                else
                {
                    MessageBox.Show("Incompleted Chip Type!", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    RestoreReadThread();
                    return;
                }
                m_sMotorParamCfg.m_eSpecialRegCfg.bySvpwmDis = 0;
                m_sMotorParamCfg.m_eSpecialRegCfg.byFocDis = 0;
                m_sMotorParamCfg.m_eSpecialRegCfg.byBootMod = 0;
                m_sMotorParamCfg.m_eSpecialRegCfg.ItripTrgDlyDis = 0;
                m_sMotorParamCfg.m_eSpecialRegCfg.AnTrgDlyDis = 0;
                m_sMotorParamCfg.m_eSpecialRegCfg.byOtpMod = 0;
            }

            byTargetType = 0x13;
            byVoltage = 0x13;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byTargetType, byVoltage);
            if (false == bRet)
            {
                RestoreReadThread();
                iRet = 2;
                return;
            }
            sGPLB32RegAll.byRegisterNum = 1;
            // The value slot still holds the previous read, but the read command replaces it with
            // the ID register's byte.
            sGPLB32RegAll.adwRegAdd[0] = 0x0088;
            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x00, ref sGPLB32RegAll);//Read
            if (0 != iRet)
            {
                MessageBox.Show("usb communication fail.");
                RestoreReadThread();
                return;
            }
            else
            {
                choiceToWrite = 0;
                // This is the raw register byte. ShowChipIDInfo shifts it right by one to show the
                // slave ID, for example 0x35 becomes 0x1A.
                byte uiVal = (Byte)(sGPLB32RegAll.adwRegVal[0]) ;
                m_byREfuseArr[38] = uiVal;
                ShowChipIDInfo(m_byREfuseArr[38], m_byREfuseArr[39]);
                // Buttons follow m_bFindDev instead of simply being enabled after a good read.
                InitAllBtnDisplay(m_bFindDev);
                RestoreReadThread();

                // The speed-control mode is switched to I2C only while ExecuteStopOperation runs,
                // then put back, so the stored mode is unchanged.
                Byte bySpdCtrlMdBak = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
                m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = SpdCtrlM_I2C;
                m_eBtnOptType = E_BtnOptType.eBtn_OPT_STOP;
                ExecuteStopOperation();
                m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = bySpdCtrlMdBak;
                isFindDevice = true;
            }
        }
        /// <summary>
        /// Enables or disables Debug, Start and the on/off test together; always returns 0.
        /// </summary>
        private int InitAllBtnDisplay(Boolean bParamEn)
        {

            Boolean isEnable = bParamEn;

            btnDebug.IsEnabled = isEnable;
            btnStartBw.IsEnabled = isEnable;
            btn_OnOffTest.IsEnabled = isEnable;
            return 0;
        }

        /// <summary>
        /// Shifts the raw ID byte right by one, dropping bit 0, which WriteChipIDReg fills from
        /// byUvloDis. It shows the result in both ID boxes as two-digit hex. A chip type of 0
        /// leaves textBox_SetChipID unchanged. It returns 0.
        /// </summary>
        private Int32 ShowChipIDInfo(Byte bySlaveId, Byte byChipId)
        {
            Int32 iRet = 0;
            UInt32 uiVal = bySlaveId;
            this.m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = (byte)((uiVal >> 1) & 0xFF);
            string strSlvID = string.Format("0x{0:X2}", this.m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId);
            this.textBox_SetI2CAddr.Text = strSlvID;
            this.textBox_SlvID.Text = strSlvID;

            if (0 != byChipId)
            {
                string strChipId = string.Format("0x{0:X2}", byChipId);
                this.textBox_SetChipID.Text = strChipId;
            }
            return iRet;
        }

        private void tabControl1_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from selectors nested inside the tabs. Only events whose
            // source is exactly a TabControl change the tab state. All others are marked handled
            // so they go no further.
            if (e.Source.GetType() == typeof(System.Windows.Controls.TabControl))
            {
                int iTabIndex = tabControl1.SelectedIndex;
                InitTabControl((Byte)iTabIndex);
            }
            else
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Every call first puts the buttons and ID boxes back to their defaults. Only tabItem5
        /// then hides Debug and Start and locks the ID fields, which sets m_byTabIndex to 5; every
        /// other tab gives 0.
        /// </summary>
        private int InitTabControl(Byte byTabIndex)
        {
            Int32 iRet = 0;
            btnDebug.Visibility = Visibility.Visible;
            btnStartBw.Visibility = Visibility.Visible;
            textBox_SlvID.IsEnabled = true;
            textBox_UID1.IsEnabled = true;
            // Write ID follows Read ID, so it is enabled only while a device is usable.
            btn_WriteID.IsEnabled = btn_ReadID.IsEnabled;
            if (tabItem1.IsSelected)
            {
                m_byTabIndex = 0;
            }
            else if (tabItem5.IsSelected)
            {
                btnDebug.Visibility = Visibility.Hidden;
                btnStartBw.Visibility = Visibility.Hidden;
                textBox_SlvID.IsEnabled = false;
                textBox_UID1.IsEnabled = false;
                btn_WriteID.IsEnabled = false;
                m_byTabIndex = 5;
            }
            else
            {
                m_byTabIndex = 0;
            }
            return iRet;
        }
        /// <summary>
        /// Does nothing and returns 0 when m_wRunningSpeed is already 0. Otherwise it writes 0 to
        /// two registers with command 0x01. Reads are suspended only around that write and are
        /// suspended again on return.
        /// </summary>
        private int StopMotor()
        {
            int iRet = 0;
            bool ret = false;
            if (0 != m_wRunningSpeed)
            {
                DllDebuggerAPI.S_PreReg sGPLB32RegAll;
                sGPLB32RegAll = new DllDebuggerAPI.S_PreReg();
                sGPLB32RegAll.adwRegAdd = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
                sGPLB32RegAll.adwRegVal = new UInt32[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
                sGPLB32RegAll.byRegisterNum = 2;

                sGPLB32RegAll.adwRegAdd[0] = 0x0002;//Stop Address
                sGPLB32RegAll.adwRegVal[0] = 0x0000;

                sGPLB32RegAll.adwRegAdd[1] = 0x0003;//Stop Address
                sGPLB32RegAll.adwRegVal[1] = 0x0000;

                Byte byTargetType = 1;
                Byte byDevType = 2;
                ret = DllDebuggerAPI.DLL_GPLB32SetOptType(byTargetType, byDevType);

                if (false == ret)
                {
                    iRet = 2;
                    return iRet;
                }
                SurspendReadThread();
                iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x01, ref sGPLB32RegAll);//Stop Motor 

                if (0 != iRet)
                {
                    RestoreReadThread();
                    return iRet;
                }
                // Reads are armed again before the wait, because the loop below ends only when
                // another path updates m_wRunningSpeed to 0. The loop has no timeout.
                RestoreReadThread();

                while (0 != this.m_wRunningSpeed)
                {
                    Thread.Sleep(20);
                    // Once the speed reaches 0, reads are suspended and given 150 ms to settle
                    // before the loop exits.
                    if (0 == this.m_wRunningSpeed) { SurspendReadThread(); Thread.Sleep(150); break; }
                }
                Thread.Sleep(50);
                SurspendReadThread();
            }
            return iRet;
        }
        /// <summary>
        /// Reads the motor status byte into a 64-byte buffer from the first device in m_DevList.
        /// ElementAt throws on an empty list. If the motor is running, this may stop it after
        /// asking the user. It returns the code of the last step it ran.
        /// </summary>
        private int StopMotorFlow()
        {
            int iRet = SetCurrentDevID();
            DllDebuggerAPI.S_ByteArrayDef sByteArrayDef;
            sByteArrayDef = new DllDebuggerAPI.S_ByteArrayDef();
            sByteArrayDef.byStatusBuf = new byte[64];

            byte byTargetType = 0x04;
            byte byDevType = 0x13;
            bool bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byTargetType, byDevType);
            uint puiStatusBufLen = 64;
            string pszDevNameStr = this.m_DevList.ElementAt(0).m_strDevSN;
            int readid_check = 0;
            // Makes up to three attempts and stops at the first one where the link is up. On the
            // second failed attempt it rescans the I2C address. If that also fails, it returns
            // without reading the motor status.
            for (readid_check = 0; readid_check < 3; readid_check++)
            {
                iRet = DllDebuggerAPI.DLL_GPLB32DownloaderGetNandID(pszDevNameStr, puiStatusBufLen, ref sByteArrayDef, 1);
                iRet = GetCommStatus();
                if (0 != iRet)
                {
                    MessageBox.Show("usb communication fail.");
                    return iRet;
                }
                if (1 == m_byCommunicationStatus)
                {
                    if (1 == readid_check)
                    {
                        iRet = ScanI2CAddrDevID();
                        if (0 != iRet)
                        {
                            MessageBox.Show("usb communication fail.");
                            return iRet;
                        }
                        if (1 == m_byCommunicationStatus)
                        {
                            return iRet;
                        }
                    }

                }
                else break;
            }
            // After the loop, byte 0 of the buffer is taken as the motor status, whether or not an
            // attempt succeeded.
            m_byMotorStatus = sByteArrayDef.byStatusBuf[0];

            readid_check = 0;
            // Status bytes 0x00, 0x07 and 0x08 are treated as already stopped, so nothing is sent
            // to the motor.
            if (0x00 == m_byMotorStatus || 0x07 == m_byMotorStatus || 0x08 == m_byMotorStatus)
            {
                iRet = 0;
            }
            else
            {
                Byte bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
                // Outside I2C speed control, the tool cannot stop the motor itself, so the user is
                // asked to stop it.
                if (bySpdCtrlMd != SpdCtrlM_I2C)
                {
                    MessageBoxResult iRetMsg = MessageBox.Show("Please stop motor first and try again.", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                    return iRet;
                }
                // The on/off test stops the motor without asking. Other operations ask first, and
                // Cancel returns without stopping.
                if (m_eBtnOptType != E_BtnOptType.eBtn_OPT_ON_OFF_TEST)
                {
                    MessageBoxResult iRetMsg = MessageBox.Show("Do you want to execute this operation? It will stop motor if you do", "Warning", MessageBoxButton.OKCancel,
                        MessageBoxImage.Exclamation, MessageBoxResult.OK);
                    if (iRetMsg == MessageBoxResult.Cancel) return iRet;
                }
                iRet = 0;
                iRet = StopMotor();
                if (0 != iRet)
                {
                    return iRet;
                }
                // After the motor stops, the polling worker is asked to stop and given 20 ms.
                CancelBackWorker();
                Thread.Sleep(20);
            }
            return iRet;
        }

        /// <summary>
        /// Scales fVal by 2 to the power wFormatCnt and truncates to an integer. For example, 0.5
        /// in Q15 gives 16384. A count of 16 returns 0xFFFF whatever fVal is. Counts not listed
        /// return 0.
        /// </summary>
        private UInt32 GetQFamatVal(double fVal, UInt16 wFormatCnt)
        {
            UInt32 uiRet = 0;
            switch (wFormatCnt)
            {
                case 8:
                    uiRet = (UInt32)(fVal * 256.0);
                    break;
                case 10:
                    uiRet = (UInt32)(fVal * 1024.0);
                    break;
                case 11:
                    uiRet = (UInt32)(fVal * 2048.0);
                    break;
                case 12:
                    uiRet = (UInt32)(fVal * 4096.0);
                    break;
                case 13:
                    uiRet = (UInt32)(fVal * 8192.0);
                    break;
                case 15:
                    uiRet = (UInt32)(fVal * 32768.0);
                    break;
                case 16:
                    uiRet = 0xFFFF;
                    break;
            }
            return uiRet;
        }
        /// <summary>
        /// For an input above 4^k and at most 4^(k+1), it returns 4^k and sets m_byPowerSel to k.
        /// For example, 0x30 (48) gives 16 and selector 2. Inputs from 3 to 4 give 2 with selector
        /// 0. Inputs of 2 or less show an error and return 0. Values above 0x4000 return 16384 with
        /// selector 7.
        /// </summary>
        private UInt16 GetPowerExponent(UInt16 wPowerTmp)
        {
            UInt16 wPowerVal = 0;
            if (wPowerTmp <= 0x2)
            {
                this.m_byPowerSel = 0;
                MessageBox.Show("PowerExponent err");
            }
            else if (wPowerTmp <= 0x4)
            {
                wPowerVal = 2;
                m_byPowerSel = 0;
            }
            else if (wPowerTmp <= 0x10)
            {
                wPowerVal = 4;
                m_byPowerSel = 1;
            }
            else if (wPowerTmp <= 0x40)
            {
                wPowerVal = 16;
                m_byPowerSel = 2;
            }
            else if (wPowerTmp <= 0x100)
            {
                wPowerVal = 64;
                m_byPowerSel = 3;
            }
            else if (wPowerTmp <= 0x400)
            {
                wPowerVal = 256;
                m_byPowerSel = 4;
            }
            else if (wPowerTmp <= 0x1000)
            {
                wPowerVal = 1024;
                m_byPowerSel = 5;
            }
            else if (wPowerTmp <= 0x4000)
            {
                wPowerVal = 4096;
                m_byPowerSel = 6;
            }
            else
            {
                wPowerVal = 16384;
                m_byPowerSel = 7;
            }
            return wPowerVal;
        }
        private UInt32 GetIValue(float fCurr_Value)
        {
            UInt32 uiRet = 0;
            // Turns a current into a fraction of the ADC reference: shunt voltage times amplifier
            // gain, divided by the reference. For example, 1 A × 0.05 Ω × 4 / 5 V = 0.04, which is
            // 1310 in Q15. The m_fHW fields must first be filled by CacluCurrenAndSpeedBase.
            double fTmpVal = (fCurr_Value * m_fHW_RSHUNT) * m_fHW_AMPGAIN / m_fHW_ADC_REF;
            uiRet = GetQFamatVal(fTmpVal, 15);
            return uiRet;
        }
        /// <summary>
        /// High byte of fVal / fBase in Q15, so fVal equal to fBase gives 0x80 and twice it 0x100.
        /// A base that is not above 0 (e.g. no pole pairs yet) gives 0.
        /// </summary>
        private UInt32 GetBaseQ7Val(double fVal, double fBase)
        {
            UInt32 uiRet = 0;
            if (fBase > 0)
            {
                uiRet = GetQFamatVal(fVal / fBase, 15) >> 8;
            }
            return uiRet;
        }
        /// <summary>
        /// Maps selector values 0 to 3 to 4.5, 5.0, 3.0 and 4.0 volts. Any other value falls back
        /// to 4.5.
        /// </summary>
        private float GetAdcRefVoltage(Byte byAdcIndex)
        {
            float fRetVal = 4.5f;
            switch (byAdcIndex)
            {
                case 0:
                    fRetVal = 4.5f;
                    break;
                case 1:
                    fRetVal = 5.0f;
                    break;
                case 2:
                    fRetVal = 3.0f;
                    break;
                case 3:
                    fRetVal = 4.0f;
                    break;
            }
            return fRetVal;
        }
        /// <summary>
        /// Maps selector values 0 to 3 to gains of 2, 4, 6 and 8. Any other value falls back to 2.
        /// </summary>
        private float GetAmpGain(Byte byApmIndex)
        {
            float fRetVal = 2.0f;
            switch (byApmIndex)
            {
                case 0:
                    fRetVal = 2.0f;
                    break;
                case 1:
                    fRetVal = 4.0f;
                    break;
                case 2:
                    fRetVal = 6.0f;
                    break;
                case 3:
                    fRetVal = 8.0f;
                    break;
            }
            return fRetVal;
        }
        /// <summary>
        /// Fills the hardware values GetIValue reads and the full-scale (Q15 = 1.0) bases. Speed:
        /// wFreqBase as mechanical rpm, wFreqBase * 60 / pole pairs (timer_Tick reads the speed as
        /// raw / 32768 * base). Current: the current whose shunt voltage times the gain reaches
        /// the ADC reference (the inverse of GetIValue). Voltage: ADC reference times RV, as in
        /// ShowOvpThrText.
        /// </summary>
        private void CacluCurrenAndSpeedBase()
        {
            m_fHW_ADC_REF = GetAdcRefVoltage(m_sMotorParamCfg.m_sExtendCfg.byVRefSel);
            m_fHW_AMPGAIN = GetAmpGain(m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu);
            m_fHW_RSHUNT = m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu;

            // For example, wFreqBase 200 with 4 pole pairs gives 200 × 60 / 4 = 3000 rpm.
            m_fMotorSpeedBase = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase * 60.0f / m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;
            // For example, a 5 V reference, a 0.05 Ω shunt and a gain of 4 give 5 / 0.2 = 25 A as
            // full scale.
            m_fMotorCurrentBase = m_fHW_ADC_REF / (m_fHW_RSHUNT * m_fHW_AMPGAIN);
            // For example, a 5 V reference with fRV of 11 gives a 55 V full scale.
            m_fMotorVoltageBase = m_fHW_ADC_REF * m_sMotorParamCfg.m_sMotorParamHwCfg.fRV;
        }
    }
}
