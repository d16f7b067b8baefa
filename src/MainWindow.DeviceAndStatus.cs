using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// The operation a button started. Only eBtn_OPT_ON_OFF_TEST is tested here: timer_Tick
        /// counts and logs faults only while m_eBtnOptType equals it. Values start at 1, so a field
        /// of this type that was never assigned holds 0, which matches no member.
        /// </summary>
        private enum E_BtnOptType
        {
            eBtn_OPT_READ_ID = 1,
            eBtn_OPT_WRITE_ID = 2,
            eBtn_OPT_ON_OFF_TEST = 3,
            eBtn_OPT_DEBUG = 4,
            eBtn_OPT_STOP = 5,
        };

        /// <summary>
        /// One attached debugger in m_DevList: its serial and what its worker is doing.
        /// </summary>
        private class CDevListItemData
        {
            public enum WORKER_STATE { WS_IDLE, WS_READY, WS_DOINGTASK, WS_ENDEDTASK };
            /// <summary>
            /// EnumDevice sets WS_READY when it records a device and skips adding while the first
            /// entry is not WS_IDLE. On removal it spins while a WS_DOINGTASK entry has not reached
            /// WS_ENDEDTASK. volatile makes each pass of that spin read the field again, so a
            /// change made by another thread is seen.
            /// </summary>
            public volatile WORKER_STATE DevWorkState;
            /// <summary>
            /// Same text as the serial added to arrDeviceSN; EnumDevice matches it against
            /// arrPulloutDeviceSN to find which entry to drop.
            /// </summary>
            public string m_strDevSN;
        }

        /// <summary>
        /// Returns false when enumeration, the serial read, the port lookup or PluginUSBDevice
        /// fails, and true otherwise, including the early exits when there is nothing to add or
        /// remove. The removal scan below runs for both flag values before the flag-specific
        /// branch.
        /// </summary>
        public bool EnumDevice()
        {
            // A failed enumeration returns before any list or status bar item is touched.
            if (DllDebuggerAPI.DLL_GPL32DownloaderEnumerateDevices() == false)
            {
                return false;
            }

            int dwDevCount = DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceCount();
            int dwRet;

            dwRet = 0;
            int iexistDevCnt = arrDeviceSN.Count();
            // With flag 1 and a device already recorded, nothing is added; with flag 2 and none
            // recorded, nothing is removed. Both cases count as success.
            if (i32Flag == 1)
            {
                if (iexistDevCnt > 0)
                {
                    return true;
                }
            }
            if (i32Flag == 2)
            {
                if (iexistDevCnt <= 0)
                {
                    return true;
                }
            }

            StringBuilder lpszDeviceSN = new StringBuilder();
            // The capacity sets the size of the buffer the interop call gets for the serial text,
            // 50 characters here.
            lpszDeviceSN.Capacity = 50;

            // Runs only when fewer devices are attached than recorded. Example: recorded [A, B]
            // and the device reports A. A matches and iPortIdx becomes 1. B moves to
            // arrPulloutDeviceSN, and port map entry 1 supplies the hub and port before it is
            // removed.
            if (dwDevCount < iexistDevCnt)
            {
                for (int nIndex = 0; nIndex < iexistDevCnt; nIndex++)
                {
                    dwRet = DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceSerial(nIndex, lpszDeviceSN);
                    int iPortIdx = 0;
                    // Walks a snapshot, so the Remove below does not change the sequence being
                    // iterated.
                    foreach (string value in arrDeviceSN.ToArray())
                    {
                        if (value.CompareTo(lpszDeviceSN.ToString()) == 0)
                        {
                            // arrPortMapInfo is kept in the same order as arrDeviceSN. iPortIdx
                            // counts the serials kept so far, which is the position of the current
                            // serial's port entry once earlier removals have shifted the list.
                            iPortIdx++;
                            continue;
                        }
                        arrPulloutDeviceSN.Add(value);
                        arrDeviceSN.Remove(value);
                        // Saved before RemoveAt because PulloutUSBDevice reads m_wHubIndex and
                        // m_wPortIndex. After several removals they hold the last removed entry's
                        // values.
                        m_wHubIndex = arrPortMapInfo.ElementAt(iPortIdx).wHubIndex;
                        m_wPortIndex = arrPortMapInfo.ElementAt(iPortIdx).wPortIndex;
                        arrPortMapInfo.RemoveAt(iPortIdx);
                    }
                }
            }

            if (i32Flag == 1)
            {
                for (int i = 0; i < dwDevCount; i++)
                {
                    // Only device index 0 is taken on; reaching index 1 returns true.
                    if (i > 0) return true;
                    if (m_DevList.Count > 0)
                    {
                        CDevListItemData taskItem = m_DevList.ElementAt(i);
                        // If the first recorded entry is not idle, the loop moves on to index 1
                        // and returns true without adding anything.
                        if (taskItem.DevWorkState != CDevListItemData.WORKER_STATE.WS_IDLE)
                        {
                            continue;
                        }
                    }

                    CDevListItemData devData = new CDevListItemData();
                    try
                    {
                        dwRet = DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceSerial(i, lpszDeviceSN);
                        // An empty serial returns false before anything is recorded.
                        if (null == lpszDeviceSN || lpszDeviceSN.Length <= 0) return false;
                    }
                    catch (Exception ex)
                    {
                        // On an exception the device is still recorded, with "fail" appended to
                        // whatever the builder holds.
                        lpszDeviceSN.Append("fail");
                    }

                    // The new entry starts ready; the entry, the serial and the port info below
                    // are appended at matching positions.
                    devData.DevWorkState = CDevListItemData.WORKER_STATE.WS_READY;
                    arrDeviceSN.Add(lpszDeviceSN.ToString());
                    devData.m_strDevSN = lpszDeviceSN.ToString();
                    m_DevList.Add(devData);

                    DllDebuggerAPI.S_DevMapInfo sDevMapInfo = new DllDebuggerAPI.S_DevMapInfo();
                    if (DllDebuggerAPI.DLL_GPDwnLibGetUSBPortInfoByIdx(i, ref sDevMapInfo) == false)
                    {
                        // The serial and list entry just recorded are taken back, so the lists stay
                        // in step and the next plug-in sets the device up again.
                        arrDeviceSN.Remove(devData.m_strDevSN);
                        m_DevList.Remove(devData);
                        return false;
                    }
                    // Appended right after the serial, so arrDeviceSN and arrPortMapInfo stay
                    // index-aligned for the removal scan.
                    arrPortMapInfo.Add(sDevMapInfo);
                    string strFlagName = new string(sDevMapInfo.tszDevSN);

                    // On failure this returns false with the serial, list entry and port info
                    // already recorded.
                    if (PluginUSBDevice(lpszDeviceSN.ToString(), sDevMapInfo.wHubIndex,
                        sDevMapInfo.wPortIndex) == false)
                        return false;
                    // The layout is: 0 device label, 1 connection text, 2 time label, 3 time
                    // value, 4 flag ellipse, 5 message, 6 rights text. timer_Tick reads items 4
                    // and 5 by position, so their order must stay the same here and in the
                    // disconnected layout below.
                    statusBar1.Items.Clear();
                    TextBlock lblDevice = new TextBlock();
                    lblDevice.Text = "Device:";
                    lblDevice.Width = 50;
                    lblDevice.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    statusBar1.Items.Add(lblDevice);
                    TextBlock lblStatus = new TextBlock();
                    lblStatus.Text = "Connected";
                    lblStatus.Width = 70;
                    lblStatus.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    lblStatus.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                    statusBar1.Items.Add(lblStatus);
                    TextBlock lblTime = new TextBlock();
                    lblTime.Text = "Elaps Time:";
                    lblTime.Width = 80;
                    statusBar1.Items.Add(lblTime);
                    TextBlock lblTimeValue = new TextBlock();
                    lblTimeValue.Text = "00:00:00";
                    lblTimeValue.Width = 80;
                    statusBar1.Items.Add(lblTimeValue);
                    Ellipse device_flagEllipse = new Ellipse();
                    device_flagEllipse.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    device_flagEllipse.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    device_flagEllipse.Width = 12;
                    device_flagEllipse.Height = 12;
                    // Starts with the window's current flag colour; timer_Tick keeps the two in
                    // sync afterwards.
                    device_flagEllipse.Fill = flagEllipse.Fill;
                    statusBar1.Items.Add(device_flagEllipse);
                    TextBlock tbMsg = new TextBlock();
                    tbMsg.Width = 80;
                    tbMsg.Text = lblMessage.Content.ToString();
                    statusBar1.Items.Add(tbMsg);
                    TextBlock tbRights = new TextBlock();
                    tbRights.Text = "All rights reserved.@2021 Selmerel Tech.";
                    statusBar1.Items.Add(tbRights);
                    // Device actions are enabled only after selection and configuration have both
                    // succeeded.
                    btn_ReadID.IsEnabled = true;
                    btn_WriteID.IsEnabled = true;
                    m_bFindDev = true;
                }
            }

            if (i32Flag == 2)
            {
                // Each pulled-out serial is looked up in m_DevList by exact comparison; a serial
                // with no entry is passed over.
                if (arrPulloutDeviceSN.Count > 0)
                {
                    foreach (string value in arrPulloutDeviceSN)
                    {
                        for (int j = 0; j < m_DevList.Count; j++)
                        {
                            string strTempMDevList = m_DevList.ElementAt(j).m_strDevSN;
                            if (strTempMDevList.CompareTo(value) == 0)
                            {
                                if (m_DevList.ElementAt(j).DevWorkState == CDevListItemData.WORKER_STATE.WS_DOINGTASK)
                                {
                                    // Blocks the calling thread until the worker reports
                                    // WS_ENDEDTASK, so the device is not released during a task.
                                    while (m_DevList.ElementAt(j).DevWorkState != CDevListItemData.WORKER_STATE.WS_ENDEDTASK)
                                    {
                                    }
                                    // In this branch the status bar and motor fields are left as
                                    // they were.
                                    PulloutUSBDevice(value);
                                    m_DevList.RemoveAt(j);
                                }
                                else
                                {
                                    PulloutUSBDevice(value);
                                    m_DevList.RemoveAt(j);
                                    // Rebuilds the same seven positions as the connected layout
                                    // with "Disconnected" and a gray flag, so timer_Tick's fixed
                                    // indexes 4 and 5 still fit.
                                    statusBar1.Items.Clear();
                                    TextBlock lblDevice = new TextBlock();
                                    lblDevice.Text = "Device:";
                                    lblDevice.Width = 50;
                                    statusBar1.Items.Add(lblDevice);
                                    TextBlock lblStatus = new TextBlock();
                                    lblStatus.Text = "Disconnected";
                                    lblStatus.Width = 80;
                                    statusBar1.Items.Add(lblStatus);
                                    TextBlock lblTime = new TextBlock();
                                    lblTime.Text = "Elaps Time:";
                                    lblTime.Width = 80;
                                    statusBar1.Items.Add(lblTime);
                                    TextBlock lblTimeValue = new TextBlock();
                                    lblTimeValue.Text = "00:00:00";
                                    lblTimeValue.Width = 80;
                                    statusBar1.Items.Add(lblTimeValue);
                                    Ellipse device_flagEllipse = new Ellipse();
                                    device_flagEllipse.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                                    device_flagEllipse.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                                    device_flagEllipse.Width = 12;
                                    device_flagEllipse.Height = 12;
                                    device_flagEllipse.Fill = System.Windows.Media.Brushes.Gray;
                                    statusBar1.Items.Add(device_flagEllipse);
                                    // Zeroing the motor fields makes the next timer_Tick show a
                                    // stopped state: status 0 prints as "0x00" and its text comes
                                    // from GetMotorStatusByIndex(0).
                                    m_byMotorStatus = 0;
                                    m_byFaultStatus = 0;
                                    m_byFaultStatus2 = 0;
                                    m_wRunningSpeed = 0;
                                    flagEllipse.Fill = System.Windows.Media.Brushes.Gray;
                                    TextBlock tbMsg = new TextBlock();
                                    tbMsg.Width = 80;
                                    textBox_MotorStatus.Text = "0x" + m_byMotorStatus.ToString("X2");
                                    StringBuilder lpszCurrStatus = new StringBuilder();
                                    lpszCurrStatus.Capacity = 30;
                                    GetMotorStatusByIndex(lpszCurrStatus, m_byMotorStatus);
                                    lblMessage.Content = lpszCurrStatus.ToString();
                                    tbMsg.Text = lblMessage.Content.ToString();
                                    statusBar1.Items.Add(tbMsg);
                                    TextBlock tbRights = new TextBlock();
                                    tbRights.Text = "All rights reserved.@2021 Selmerel Tech.";
                                    statusBar1.Items.Add(tbRights);
                                }
                            }
                        }
                    }
                }
                // Runs for flag 2 whether or not any entry matched, leaving the device actions
                // disabled until a device is added again.
                btnDebug.IsEnabled = false;
                btnStartBw.IsEnabled = false;
                btn_ReadID.IsEnabled = false;
                btn_WriteID.IsEnabled = false;
                btn_OnOffTest.IsEnabled = false;
                m_bFindDev = false;
            }
            return true;
        }

        /// <summary>
        /// Selects the device by serial, then loads the fixed configuration file through
        /// InitUserConfig. A false from either step is returned at once, so configuration never
        /// runs against an unselected device.
        /// </summary>
        private bool PluginUSBDevice(string lpszDeviceSN, ushort wHubIndex, ushort wPortIndex)
        {
            bool bRet = false;
            bRet = DllDebuggerAPI.DLL_GPL32DownloaderSelectDevice(lpszDeviceSN);
            if (bRet == false) return false;

            string strConfigFilePath = "\\conf\\FT8161T.conf";

            bRet = this.InitUserConfig(strConfigFilePath);
            if (bRet == false) return false;

            return bRet;
        }

        /// <summary>
        /// Uses the hub and port indexes last stored by EnumDevice's removal scan, so it must be
        /// called after that scan has run for the serial.
        /// </summary>
        private bool PulloutUSBDevice(string lpszDeviceSN)
        {
            if (DllDebuggerAPI.DLL_GPL32DownloadPlugOutDevice(m_wHubIndex, m_wPortIndex, lpszDeviceSN) == false) return false;
            return true;
        }

        /// <summary>
        /// Runs on each timer tick and turns the fields PollStatus writes into display text. It
        /// also appends a CSV record while recording, counts on/off test faults and mirrors the
        /// flag colour onto the status bar.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Any exception is swallowed by the empty catch; the rest of that tick's updates are
            // skipped and the next tick tries again.
            try
            {
                DateTime dt = new DateTime();
                dt = System.DateTime.Now;
                String strTimeNow = dt.ToString("yyyy-MM-dd HH:mm:ss:fff");

                // Scales the raw speed against 32768. Example: m_wRunningSpeed 16384 with
                // m_fMotorSpeedBase 3000 gives 16384/32768*3000 = 1500. The cast to uint drops any
                // fraction.
                uint dwValue = (uint)(m_wRunningSpeed / 32768.0f * m_fMotorSpeedBase);

                // Each record is time, motor status, scaled speed, fault and fault2,
                // comma-separated. Flushing after every line puts each record in the file right
                // away.
                if (m_blRecord == true)
                {
                    sw.WriteLine(strTimeNow + "," + m_byMotorStatus + "," + dwValue + "," + m_byFaultStatus + "," + m_byFaultStatus2);

                    sw.Flush();
                }

                // Two hex digits, so status 7 shows as "0x07".
                textBox_MotorStatus.Text = "0x" + m_byMotorStatus.ToString("X2");

                StringBuilder lpszCurrStatus = new StringBuilder();
                lpszCurrStatus.Capacity = 30;
                GetMotorStatusByIndex(lpszCurrStatus, m_byMotorStatus);
                lblMessage.Content = lpszCurrStatus.ToString();
                TextBlock tbMsg = new TextBlock();
                // Position 5 is the message text in both status bar layouts that EnumDevice
                // builds.
                tbMsg = (TextBlock)statusBar1.Items.GetItemAt(5);
                tbMsg.Text = lblMessage.Content.ToString();
                statusBar1.Items.Refresh();
                // Status 7 is the value both this tick and PollStatus treat as a fault: the flag
                // turns red and the fault codes are shown.
                if (m_byMotorStatus == 7)
                {
                    flagEllipse.Fill = System.Windows.Media.Brushes.Red;

                    StringBuilder lpszCurrFaultStatus = new StringBuilder();
                    lpszCurrFaultStatus.Capacity = 30;
                    GetFaultStringByIndex(lpszCurrFaultStatus, m_byFaultStatus);
                    textBox_FaultStatus.Text = m_byFaultStatus.ToString();
                    GetFaultStringByIndex2(lpszCurrFaultStatus, m_byFaultStatus2);
                    textBox_FaultStatus2.Text = m_byFaultStatus2.ToString();

                    if (m_eBtnOptType == E_BtnOptType.eBtn_OPT_ON_OFF_TEST)
                    {
                        if (m_byFaultStatus != 0)
                        {
                            // In the on/off test, a fault is counted once per distinct code and
                            // not on every tick. m_byOldFaultVal holds the code last counted and
                            // is reset to 0 once the fault code returns to 0.
                            if (m_byOldFaultVal != m_byFaultStatus)
                            {
                                m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt++;
                                ushort wCnt = m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt;
                                textBox_FailCnt.Text = wCnt.ToString();
                                // Records how many cycles had run when this fault was counted.
                                m_wFailRealCnt = m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt;
                                OutputDebugString("old_val" + m_byOldFaultVal);
                                m_byOldFaultVal = m_byFaultStatus;

                                // Stop motor
                                byte bySpdCtrl = 0;
                                m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = bySpdCtrl;
                                int i32ExecuteVal = ExecuteDebugOperation();

                                // Save fail item to log file
                                string strFolderPath = m_strFilePath;
                                // The fault text is stored in m_strFailRemark before SaveAsExcel
                                // is called with the output folder.
                                m_strFailRemark = lpszCurrFaultStatus.ToString();
                                OutputDebugString(m_strFailRemark);
                                SaveAsExcel(strFolderPath);
                            }
                        }
                        else
                        {
                            // A zero fault code resets the last counted code, so a recurring fault
                            // with the same code is counted again.
                            m_byOldFaultVal = 0;
                            OutputDebugString("clear old_val");
                        }

                        // While status stays 7 in the on/off test, this sets m_bCanceled on every
                        // tick, even with a zero fault code; the timers or the test thread then
                        // end the test.
                        if (m_bIsFaultStop == true)
                        {
                            m_bCanceled = true;
                        }
                    }
                }
                else
                {
                    // At zero speed the flag keeps its previous colour; a red flag stays red until
                    // the motor runs again.
                    if (m_wRunningSpeed != 0) flagEllipse.Fill = System.Windows.Media.Brushes.YellowGreen;

                    StringBuilder lpszCurrFaultStatus = new StringBuilder();
                    lpszCurrFaultStatus.Capacity = 30;
                    GetFaultStringByIndex(lpszCurrFaultStatus, m_byFaultStatus);
                    textBox_FaultStatus.Text = m_byFaultStatus.ToString();
                    GetFaultStringByIndex2(lpszCurrFaultStatus, m_byFaultStatus2);
                    textBox_FaultStatus2.Text = m_byFaultStatus2.ToString();
                }

                Ellipse device_flagEllipse = new Ellipse();
                // Position 4 is the flag ellipse; copying the fill keeps the status bar dot the
                // same colour as the window's flag.
                device_flagEllipse = (Ellipse)statusBar1.Items.GetItemAt(4);
                device_flagEllipse.Fill = flagEllipse.Fill;
                statusBar1.Items.Refresh();
                textBox_TargetSpeed.Text = dwValue.ToString();
                // Each register shows as four hex digits, for example 300 as "0x012C".
                String val = String.Format("0x{0:X4}", m_wTheta);
                textBox_THETA.Text = val;
                val = String.Format("0x{0:X4}", m_wOmega);
                textBox_OMEGA.Text = val;
                val = String.Format("0x{0:X4}", m_wUDCVal);
                textBox_UDC.Text = val;
                val = String.Format("0x{0:X4}", m_wIPDPositionVal);
                textBox_IPDPOSITION.Text = val;
                val = String.Format("0x{0:X4}", m_wWOUTVal);
                textBox_WOUT.Text = val;
                val = String.Format("0x{0:X4}", m_wUQVal);
                textBox_UQ.Text = val;
                val = String.Format("0x{0:X4}", m_wUDVal);
                textBox_UD.Text = val;
                val = String.Format("0x{0:X4}", m_wIA_MaxVal);
                textBox_IA_MAX.Text = val;
                val = String.Format("0x{0:X4}", m_wIB_MaxVal);
                textBox_IB_MAX.Text = val;
                val = String.Format("0x{0:X4}", m_wIC_MaxVal);
                textBox_IC_MAX.Text = val;
                val = String.Format("0x{0:X4}", m_wIA_ARefVal);
                textBox_IA_AREF.Text = val;
                val = String.Format("0x{0:X4}", m_wIB_ARefVal);
                textBox_IB_AREF.Text = val;
                val = String.Format("0x{0:X4}", m_wIC_ARefVal);
                textBox_IC_AREF.Text = val;
                val = String.Format("0x{0:X4}", m_wEmfVal);
                textBox_EMF.Text = val;
                val = String.Format("0x{0:X4}", m_wPwmReal);
                textBox_PWM_REAL.Text = val;
                val = String.Format("0x{0:X4}", m_wIQFDBVal);
                textBox_IQFDB.Text = val;
                val = String.Format("0x{0:X4}", m_wTimArrVal);
                textBox_tim_arr.Text = val;
                val = String.Format("0x{0:X4}", m_wTrip);
                textBox_ITRIP.Text = val;
                val = String.Format("0x{0:X4}", m_wPower);
                textBox_POWER.Text = val;
                val = String.Format("0x{0:X4}", m_wHallOmega);
                textBox_HallOmega.Text = val;
                val = String.Format("0x{0:X4}", m_wRsv);
                textBox_RSV.Text = val;
                val = String.Format("0x{0:X4}", m_wSpdCtrl);
                textBox_StatusReg_SpdCtrl.Text = val;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// End of the start phase of an on/off cycle: the stop duty is written for the stop phase.
        /// </summary>
        private void OnTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each phase fire once; OffTimer then times the stop phase.
            OnTimer.Stop();
            SetOnOffTestDuty(false);
            OffTimer.Start();
        }

        /// <summary>
        /// End of the stop phase: the cycle is counted, then the test ends at the total count or
        /// on m_bCanceled, or the next cycle starts.
        /// </summary>
        private void OffTimer_Tick(object sender, EventArgs e)
        {
            OffTimer.Stop();
            CountOnOffCycle();
            // Example: with wTotalSetCnt 3, the third pass through CountOnOffCycle makes
            // wExecutedCnt 3 and the test ends. m_bCanceled ends it earlier.
            if (m_bCanceled || m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt >= m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt)
            {
                EndOnOffTest();
                return;
            }
            // Starts the next cycle's start phase and its timer, repeating the OnTimer/OffTimer
            // alternation.
            SetOnOffTestDuty(true);
            OnTimer.Start();
        }

        /// <summary>
        /// Link check during the new on/off test. After two failed scans ScanI2CAddrDevID sets
        /// m_bCanceled; a cancel from the button or a fault stop also ends the test here. Its
        /// message box lets further ticks run, so the test is ended only once.
        /// </summary>
        private void OnOffTimer_Tick(object sender, EventArgs e)
        {
            // The scan runs between SurspendReadThread and RestoreReadThread, and the restore
            // happens whatever the scan returns.
            SurspendReadThread();
            ScanI2CAddrDevID();
            RestoreReadThread();
            // EndOnOffTest sets byOnOffTestEn to 0, so ticks that arrive while m_bCanceled is
            // still true do not end the test a second time.
            if (m_bCanceled && m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn == 1)
            {
                EndOnOffTest();
            }
        }

        /// <summary>
        /// Writes the start or stop duty; InitParamBeforeDebug keeps this speed while byOnOffTestEn
        /// is 1.
        /// </summary>
        private void SetOnOffTestDuty(bool bStart)
        {
            // Only the speed byte changes. ExecuteDebugOperation sends the current settings, and
            // its result is not checked here.
            if (bStart) m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty;
            else m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty;
            ExecuteDebugOperation();
        }

        /// <summary>
        /// Counts a finished cycle. With checkBox_DirSwitch checked the next cycle runs the other
        /// way, as InitParamBeforeDebug then keeps byMotorDir.
        /// </summary>
        private void CountOnOffCycle()
        {
            // The count is shown at once in textBox_DoneCnt; OffTimer_Tick and the test thread
            // compare it with wTotalSetCnt.
            m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt++;
            textBox_DoneCnt.Text = m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt.ToString();
            if (checkBox_DirSwitch.IsChecked == true)
            {
                // XOR with 1 flips the low bit, so direction 0 becomes 1 and 1 becomes 0.
                m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir ^= 1;
            }
        }

        /// <summary>
        /// Ends the on/off test: the timers stop, byOnOffTestEn is cleared, ExecuteStopOperation
        /// stops the motor and polling and leaves the on/off op type, and the status bar is reset.
        /// </summary>
        private void EndOnOffTest()
        {
            // All three timers stop first, so no tick starts another phase or scan while the stop
            // runs.
            OnTimer.Stop();
            OffTimer.Stop();
            OnOffTimer.Stop();
            // Clearing the flag before ExecuteStopOperation also makes later OnOffTimer ticks skip
            // the end check.
            m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn = 0;
            ExecuteStopOperation();
            ResetStatusBar();
        }

        /// <summary>
        /// The background worker's loop returns -1 when cancelled (with e.Cancel set), 2 when the
        /// operation type cannot be set, and 1 when a read or link check fails. Each pass reads 64
        /// status bytes and decodes them into the fields timer_Tick displays.
        /// </summary>
        private int PollStatus(object sender, DoWorkEventArgs e)
        {
            // e.Argument must hold a boxed int, otherwise the cast throws before any device call.
            int i32Val = (int)e.Argument;
            int i32Ret = 0;
            byte byRet = 0;
            // Reset on every start, so a fault seen in an earlier run does not count toward the
            // zero-speed check below.
            m_byFaultCnt = 0;

            DllDebuggerAPI.S_ByteArrayDef s_StatusByteArray;
            s_StatusByteArray = new DllDebuggerAPI.S_ByteArrayDef();
            s_StatusByteArray.byStatusBuf = new byte[64];
            byte byTargetType = 0x01;
            byte byDevType = 0x02;
            // A failed call returns 2 before any register or status read.
            bool bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byTargetType, byDevType);
            if (bRet == false)
            {
                i32Ret = 2;
                return i32Ret;
            }

            DllDebuggerAPI.S_PreReg s_RegisterInfo;
            s_RegisterInfo = new DllDebuggerAPI.S_PreReg();
            s_RegisterInfo.adwRegAdd = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            s_RegisterInfo.adwRegVal = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];

            // Called once, before the first read.
            ClearStatusReg();

            int iSecCnt = 0;
            bool bFirstRun = false;
            while (true)
            {
                OutputDebugString("While true\r\n");
                try
                {
                    // Cancellation is checked once per pass, so a cancel waits for the current
                    // reads and any fault pause to finish.
                    if (bw.CancellationPending)
                    {
                        e.Cancel = true;
                        return -1;
                    }

                    bFirstRun = false;

                    uint dwDevSize = 64;

                    // The first recorded serial is used; with none recorded, a fixed fallback text
                    // is passed instead.
                    int iDevCnt = arrDeviceSN.Count();
                    string strDevSN;
                    if (0 != iDevCnt) strDevSN = arrDeviceSN.First();
                    else strDevSN = "Selmerel Device1";

                    // With _sTotalStepCnt at 0 or below the reads are skipped, i32Ret keeps its
                    // last value and the fields are decoded again from the buffer's last contents.
                    if (DllDebuggerAPI._sTotalStepCnt > 0)
                    {
                        dwDevSize = 2;
                        i32Ret = DllDebuggerAPI.DLL_GPLB32DownloaderGetNandID(strDevSN, dwDevSize, ref s_StatusByteArray, 2);
                        if (i32Ret == 0)
                        {
                            // The two bytes are combined high byte first: 0x01 and 0x2C give
                            // 0x012C.
                            m_wSpdCtrl = (ushort)(s_StatusByteArray.byStatusBuf[0] << 8);
                            m_wSpdCtrl |= s_StatusByteArray.byStatusBuf[1];
                        }
                        dwDevSize = 64;
                        // Up to three passes: read the status block, then ask for the link state.
                        // A link state other than 1 ends the passes with success. State 1 on the
                        // second pass triggers ScanI2CAddrDevID, and state 1 after that scan fails
                        // the run.
                        for (iSecCnt = 0; iSecCnt < 3; iSecCnt++)
                        {
                            i32Ret = DllDebuggerAPI.DLL_GPLB32DownloaderGetNandID(strDevSN, dwDevSize, ref s_StatusByteArray, 50);
                            if (i32Ret != 0)
                            {
                                // Every failure path calls RestoreReadThread before its message.
                                RestoreReadThread();
                                // With timed message boxes the loop breaks with the failing
                                // nonzero code still in i32Ret; the check below turns it into 1.
                                if (m_isExitMsgBoxAuto == true)
                                {
                                    MessageBoxTimeoutA(IntPtr.Zero, "usb communication fail.", "", 0, 0, AUTO_EXIT_MSG_BOX_TIME);
                                    break;
                                }
                                MessageBox.Show("usb communication fail.");
                                i32Ret = 1;
                                break;
                            }

                            // Cleared before GetCommStatusCmd so the test below sees only the
                            // value that call reports.
                            m_byCommunicationStatus = 0;
                            s_RegisterInfo.byRegisterNum = 2;
                            s_RegisterInfo.adwRegVal[0] = 0;
                            s_RegisterInfo.adwRegVal[1] = 1;
                            i32Ret = GetCommStatusCmd();
                            if (i32Ret != 0)
                            {
                                RestoreReadThread();
                                OutputDebugString("While--ret!=0--2\r\n");
                                if (m_isExitMsgBoxAuto == true)
                                {
                                    MessageBoxTimeoutA(IntPtr.Zero, "usb communication fail.", "", 0, 0, AUTO_EXIT_MSG_BOX_TIME);
                                    break;
                                }
                                MessageBox.Show("usb communication fail.");
                                i32Ret = 1;
                                break;
                            }
                            if (m_byCommunicationStatus == 1)
                            {
                                if (iSecCnt == 1)
                                {
                                    i32Ret = ScanI2CAddrDevID();
                                    if (i32Ret != 0)
                                    {
                                        if (m_isExitMsgBoxAuto == true)
                                        {
                                            MessageBoxTimeoutA(IntPtr.Zero, "usb communication fail.", "", 0, 0, AUTO_EXIT_MSG_BOX_TIME);
                                            break;
                                        }
                                        MessageBox.Show("usb communication fail.");
                                        i32Ret = 1;
                                        break;
                                    }
                                    // The link still reads 1 after a rescan, so the run stops with
                                    // 1.
                                    if (m_byCommunicationStatus == 1)
                                    {
                                        i32Ret = 1;// USR
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // A link state other than 1 is the normal exit, with i32Ret 0 from
                                // GetCommStatusCmd.
                                break;
                            }
                        }// for
                    }
                    // Only a zero result reaches the decoding below; any other result sets i32Test
                    // to 0 and ends the loop with 1.
                    if (i32Ret == 0)
                    {
                        i32Ret = 0;
                        i32Test = 1;
                    }
                    else
                    {
                        OutputDebugString("While--ret!=0--3\r\n");
                        i32Ret = 1;
                        i32Test = 0;
                        break;
                    }
                    // Layout of the 64-byte block: byte 0 motor status, byte 1 fault code, byte 48
                    // second fault code, and bytes 2 to 43 as high-byte-first pairs.
                    m_byMotorStatus = s_StatusByteArray.byStatusBuf[0];
                    m_byFaultStatus = s_StatusByteArray.byStatusBuf[1];

                    m_byFaultStatus2 = s_StatusByteArray.byStatusBuf[48];

                    // Example: bytes 4 and 5 of 0x40 and 0x00 give 0x4000 = 16384, which
                    // timer_Tick scales to half of m_fMotorSpeedBase.
                    m_wRunningSpeed = s_StatusByteArray.byStatusBuf[4];
                    m_wRunningSpeed = (ushort)((m_wRunningSpeed << 8) | s_StatusByteArray.byStatusBuf[5]);
                    // Omega shows the same value as the running speed.
                    m_wOmega = m_wRunningSpeed;//temp
                    m_wTheta = s_StatusByteArray.byStatusBuf[2];
                    m_wTheta = (ushort)((m_wTheta << 8) | s_StatusByteArray.byStatusBuf[3]);
                    m_wUDCVal = s_StatusByteArray.byStatusBuf[6];
                    m_wUDCVal = (ushort)((m_wUDCVal << 8) | s_StatusByteArray.byStatusBuf[7]);
                    m_wIPDPositionVal = s_StatusByteArray.byStatusBuf[8];
                    m_wIPDPositionVal = (ushort)((m_wIPDPositionVal << 8) | s_StatusByteArray.byStatusBuf[9]);
                    m_wWOUTVal = s_StatusByteArray.byStatusBuf[10];
                    m_wWOUTVal = (ushort)((m_wWOUTVal << 8) | s_StatusByteArray.byStatusBuf[11]);
                    m_wUQVal = s_StatusByteArray.byStatusBuf[12];
                    m_wUQVal = (ushort)((m_wUQVal << 8) | s_StatusByteArray.byStatusBuf[13]);
                    m_wUDVal = s_StatusByteArray.byStatusBuf[14];
                    m_wUDVal = (ushort)((m_wUDVal << 8) | s_StatusByteArray.byStatusBuf[15]);
                    m_wIA_MaxVal = s_StatusByteArray.byStatusBuf[16];
                    m_wIA_MaxVal = (ushort)((m_wIA_MaxVal << 8) | s_StatusByteArray.byStatusBuf[17]);
                    m_wIB_MaxVal = s_StatusByteArray.byStatusBuf[18];
                    m_wIB_MaxVal = (ushort)((m_wIB_MaxVal << 8) | s_StatusByteArray.byStatusBuf[19]);
                    m_wIC_MaxVal = s_StatusByteArray.byStatusBuf[20];
                    m_wIC_MaxVal = (ushort)((m_wIC_MaxVal << 8) | s_StatusByteArray.byStatusBuf[21]);
                    m_wIA_ARefVal = s_StatusByteArray.byStatusBuf[22];
                    m_wIA_ARefVal = (ushort)((m_wIA_ARefVal << 8) | s_StatusByteArray.byStatusBuf[23]);
                    m_wIB_ARefVal = s_StatusByteArray.byStatusBuf[24];
                    m_wIB_ARefVal = (ushort)((m_wIB_ARefVal << 8) | s_StatusByteArray.byStatusBuf[25]);
                    m_wIC_ARefVal = s_StatusByteArray.byStatusBuf[26];
                    m_wIC_ARefVal = (ushort)((m_wIC_ARefVal << 8) | s_StatusByteArray.byStatusBuf[27]);
                    m_wEmfVal = s_StatusByteArray.byStatusBuf[28];
                    m_wEmfVal = (ushort)((m_wEmfVal << 8) | s_StatusByteArray.byStatusBuf[29]);
                    m_wPwmReal = s_StatusByteArray.byStatusBuf[30];
                    m_wPwmReal = (ushort)((m_wPwmReal << 8) | s_StatusByteArray.byStatusBuf[31]);
                    m_wIQFDBVal = s_StatusByteArray.byStatusBuf[32];
                    m_wIQFDBVal = (ushort)((m_wIQFDBVal << 8) | s_StatusByteArray.byStatusBuf[33]);
                    m_wTimArrVal = s_StatusByteArray.byStatusBuf[34];
                    m_wTimArrVal = (ushort)((m_wTimArrVal << 8) | s_StatusByteArray.byStatusBuf[35]);
                    m_wTrip = s_StatusByteArray.byStatusBuf[36];
                    m_wTrip = (ushort)((m_wTrip << 8) | s_StatusByteArray.byStatusBuf[37]);
                    m_wPower = s_StatusByteArray.byStatusBuf[38];
                    m_wPower = (ushort)((m_wPower << 8) | s_StatusByteArray.byStatusBuf[39]);
                    m_wHallOmega = s_StatusByteArray.byStatusBuf[40];
                    m_wHallOmega = (ushort)((m_wHallOmega << 8) | s_StatusByteArray.byStatusBuf[41]);
                    m_wRsv = s_StatusByteArray.byStatusBuf[42];
                    m_wRsv = (ushort)((m_wRsv << 8) | s_StatusByteArray.byStatusBuf[43]);

                    // After a fault has been seen, zero speed sets i32Ret to 1. It ends the loop
                    // at the check above only if no later step overwrites it first; the next
                    // pass's reads or status 7 below can reset it to 0.
                    if (m_byFaultCnt == 1 && m_wRunningSpeed == 0)
                    {
                        OutputDebugString("While--ret!=0--4\r\n");
                        i32Ret = 1;
                    }

                    if (m_byMotorStatus == 7)
                    {
                        OutputDebugString("While--ms fault\r\n");
                        i32Ret = 0;
                        // Fault codes 4 and 8 pause this thread for 800 ms and other faults for
                        // 5000 ms; outside status 7 the loop has no pause and is paced only by the
                        // device calls.
                        if (m_byFaultStatus == 4 || m_byFaultStatus == 8)
                        {
                            OutputDebugString("While--U/O vol\r\n");
                            Thread.Sleep(800);
                        }
                        else
                        {
                            Thread.Sleep(5000);
                        }
                        // Marks that a fault has been seen in this run, which arms the zero-speed
                        // check above; the fault code is kept in m_byPreFaultCode.
                        m_byFaultCnt = 1;
                        m_byPreFaultCode = m_byFaultStatus;
                    }
                }
                catch (Exception ex)
                {
                }

            }// while(Loop Control)
            return i32Ret;
        }

        /// <summary>
        /// timeThread body: the on/off test without the timers. It parks itself suspended until
        /// btn_OnOffTest_Click or Window_Closing resumes it, and reaches the window only through
        /// its Dispatcher. Window_Closing ends it with m_bFinishedTest.
        /// </summary>
        private void OnOffTestThreadProc()
        {
            // m_bFinishedTest is the only exit. With it false the thread runs a test, then
            // suspends again and waits for the next resume.
            while (!m_bFinishedTest)
            {
                Thread.CurrentThread.Suspend();
                // Stop conditions are checked only between cycles, so a cancel or close takes
                // effect after the current start and stop sleeps end.
                while (!m_bFinishedTest && !m_bCanceled
                    && m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt < m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt)
                {
                    // Dispatcher.Invoke runs the duty change on the window's thread and waits for
                    // it, so each write is complete before the sleep starts.
                    Dispatcher.Invoke(new Action(() => SetOnOffTestDuty(true)));
                    // Durations are seconds: byStartDuration 5 sleeps 5 × 1000 = 5000 ms.
                    Thread.Sleep(m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration * 1000);
                    Dispatcher.Invoke(new Action(() => SetOnOffTestDuty(false)));
                    Thread.Sleep(m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration * 1000);
                    Dispatcher.Invoke(new Action(CountOnOffCycle));
                }
                // A close skips EndOnOffTest; a cancel or a completed count ends the test through
                // the window's thread.
                if (!m_bFinishedTest)
                {
                    Dispatcher.Invoke(new Action(EndOnOffTest));
                }
            }
        }
    }
}
