using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
namespace TelviLix
{
	public partial class MainWindow : Window
	{
		/// <summary>
		/// Shared layout for the FT8161N and FS9336 variants. It hides the ITRIP source and
		/// re-trigger options, collapses LcpDa and OcpMod, and moves the remaining rows up so no
		/// gaps appear.
		/// </summary>
		public void FT8161NAndFS9336Common()
		{
            //标题
            label_ItripSrc.IsEnabled = false;
            label_ItripSrc.Visibility = Visibility.Hidden;
            //控制内容
            radioBtn_ItripSrc0.Visibility = Visibility.Hidden;
            radioBtn_ItripSrc1.Visibility = Visibility.Hidden;
            //标题
            label_IripRe.IsEnabled = false;
            label_IripRe.Visibility = Visibility.Hidden;
            //控制内容
            radioBtn_IripRe0.IsEnabled = false;
            radioBtn_IripRe0.Visibility = Visibility.Hidden;
            // The hidden re-trigger option still keeps option 1 selected.
            radioBtn_IripRe1.IsChecked = true;
            radioBtn_IripRe1.IsEnabled = false;
            radioBtn_IripRe1.Visibility = Visibility.Hidden;
            //标题
            label_LcpDa.IsEnabled = false;
            //控制内容
            if(!this.inOpenMode)
            {
                // In open mode the slider keeps the value loaded from the file. Otherwise it is
                // zeroed before being disabled.
                this.slider_LcpDa.Value = 0.0;
            }
            slider_LcpDa.IsEnabled = false;
            textBox_LcpDa.IsEnabled = false;
            label_LcpDaCalcul.IsEnabled = false;
            label_LimitEn.IsEnabled = true;
            label_LimitEn.Visibility = Visibility.Visible;
            com_LimitEn.IsEnabled = true;
            com_LimitEn.Visibility = Visibility.Visible;
            label_LimitEn.SetValue(Grid.RowProperty, 6);
            label_LimitEn.SetValue(Grid.ColumnProperty, 0);
            com_LimitEn.SetValue(Grid.RowProperty, 6);
            com_LimitEn.SetValue(Grid.ColumnProperty, 1);
            com_LimitEn.Width = 80;
            com_LimitEn.HorizontalAlignment = HorizontalAlignment.Left;
            label_LimitMod.SetValue(Grid.RowProperty, 7);
            uniform_LimitMod.SetValue(Grid.RowProperty, 7);
            label_LimitITrip.SetValue(Grid.RowProperty, 7);
            slider_LimitITrip.SetValue(Grid.RowProperty, 7);
            textBox_LimitITrip.SetValue(Grid.RowProperty, 7);
            label_LimitITripCalcul.SetValue(Grid.RowProperty, 7);
            label_LcpDa.SetValue(Grid.RowProperty, 9);
            slider_LcpDa.SetValue(Grid.RowProperty, 9);
            textBox_LcpDa.SetValue(Grid.RowProperty, 9);
            label_LcpDaCalcul.SetValue(Grid.RowProperty, 9);
            label_LcpDa.Visibility = Visibility.Collapsed;
            slider_LcpDa.Visibility = Visibility.Collapsed;
            textBox_LcpDa.Visibility = Visibility.Collapsed;
            label_LcpDaCalcul.Visibility = Visibility.Collapsed;
            label_LcpSel.SetValue(Grid.RowProperty, 8);
            label_LcpSel.SetValue(Grid.ColumnProperty, 2);
            comboBox_LcpSel.SetValue(Grid.RowProperty, 8);
            comboBox_LcpSel.SetValue(Grid.ColumnProperty, 2);
            label_OcpDis.SetValue(Grid.RowProperty , 8);
            uniform_OcpDis.SetValue(Grid.RowProperty, 8);
            label_OcpDa.SetValue(Grid.RowProperty, 9);
            textBox_OcpDa.SetValue(Grid.RowProperty, 9);
            textBlock_OcpDa_Voltage.SetValue(Grid.RowProperty, 9);
            label_OcpMod.SetValue(Grid.RowProperty, 10);
            uniform_OcpMod.SetValue(Grid.RowProperty, 10);
            label_OcpMod.Visibility = Visibility.Collapsed;
            uniform_OcpMod.Visibility = Visibility.Collapsed;
            label_OcpSel.SetValue(Grid.RowProperty, 10);
            uniform_OcpSel.SetValue(Grid.RowProperty, 10);
            label_OuvpThr.SetValue(Grid.RowProperty, 11);
            uniform_OuvpThr.SetValue(Grid.RowProperty, 11);
            label_OvpThr.SetValue(Grid.RowProperty, 12);
            slider_OvpThr.SetValue(Grid.RowProperty, 12);
            textBox_OvpThr.SetValue(Grid.RowProperty, 12);
            label_OvpThrUnit.SetValue(Grid.RowProperty, 12);
            label_UvpThr.SetValue(Grid.RowProperty, 13);
            slider_UvpThr.SetValue(Grid.RowProperty, 13);
            textBox_UvpThr.SetValue(Grid.RowProperty, 13);
            label_UvpThrUnit.SetValue(Grid.RowProperty , 13);
            label_OtpDis.SetValue(Grid.RowProperty, 14);
            uniform_OtpDis.SetValue(Grid.RowProperty, 14);
            label_OtpAdj.SetValue(Grid.RowProperty, 14);
            comboBox_OtpAdj.SetValue(Grid.RowProperty, 14);
            label_LtpSel.SetValue(Grid.RowProperty, 15);
            comboBox_LtpSel.SetValue(Grid.RowProperty, 15);
            label_LtpAdj.SetValue(Grid.RowProperty, 15);
            comboBox_LtpAdj.SetValue(Grid.RowProperty, 15);
            uvlo_dis.SetValue(Grid.RowProperty, 16);
            uvlo_dis.SetValue(Grid.ColumnProperty, 0);
            comboBox_uvlo_dis.SetValue(Grid.RowProperty, 16);
            comboBox_uvlo_dis.SetValue(Grid.ColumnProperty, 0);
            // The combo shares column 0 with the uvlo_dis label, and the left margin places it
            // beside the label rather than on top of it.
            comboBox_uvlo_dis.Margin = new Thickness(70, 00, 00, 00);
            //LIMIT_MOD control enable
            this.radioBtn_LimitMod1.IsEnabled = false;
            this.radioBtn_LimitMod2.IsEnabled = false;
            // LimitMod3 and LimitMod4 exclude each other: the checked one disables the other. With
            // neither checked, their enable state is left untouched.
            if(this.radioBtn_LimitMod3.IsChecked == true)
            {
                this.radioBtn_LimitMod4.IsEnabled = false;
            }
            if(this.radioBtn_LimitMod4.IsChecked == true)
            {
                this.radioBtn_LimitMod3.IsEnabled = false;
            }
            //OCP_MOD control enable
            this.radioBtn_OcpMod2.IsEnabled = false;
            this.radioBtn_OcpMod2.Visibility = Visibility.Hidden;
        }
        private void textBox_SlvID_LostFocus(object sender, RoutedEventArgs e)
        {
            // LostFocus also fires while the window closes. Skipping it then avoids a message box
            // during shutdown.
            if (!this.m_isWindowClosing)
            {
                int iRet = 0;
                string strSlvID = this.textBox_SlvID.Text;
                try
                {
                    // Throws on empty text, non-hex characters or values above 0xFF, and accepts a
                    // leading "0x". Values 0x80..0xFF parse but are refused below, keeping the ID
                    // to 7 bits.
                    byte byVal = Convert.ToByte(strSlvID, 16);
                    if (byVal > 127)
                    {
                        MessageBox.Show("invalid value, please input hex format integer between 0x00 and 0x7F.");
                        iRet = 1;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("invalid value, please input hex format integer between 0x00 and 0x7F.");
                    iRet = 1;
                }
                if (iRet != 0)
                {
                    // Restores the last good ID, either from the loaded configuration (e.g. 5 is
                    // shown as "0x05") or otherwise from the resource default.
                    if (this.m_byIsLoadDefault == 1)
                    {
                        byte bySlaveId = this.m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;
                        this.textBox_SlvID.Text = string.Format("0x{0:X2}", bySlaveId);
                    }
                    else
                    {
                        this.textBox_SlvID.Text = (string)this.FindResource("Cfg_UserCfgSlvID");
                    }
                }
            }
        }
        private void textBox_UID1_LostFocus(object sender, RoutedEventArgs e)
        {
        }
        private void btnDebug_Click(object sender, RoutedEventArgs e)
        {
            this.m_eBtnOptType = E_BtnOptType.eBtn_OPT_DEBUG;
            // Set before the CSV record and ExecuteDebugOperation, which checks debuggingClick.
            debuggingClick = true;
            m_blRecord = true;
            RecordSpeedFaultCodeCSV();
            ExecuteDebugOperation();
        }
        /// <summary>
        /// Starts the on/off test: with checkBox_EnNewOnOffTest checked the OnTimer/OffTimer pair
        /// runs the cycles and OnOffTimer checks the link, otherwise timeThread runs them. A click
        /// while the test runs sets m_bCanceled, which ends it. The running test is told by the op
        /// type, since byOnOffTestEn is saved with the config.
        /// </summary>
        private void btn_OnOffTest_Click(object sender, RoutedEventArgs e)
        {
            if (this.m_eBtnOptType == E_BtnOptType.eBtn_OPT_ON_OFF_TEST)
            {
                m_bCanceled = true;
                return;
            }
            // Reads the start/stop duty, both durations (in seconds) and the total count.
            this.ConverUIToParam();
            this.m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt = 0;
            this.m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt = 0;
            this.textBox_DoneCnt.Text = "0";
            this.textBox_FailCnt.Text = "0";
            failedTimes = 0;
            m_bCanceled = false;
            m_byOldFaultVal = 0;
            this.m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn = 1;
            this.m_eBtnOptType = E_BtnOptType.eBtn_OPT_ON_OFF_TEST;
            // timer_Tick counts the faults from the values the polling worker reads.
            if (!bw.IsBusy)
            {
                btnStartBw_Click(sender, e);
            }
            if (checkBox_EnNewOnOffTest.IsChecked == true)
            {
                OnTimer.Interval = TimeSpan.FromSeconds(this.m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration);
                OffTimer.Interval = TimeSpan.FromSeconds(this.m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration);
                OnOffTimer.Interval = TimeSpan.FromSeconds(1);
                SetOnOffTestDuty(true);
                OnTimer.Start();
                OnOffTimer.Start();
            }
            else if (timeThread.ThreadState == System.Threading.ThreadState.Suspended)
            {
                timeThread.Resume();
            }
        }
        private int ExecuteDebugOperation()
        {
            int iRet = 0;
            // The identity check runs only when this is not the first launch and the call came
            // from the Debug button. Otherwise the operation goes straight to ExecuteDebugOpt.
            if (!this.thefirstLaunch && this.debuggingClick)
            {
                // Single-register read of address 0x86. A failed read, or a value other than
                // theRegisterDeivceID, stops here before any settings are written.
                DllDebuggerAPI.S_PreReg s_PreReg = new DllDebuggerAPI.S_PreReg();
                s_PreReg.adwRegAdd = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
                s_PreReg.adwRegVal = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
                s_PreReg.byRegisterNum = 1;
                s_PreReg.adwRegAdd[0] = 0x86;
                s_PreReg.adwRegVal[0] = 0;
                byte byTargetType = 0x13;
                byte byDevType = 0x13;
                DllDebuggerAPI.DLL_GPLB32SetOptType(byTargetType, byDevType);
                iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref s_PreReg);
                if (iRet != 0 || this.theRegisterDeivceID != s_PreReg.adwRegVal[0])
                {
                    MessageBox.Show("Devices Error", "Warning", MessageBoxButton.OK);
                    return iRet;
                }
            }

            // Success sets m_byDebugFlag. The written register list is logged only when simulated
            // communication is checked.
            iRet = ExecuteDebugOpt();
            if (iRet == 0)
            {
                this.m_byDebugFlag = 1;
                if (this.checkBox_SimulateComm.IsChecked == true)
                {
                    LogWriteDataToTxt();
                }
            }
            return iRet;
        }

        /// <summary>
        /// Builds the 62-entry register list through InitParamBeforeDebug and writes it with the
        /// op type and write command StopMotor uses, polling suspended meanwhile. 0 = done, 2 = the
        /// op type could not be set, else the InitParamBeforeDebug or pass-through result.
        /// </summary>
        private int ExecuteDebugOpt()
        {
            int iRet = InitParamBeforeDebug();
            if (iRet != 0)
            {
                return iRet;
            }
            SurspendReadThread();
            byte byTargetType = 1;
            byte byDevType = 2;
            if (!DllDebuggerAPI.DLL_GPLB32SetOptType(byTargetType, byDevType))
            {
                RestoreReadThread();
                return 2;
            }
            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x01, ref this.sPreReg);//Write
            RestoreReadThread();
            return iRet;
        }

        /// <summary>
        /// Stops the data upload and the motor from the host: speed control 0 goes out through the
        /// debug write (the STOP type keeps it 0 in InitParamBeforeDebug), then the speed/fault
        /// record is closed and polling is cancelled.
        /// </summary>
        private int ExecuteStopOperation()
        {
            this.m_eBtnOptType = E_BtnOptType.eBtn_OPT_STOP;
            this.m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = 0;
            int iRet = ExecuteDebugOpt();
            if (iRet == 0)
            {
                this.m_byDebugFlag = 0;
            }
            // Cleared before the close, so timer_Tick writes no row to the closed file.
            m_blRecord = false;
            if (sw != null)
            {
                sw.Close();
                sw = null;
            }
            CancelBackWorker();
            // The cancelled worker may end before it reads again, so the stop is shown here.
            if (iRet == 0) ClearStatusReg();
            return iRet;
        }

        private bool LogWriteDataToTxt()
        {
            bool result = true;
            // Copies into fresh arrays so the dump is a snapshot of sPreReg at this moment.
            // byRegisterNum must not exceed 384.
            DllDebuggerAPI.S_PreReg s_PreReg = new DllDebuggerAPI.S_PreReg();
            s_PreReg.adwRegAdd = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            s_PreReg.adwRegVal = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            int i = 0;
            s_PreReg.byRegisterNum = sPreReg.byRegisterNum;
            for (i = 0; i < sPreReg.byRegisterNum; i++)
            {
                s_PreReg.adwRegAdd[i] = sPreReg.adwRegAdd[i];
                s_PreReg.adwRegVal[i] = sPreReg.adwRegVal[i];
            }

            string RegFilePath = System.Environment.CurrentDirectory + "\\log\\logWriteReg.txt";
            WriteArrayToTxt(s_PreReg, RegFilePath);
            return result;
        }

        public bool LogReadDataToTxt()
        {
            bool result = true;
            DllDebuggerAPI.S_PreReg s_PreReg = new DllDebuggerAPI.S_PreReg();
            s_PreReg.adwRegAdd = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            s_PreReg.adwRegVal = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            int i = 0;
            s_PreReg.byRegisterNum = sPreReg.byRegisterNum;
            for (i = 0; i < sPreReg.byRegisterNum; i++)
            {
                s_PreReg.adwRegAdd[i] = 0;
                s_PreReg.adwRegVal[i] = 0;
                s_PreReg.adwRegAdd[i] = sPreReg.adwRegAdd[i];
                s_PreReg.adwRegVal[i] = sPreReg.adwRegVal[i];
            }

            string RegFilePath = System.Environment.CurrentDirectory + "\\log\\logReadReg.txt";
            WriteArrayToTxt(s_PreReg, RegFilePath);
            return result;
        }

        private bool LogWriteEfuseToTxt()
        {
            bool result = true;
            DllDebuggerAPI.S_PreReg s_PreReg = new DllDebuggerAPI.S_PreReg();
            s_PreReg.adwRegAdd = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            s_PreReg.adwRegVal = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            int i = 0;
            s_PreReg.byRegisterNum = sPreRReg.byRegisterNum;
            for (i = 0; i < sPreRReg.byRegisterNum; i++)
            {
                s_PreReg.adwRegAdd[i] = sPreRReg.adwRegAdd[i];
                s_PreReg.adwRegVal[i] = sPreRReg.adwRegVal[i];
            }

            string RegFilePath = System.Environment.CurrentDirectory + "\\log\\logWriteEfuse.txt";
            WriteArrayToTxt(s_PreReg, RegFilePath);
            return result;
        }

        private bool LogReadEfueToTxt()
        {
            bool result = true;
            DllDebuggerAPI.S_PreReg s_PreReg = new DllDebuggerAPI.S_PreReg();
            s_PreReg.adwRegAdd = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            s_PreReg.adwRegVal = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];
            int i = 0;
            s_PreReg.byRegisterNum = sPreRReg.byRegisterNum;
            for (i = 0; i < sPreRReg.byRegisterNum; i++)
            {
                s_PreReg.adwRegAdd[i] = sPreRReg.adwRegAdd[i];
                // Addresses come from sPreRReg but values come from the efuse read-back array,
                // index for index.
                s_PreReg.adwRegVal[i] = m_byREfuseArr[i];
            }

            string RegFilePath = System.Environment.CurrentDirectory + "\\log\\logReadEfuse.txt";
            WriteArrayToTxt(s_PreReg, RegFilePath);
            return result;
        }

        /// <summary>
        /// Opens sw, a new log\SpeedFaultCode_yyyyMMdd_HHmmss.csv with a header row, to which
        /// timer_Tick appends a row per tick while m_blRecord is true. If it cannot be opened,
        /// m_blRecord goes false so the tick still updates the display.
        /// </summary>
        private void RecordSpeedFaultCodeCSV()
        {
            try
            {
                // A second Debug click starts a new file; the previous one is closed first.
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
                string strCsvPath = string.Format("{0}\\log\\SpeedFaultCode_{1:yyyyMMdd_HHmmss}.csv", System.Environment.CurrentDirectory, DateTime.Now);
                sw = new StreamWriter(strCsvPath);
                sw.WriteLine("Time,MotorStatus,Speed,FaultCode,FaultCode2");
                sw.Flush();
            }
            catch (Exception)
            {
                m_blRecord = false;
            }
        }

        private bool ArrayToTxt(string[] array, string path)
        {
            bool result;
            if (path == null || array == null)
            {
                result = false;
            }
            else
            {
                try
                {
                    string text = "";
                    for (int i = 0; i < array.Length; i++)
                    {
                        text += array[i];
                        text += "|";
                    }
                    // Removes the trailing '|'. An empty array makes Length - 1 negative, so
                    // Substring throws and the method returns false.
                    text = text.Substring(0, text.Length - 1);
                    FileStream fileStream = new FileStream(path, FileMode.Create);
                    StreamWriter streamWriter = new StreamWriter(fileStream);
                    streamWriter.Write(text);
                    streamWriter.Flush();
                    streamWriter.Close();
                    fileStream.Close();
                    result = true;
                }
                catch (Exception)
                {
                    result = false;
                }
            }
            return result;
        }
        private string[] TxtToArray(string path)
        {
            string[] result;
            if (path == null)
            {
                result = null;
            }
            else
            {
                try
                {
                    string text = "";
                    StreamReader streamReader = new StreamReader(path);
                    text = streamReader.ReadToEnd();
                    streamReader.Close();
                    // Inverse of ArrayToTxt. An empty file gives one empty string and a missing
                    // file gives null.
                    result = text.Split('|');
                }
                catch (Exception)
                {
                    result = null;
                }
            }
            return result;
        }

        private bool WriteArrayToTxt(DllDebuggerAPI.S_PreReg sPregParm, string path)
        {
            bool result;
            if (path == null)
            {
                result = false;
            }
            else
            {
                try
                {
                    string text = "";
                    text += "        SelmerelTech  FT8215  Debugger    \r\n";
                    text += "----------------------------------------------------------------\r\n";
                    text += "      Type      Value";
                    text += "\r\n";
                    text += "----------------------------------------------------------------\r\n";
                    for (int i = 0; i < sPregParm.byRegisterNum; i++)
                    {
                        // Address and value are cut to their low byte, e.g. value 0x1A5 at address
                        // 134 is written as "   Reg[0x86] =  0xA5".
                        text += string.Format("   Reg[0x{0:X2}]", (byte)sPregParm.adwRegAdd[i]);
                        text += " = ";
                        text += string.Format(" 0x{0:X2}", (byte)sPregParm.adwRegVal[i]);
                        text += "\r\n";
                    }
                    // Drops the final '\n', so the file ends in '\r'. With no registers this trims
                    // the header's last line break instead.
                    text = text.Substring(0, text.Length - 1);
                    // FileMode.Create overwrites an earlier dump. If the log folder does not exist
                    // the constructor throws and the method returns false.
                    FileStream fileStream = new FileStream(path, FileMode.Create);
                    StreamWriter streamWriter = new StreamWriter(fileStream);
                    streamWriter.Write(text);
                    streamWriter.Flush();
                    streamWriter.Close();
                    fileStream.Close();
                    result = true;
                }
                catch (Exception)
                {
                    result = false;
                }
            }
            return result;
        }
        private string[] ReadTxtToArray(string path)
        {
            string[] result;
            if (path == null)
            {
                result = null;
            }
            else
            {
                try
                {
                    string text = "";
                    StreamReader streamReader = new StreamReader(path);
                    text = streamReader.ReadToEnd();
                    streamReader.Close();
                    result = text.Split('|');
                }
                catch (Exception)
                {
                    result = null;
                }
            }
            return result;
        }
        private void LimitModEnanle()
        {
            // Applies only in sensor mode 1. Other modes leave ITripRe and ItripSrc unchanged.
            if (this.m_i16SensorMode == (short)enMotoTypeSel.sen_hall)
            {
                // IsChecked != false also counts an indeterminate (null) button as checked.
                bool bLimitModSet = this.radioBtn_LimitMod1.IsChecked != false
                    || this.radioBtn_LimitMod2.IsChecked != false
                    || this.radioBtn_LimitMod3.IsChecked != false;
                // Runs only when none of LimitMod1..3 is set. ITripRe is forced to 1, and ItripSrc
                // follows the Hall sensorless enable: 1 if checked, else 0. UI and parameter are
                // set together so they stay in step.
                if (!bLimitModSet)
                {
                    this.radioBtn_IripRe1.IsChecked = true;
                    this.m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                    //增加无感使能不为1，Itripsrc选1
                    if (this.radioBtn_HallSvMdEn.IsChecked == true)
                    {
                        this.radioBtn_ItripSrc1.IsChecked = true;
                        this.m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
                    }
                    else
                    {
                        this.radioBtn_ItripSrc0.IsChecked = true;
                        this.m_sMotorParamCfg.m_sRunCfg.byItripSrc = 0;
                    }
                }
            }
        }
        private int InitParamBeforeDebug()
        {
            // Read before ConverUIToParam, which may overwrite these fields, so they can be put
            // back below.
            byte bySpdCtrl = this.m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl;
            byte byMotorDir = this.m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir;
            this.ConverUIToParam();
            // This holds when the on/off test is enabled or the button is Stop. Speed control then
            // keeps its value from before ConverUIToParam instead of the UI value.
            if (this.m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn == 1 || this.m_eBtnOptType == E_BtnOptType.eBtn_OPT_STOP)
            {
                this.m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = bySpdCtrl;
                //增加方向切换控制
                // An indeterminate (null) box counts as unchecked, so direction is then taken from
                // the UI.
                if (checkBox_DirSwitch.IsChecked == true)
                {
                    this.m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir = byMotorDir;
                }
            }
            // On failure this returns 1 before touching sPreReg, so the previous register list
            // stays as it was.
            if (!this.CalculateParam())
            {
                return 1;
            }
            int i = 0;
            // Layout of the 62 entries: index 0..56 maps to addresses 0x85..0xBD (index 10 goes to
            // 0x8F), and index 57..61 maps to addresses 4, 6, 2, 3 and 0xF2. Each value comes from
            // m_byEfuseArr at the same index, so that array and both sPreReg arrays need at least
            // 62 slots.
            this.sPreReg.byRegisterNum = 62;
            uint dwRegAdd = 0;
            for (i = 0; i < this.sPreReg.byRegisterNum; i++)
            {
                if (i <= 56)
                {
                    this.sPreReg.adwRegAdd[i] = (uint)(0x85 + i);
                    this.sPreReg.adwRegVal[i] = this.m_byEfuseArr[i];
                }
                else
                {
                    switch (i)
                    {
                        case 57:
                            dwRegAdd = 4;
                            break;
                        case 58:
                            dwRegAdd = 6;
                            break;
                        case 59:
                            dwRegAdd = 2;
                            break;
                        case 60:
                            dwRegAdd = 3;
                            break;
                        // Reached only for index 61.
                        default:
                            dwRegAdd = 0xF2;
                            break;
                    }
                    this.sPreReg.adwRegAdd[i] = dwRegAdd;
                    this.sPreReg.adwRegVal[i] = this.m_byEfuseArr[i];
                }
            }
            return 0;
        }

        /// <summary>
        /// Encodes m_sMotorParamCfg and m_paramClass into m_byEfuseArr[0..61], the values
        /// InitParamBeforeDebug sends to registers 0x85..0xBD, 4, 6, 2, 3 and 0xF2. The fields
        /// are packed LSB first in the order of the PutEfuseBits calls, each saturated at the
        /// width given there:
        ///   0x85       the special-register disable/select bits
        ///   0x86       LRev, OutMap, OvpSel in bits 4..6, as btn_ReadID_Click decodes them
        ///   0x87       UID1; 0x88 UVLO disable in bit 0 and the slave ID above it, as WriteChipIDReg
        ///   0x89-0xBB  all other settings in struct field order (the lock enables in the bit
        ///              order of N26[16..19], CmpModeSel 2 bits wide as N26[25:24]). A quantity
        ///              is the high byte of its Q15 fraction of a full scale (0x80 = full scale):
        ///              m_fMotorSpeedBase for speeds, as timer_Tick shows them; the current base
        ///              through GetIValue; m_fMotorVoltageBase for EMFs; wFreqBase for
        ///              frequencies; 100 for duties; 360 for angles; 16 for gains and dead time;
        ///              the sample rate for angle steps 2*pi*f/fs. R and L go as R*Ts/L, the EMF
        ///              constant as its EMF at wFreqBase. The curve limits and the start value
        ///              follow byControlMode.
        ///   0xBC, 0xBD byAddr_BC, byAddr_BD
        ///   reg 4, 6   motor direction, PWM enable, debug mode; FOC debug selects FDS0, FDS1
        ///   reg 2, 3   speed command bySpdCtrl / 256 as Q15, high byte first
        ///   0xF2       1 while the speed is set over I2C
        /// Not written: the on/off test settings (host side), byPreCtrlMode (a copy of
        /// byControlMode), m_paramClass.UvloSel and LcpDa (copies of byUvloSel and byLcpDa).
        /// Always returns true: a value beyond its field goes as the field's maximum, so every write
        /// carries the settings and the speed command.
        /// </summary>
        private bool CalculateParam()
        {
            ParamStructureDef.S_MotorParamHwCfg sHw = this.m_sMotorParamCfg.m_sMotorParamHwCfg;
            ParamStructureDef.S_FocParamCfg sFoc = this.m_sMotorParamCfg.m_sFocParamCfg;
            ParamStructureDef.S_IpdAlignCfg sIpd = this.m_sMotorParamCfg.m_sIpdAlignCfg;
            ParamStructureDef.S_StartCfg sStart = this.m_sMotorParamCfg.m_sStartCfg;
            ParamStructureDef.S_RunCfg sRun = this.m_sMotorParamCfg.m_sRunCfg;
            ParamStructureDef.S_WindHandleCfg sWind = this.m_sMotorParamCfg.m_sWindHandleCfg;
            ParamStructureDef.S_OhterCfg sOther = this.m_sMotorParamCfg.m_sOhterCfg;
            ParamStructureDef.S_ExtendCfg sExt = this.m_sMotorParamCfg.m_sExtendCfg;
            ParamStructureDef.S_ProtectCfg sProt = this.m_sMotorParamCfg.m_sProtectCfg;
            ParamStructureDef.S_TargetSpdCurve sCurve = this.m_sMotorParamCfg.m_sTargetSpdCurve;
            ParamStructureDef.S_SpecialRegCfg sSpec = this.m_sMotorParamCfg.m_eSpecialRegCfg;
            ParamStructureDef.S_UserStatusInfoCfg sUser = this.m_sMotorParamCfg.m_sUserStatusInfoCfg;
            ParamStructureDef.S_OtherParamS5Cfg sS5 = this.m_sMotorParamCfg.m_sOtherParamS5Cfg;
            ParamStructureDef.S_HallLAMfpCfg sLa = this.m_sMotorParamCfg.m_sHallLAMfpCfg;
            ParamStructureDef.S_HallParamCfg sHall = this.m_sMotorParamCfg.m_sHallParamCfg;

            // The bases are recomputed from the current settings, as the min/max checks do.
            m_fMotorVoltageBase = 0;
            m_fMotorCurrentBase = 0;
            m_fMotorSpeedBase = 0;
            CacluCurrenAndSpeedBase();

            UInt32 uiStart = GetIValue(sStart.fStartCurrent) >> 8;
            UInt32 uiMin = 0;
            UInt32 uiMax = 0;
            byte byPowerSel = 0;
            switch (sStart.byControlMode)
            {
                case Voltage_LOOP:
                    uiStart = GetBaseQ7Val(sStart.fStartDutys, 100);
                    uiMin = GetBaseQ7Val(sCurve.fMinSpeedVol, 100);
                    uiMax = GetBaseQ7Val(sCurve.fMaxSpeedVol, 100);
                    break;
                case Current_LOOP:
                    uiMin = GetIValue(sCurve.fMinCurrent) >> 8;
                    uiMax = GetIValue(sCurve.fMaxCurrent) >> 8;
                    break;
                case Speed_LOOP:
                    uiMin = GetBaseQ7Val(sCurve.wMinSpeed, m_fMotorSpeedBase);
                    uiMax = GetBaseQ7Val(sCurve.wMaxSpeed, m_fMotorSpeedBase);
                    break;
                default:
                    // Power_LOOP: the full scale is four power steps (the maximum never exceeds
                    // that), and the step index goes out with the limits.
                    UInt16 wPowerVal = GetPowerExponent((UInt16)sCurve.fMaxPower);
                    byPowerSel = m_byPowerSel;
                    uiMin = GetBaseQ7Val(sCurve.fMinPower, 4.0 * wPowerVal);
                    uiMax = GetBaseQ7Val(sCurve.fMaxPower, 4.0 * wPowerVal);
                    break;
            }
            UInt32 uiSpdCtrl = GetQFamatVal(sUser.bySpdCtrl / 256.0, 15);

            Array.Clear(m_byEfuseArr, 0, 62);
            int iBit = 0;
            //0x85..0x88
            PutEfuseBits(ref iBit, 1, sSpec.byDpmDis, sSpec.byUvloSel, sSpec.bySvpwmDis, sSpec.byFocDis, sSpec.byBootMod, sSpec.byOtpMod, sSpec.ItripTrgDlyDis, sSpec.AnTrgDlyDis);
            PutEfuseBits(ref iBit, 4, 0);
            PutEfuseBits(ref iBit, 1, sSpec.byLRev, sSpec.byOutMap, sSpec.byOvpSel, 0);
            PutEfuseBits(ref iBit, 8, sUser.UID1);
            PutEfuseBits(ref iBit, 1, sSpec.byUvloDis);
            PutEfuseBits(ref iBit, 7, sUser.bySlaveId);
            //0x89..0xBB: motor
            PutEfuseBits(ref iBit, 4, sHw.byJiDuiShu);
            PutEfuseBits(ref iBit, 8, GetBaseQ7Val(sHw.fDianZu, sHw.fDianGan * cst_wSampleFreq),
                GetBaseQ7Val(sHw.fFanDianDongShi * cst_2PI * sFoc.wFreqBase, m_fMotorVoltageBase));
            PutEfuseBits(ref iBit, 2, sHw.byFanDaBeiShu);
            PutEfuseBits(ref iBit, 1, sHw.byVdcAdj);
            //FOC; the arctangent angle means the SMO method, else PLL
            PutEfuseBits(ref iBit, 2, sFoc.bySMPMode);
            PutEfuseBits(ref iBit, 1, sFoc.byPllSmoEn, sFoc.byStaPllEn, (sFoc.byAtanEn != 0) ? METHOD_SMO : METHOD_PLL, sFoc.byStaSin);
            PutEfuseBits(ref iBit, 2, sFoc.bySeg7En);
            PutEfuseBits(ref iBit, 8, GetBaseQ7Val(cst_2PI * sFoc.wFreqBase, cst_wSampleFreq));
            PutEfuseBits(ref iBit, 2, sFoc.bySampleTime, sFoc.bySpdBw);
            PutEfuseBits(ref iBit, 2, sFoc.byEbwMode);
            PutEfuseBits(ref iBit, 4, sFoc.byEkNum, sFoc.byTSMIN, sFoc.byKSILDE);
            PutEfuseBits(ref iBit, 8, GetBaseQ7Val(sFoc.fLeadAngleSet, 360), GetBaseQ7Val(sFoc.fDTSEL, 16),
                GetBaseQ7Val(cst_2PI * sFoc.fAtoBw, cst_wSampleFreq), GetBaseQ7Val(cst_2PI * sFoc.wEbw, cst_wSampleFreq));
            //IPD/align
            PutEfuseBits(ref iBit, 1, sIpd.byRpdAlignEn);
            PutEfuseBits(ref iBit, 4, sIpd.byAlignDuty, sIpd.byAlignTime);
            PutEfuseBits(ref iBit, 1, sIpd.byRPD10, sIpd.byRPD11, sIpd.byRPD20);
            PutEfuseBits(ref iBit, 2, sIpd.byRPD123_2, sIpd.byRPD21);
            PutEfuseBits(ref iBit, 1, sIpd.byRvsAlignEn);
            //start
            PutEfuseBits(ref iBit, 2, sStart.byControlMode);
            PutEfuseBits(ref iBit, 8, uiStart, GetBaseQ7Val(sStart.fFocEfreqMinx, sFoc.wFreqBase));
            PutEfuseBits(ref iBit, 4, sStart.byFocEfreqAccx);
            PutEfuseBits(ref iBit, 2, sStart.byCloSpeed, sStart.byFocEfreqHold);
            //run
            PutEfuseBits(ref iBit, 2, sRun.byStaIncTime);
            PutEfuseBits(ref iBit, 1, sRun.byLowSpdEn, sRun.byPwmFltEn);
            PutEfuseBits(ref iBit, 4, sRun.byStbInc, sRun.byStaInc);
            PutEfuseBits(ref iBit, 8, GetBaseQ7Val(sRun.fDqKp, 16), GetBaseQ7Val(sRun.fDqKi, 16), GetBaseQ7Val(sRun.fWKp, 16), GetBaseQ7Val(sRun.fWKi, 16));
            PutEfuseBits(ref iBit, 2, sRun.byTBlock);
            PutEfuseBits(ref iBit, 1, sRun.byItripSrc, sRun.byPwmOnoffhys, sRun.byPwmOnoffhysClk, sRun.byGliBlkEn);
            //wind handling; the static speed is a frequency in Hz
            PutEfuseBits(ref iBit, 2, sWind.byRsdMode);
            PutEfuseBits(ref iBit, 5, GetBaseQ7Val(sWind.dStaticSpeed, sFoc.wFreqBase));
            PutEfuseBits(ref iBit, 1, sWind.byRsdBrakeEn);
            PutEfuseBits(ref iBit, 2, sWind.byForwardStaSpeed);
            PutEfuseBits(ref iBit, 1, sWind.byRSD230);
            PutEfuseBits(ref iBit, 4, sWind.byRevBrakeSpeed);
            //other, extend
            PutEfuseBits(ref iBit, 2, sOther.bySpdCtrlMd, sOther.byStartClk, sOther.byFgDiv, sOther.byFgMul, sOther.byFgRdMd);
            PutEfuseBits(ref iBit, 1, sOther.bySlpDis, sOther.byQuickSta, sOther.byFgIdleSet, sOther.byPwmOffDis, sOther.byPwmRevEn, sOther.byCurveEnSpd);
            PutEfuseBits(ref iBit, 2, sExt.bySpeedVSet, sExt.byFgTimeSel, sExt.byVRefSel);
            PutEfuseBits(ref iBit, 8, GetBaseQ7Val(sExt.wLimitSpeed, m_fMotorSpeedBase));
            //protect
            PutEfuseBits(ref iBit, 2, sProt.byFaultRecovTimes, sProt.byOtpAdj, sProt.byLtpAdj);
            PutEfuseBits(ref iBit, 1, sProt.byLock0, sProt.byLossPhaseEn, sProt.byLock1, sProt.byLock2);
            // The lock max speed is a fixed hidden 34000, so above twice the speed base it saturates.
            PutEfuseBits(ref iBit, 8, GetBaseQ7Val(sProt.wLockMinSpeed, m_fMotorSpeedBase), GetBaseQ7Val(sProt.wLocMaxSpeed, m_fMotorSpeedBase),
                GetIValue(sProt.fLpNorhCurrent) >> 8, GetBaseQ7Val(sProt.fLockEmf, m_fMotorVoltageBase));
            PutEfuseBits(ref iBit, 4, sProt.byLockEmfThd);
            //target speed curve
            PutEfuseBits(ref iBit, 1, sCurve.byPwmX98En);
            PutEfuseBits(ref iBit, 7, sCurve.byX_Max, sCurve.byXON0, sCurve.byX_ON);
            PutEfuseBits(ref iBit, 8, uiMin, uiMax);
            PutEfuseBits(ref iBit, 3, byPowerSel);
            PutEfuseBits(ref iBit, 1, sSpec.byIdleBrakeEn);
            //S5
            PutEfuseBits(ref iBit, 3, sS5.byLimitSel, sS5.byIsdMd2Time);
            PutEfuseBits(ref iBit, 5, sS5.byOvpThr, sS5.byUvpThr);
            PutEfuseBits(ref iBit, 3, sS5.byTheCompSel);
            PutEfuseBits(ref iBit, 4, sS5.byLimitITrip);
            PutEfuseBits(ref iBit, 2, sS5.byCmp0ModSel);
            PutEfuseBits(ref iBit, 6, sS5.byOcpDa, sS5.byLcpDa);
            PutEfuseBits(ref iBit, 2, sS5.byLimitMode);
            PutEfuseBits(ref iBit, 1, sS5.byITripRe, sS5.byLimitEn);
            //Hall
            PutEfuseBits(ref iBit, 4, sLa.byHallLA0, sLa.byHallLA125, sLa.byHallLA250, sLa.byHallLA375, sLa.byHallLA500,
                sLa.byHallLA625, sLa.byHallLA750, sLa.byHallLA875, sLa.byHallLA999);
            PutEfuseBits(ref iBit, 3, sHall.byHallMd);
            PutEfuseBits(ref iBit, 2, sHall.byHallFgMd, sHall.byHallCorMd);
            PutEfuseBits(ref iBit, 1, m_paramClass.FgMod, m_paramClass.FgPu, m_paramClass.ThecompMd, m_paramClass.OtpDis,
                m_paramClass.VspDivSel, m_paramClass.LipHysPd, m_paramClass.LcpHys);
            PutEfuseBits(ref iBit, 2, m_paramClass.ChargeSel);
            //0xBC, 0xBD
            PutEfuseBits(ref iBit, 8, sExt.byAddr_BC, sExt.byAddr_BD);
            //reg 4, 6, 2, 3, 0xF2
            PutEfuseBits(ref iBit, 1, sUser.byMotorDir, sUser.byPwmEn);
            PutEfuseBits(ref iBit, 2, sUser.byDbgMd);
            PutEfuseBits(ref iBit, 4, 0);
            PutEfuseBits(ref iBit, 3, sUser.byFDS0, sUser.byFDS1);
            PutEfuseBits(ref iBit, 2, 0);
            PutEfuseBits(ref iBit, 8, uiSpdCtrl >> 8, uiSpdCtrl & 0xFF);
            PutEfuseBits(ref iBit, 1, (sOther.bySpdCtrlMd == SpdCtrlM_I2C) ? cst_Enable : cst_Disable);
            return true;
        }

        /// <summary>
        /// Writes each value into iWidth bits of m_byEfuseArr, LSB first from bit iBitPos, and
        /// moves iBitPos on. A value that needs more bits goes as the all-ones maximum.
        /// </summary>
        private void PutEfuseBits(ref int iBitPos, int iWidth, params UInt32[] auiVal)
        {
            foreach (UInt32 uiArg in auiVal)
            {
                UInt32 uiVal = Math.Min(uiArg, (1u << iWidth) - 1);
                for (int i = 0; i < iWidth; i++, iBitPos++)
                {
                    if (((uiVal >> i) & 0x1) != 0)
                    {
                        m_byEfuseArr[iBitPos >> 3] |= (byte)(1 << (iBitPos & 0x7));
                    }
                }
            }
        }
    }
}
