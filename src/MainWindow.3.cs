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
            radioBtn_IripRe1.IsChecked = new bool?(true);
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
                int num = 0;
                string text = this.textBox_SlvID.Text;
                try
                {
                    // Throws on empty text, non-hex characters or values above 0xFF, and accepts a
                    // leading "0x". Values 0x80..0xFF parse but are refused below, keeping the ID
                    // to 7 bits.
                    byte b = Convert.ToByte(text, 16);
                    if (b > 127)
                    {
                        MessageBox.Show("invalid value, please input hex format integer between 0x00 and 0x7F.");
                        num = 1;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("invalid value, please input hex format integer between 0x00 and 0x7F.");
                    num = 1;
                }
                if (num != 0)
                {
                    // Restores the last good ID, either from the loaded configuration (e.g. 5 is
                    // shown as "0x05") or otherwise from the resource default.
                    if (this.m_byIsLoadDefault == 1)
                    {
                        byte bySlaveId = this.m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;
                        string text2 = string.Format("0x{0:X2}", bySlaveId);
                        this.textBox_SlvID.Text = text2;
                    }
                    else
                    {
                        this.textBox_SlvID.Text = (string)base.FindResource("Cfg_UserCfgSlvID");
                    }
                }
            }
        }
        private void textBox_UID1_LostFocus(object sender, RoutedEventArgs e)
        {
        }
        private void btnDebug_Click(object sender, RoutedEventArgs e)
        {
            int num = 0;
            this.m_eBtnOptType = MainWindow.E_BtnOptType.eBtn_OPT_DEBUG;
            // Set before the CSV record and ExecuteDebugOperation, which checks debuggingClick.
            debuggingClick = true;
            m_blRecord = true;
            RecordSpeedFaultCodeCSV();
            num = ExecuteDebugOperation();
        }
        /// <summary>
        /// Starts the on/off test: with checkBox_EnNewOnOffTest checked the OnTimer/OffTimer pair
        /// runs the cycles and OnOffTimer checks the link, otherwise timeThread runs them. A click
        /// while the test runs sets m_bCanceled, which ends it.
        /// </summary>
        private void btn_OnOffTest_Click(object sender, RoutedEventArgs e)
        {
            if (this.m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn == 1)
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
            this.m_eBtnOptType = MainWindow.E_BtnOptType.eBtn_OPT_ON_OFF_TEST;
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
            int num = 0;
            // The identity check runs only when this is not the first launch and the call came
            // from the Debug button. Otherwise the operation goes straight to ExecuteDebugOpt.
            if (!(this.thefirstLaunch || !this.debuggingClick))
            {
                // Single-register read of address 134. A failed read, or a value other than
                // theRegisterDeivceID, stops here before any settings are written.
                DllDebuggerAPI.S_PreReg s_PreReg = default(DllDebuggerAPI.S_PreReg);
                s_PreReg.adwRegAdd = new uint[384];
                s_PreReg.adwRegVal = new uint[384];
                s_PreReg.byRegisterNum = 1;
                s_PreReg.adwRegAdd[0] = 134u;
                s_PreReg.adwRegVal[0] = 0u;
                byte _val = 0x13;
                byte _val2 = 0x13;
                bool blTempFlag2 = DllDebuggerAPI.DLL_GPLB32SetOptType(_val, _val2);
                num = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref s_PreReg);
                if (num != 0 || this.theRegisterDeivceID != s_PreReg.adwRegVal[0])
                {
                    MessageBox.Show("Devices Error", "Warning", MessageBoxButton.OK);
                    return num;
                }
            }

            // Success sets m_byDebugFlag. The written register list is logged only when simulated
            // communication is checked.
            num = ExecuteDebugOpt();
            if (num == 0)
            {
                this.m_byDebugFlag = 1;
                if (this.checkBox_SimulateComm.IsChecked == true)
                {
                    LogWriteDataToTxt();
                }
            }
            return num;
        }

        private bool LogWriteDataToTxt()
        {
            bool result = true;
            // Copies into fresh arrays so the dump is a snapshot of sPreReg at this moment.
            // byRegisterNum must not exceed 384.
            DllDebuggerAPI.S_PreReg s_PreReg = default(DllDebuggerAPI.S_PreReg);
            s_PreReg.adwRegAdd = new uint[384];
            s_PreReg.adwRegVal = new uint[384];
            int num = 0;
            s_PreReg.byRegisterNum = sPreReg.byRegisterNum;
            for (num = 0; num < sPreReg.byRegisterNum; num++)
            {
                s_PreReg.adwRegAdd[num] = sPreReg.adwRegAdd[num];
                s_PreReg.adwRegVal[num] = sPreReg.adwRegVal[num];
            }

            string RegFilePath = System.Environment.CurrentDirectory + "\\log\\logWriteReg.txt";
            WriteArrayToTxt(s_PreReg, RegFilePath);
            return result;
        }

        public bool LogReadDataToTxt()
        {
            bool result = true;
            DllDebuggerAPI.S_PreReg s_PreReg = default(DllDebuggerAPI.S_PreReg);
            s_PreReg.adwRegAdd = new uint[384];
            s_PreReg.adwRegVal = new uint[384];
            int num = 0;
            s_PreReg.byRegisterNum = sPreReg.byRegisterNum;
            for (num = 0; num < sPreReg.byRegisterNum; num++)
            {
                s_PreReg.adwRegAdd[num] = 0;
                s_PreReg.adwRegVal[num] = 0;
                s_PreReg.adwRegAdd[num] = sPreReg.adwRegAdd[num];
                s_PreReg.adwRegVal[num] = sPreReg.adwRegVal[num];
            }

            string RegFilePath = System.Environment.CurrentDirectory + "\\log\\logReadReg.txt";
            WriteArrayToTxt(s_PreReg, RegFilePath);
            return result;
        }

        private bool LogWriteEfuseToTxt()
        {
            bool result = true;
            DllDebuggerAPI.S_PreReg s_PreReg = default(DllDebuggerAPI.S_PreReg);
            s_PreReg.adwRegAdd = new uint[384];
            s_PreReg.adwRegVal = new uint[384];
            int num = 0;
            s_PreReg.byRegisterNum = sPreRReg.byRegisterNum;
            for (num = 0; num < sPreRReg.byRegisterNum; num++)
            {
                s_PreReg.adwRegAdd[num] = sPreRReg.adwRegAdd[num];
                s_PreReg.adwRegVal[num] = sPreRReg.adwRegVal[num];
            }

            string RegFilePath = System.Environment.CurrentDirectory + "\\log\\logWriteEfuse.txt";
            WriteArrayToTxt(s_PreReg, RegFilePath);
            return result;
        }

        private bool LogReadEfueToTxt()
        {
            bool result = true;
            DllDebuggerAPI.S_PreReg s_PreReg = default(DllDebuggerAPI.S_PreReg);
            s_PreReg.adwRegAdd = new uint[384];
            s_PreReg.adwRegVal = new uint[384];
            int num = 0;
            s_PreReg.byRegisterNum = sPreRReg.byRegisterNum;
            for (num = 0; num < sPreRReg.byRegisterNum; num++)
            {
                s_PreReg.adwRegAdd[num] = sPreRReg.adwRegAdd[num];
                // Addresses come from sPreRReg but values come from the efuse read-back array,
                // index for index.
                s_PreReg.adwRegVal[num] = m_byREfuseArr[num];
            }

            string RegFilePath = System.Environment.CurrentDirectory + "\\log\\logReadEfuse.txt";
            WriteArrayToTxt(s_PreReg, RegFilePath);
            return result;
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
                    string[] array2 = array;
                    for (int i = 0; i < array2.Length; i++)
                    {
                        string str = array2[i];
                        text += str;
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
                    result = text.Split(new char[]
                    {
                        '|'
                    });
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
                    uint num = 0u;
                    uint num2 = 0u;
                    string text = "";
                    string text2 = "";
                    string text3 = "";
                    bool flag = true;
                    if (flag)
                    {
                        text += "        SelmerelTech  FT8215  Debugger    \r\n";
                        text += "----------------------------------------------------------------\r\n";
                        text += "      Type      Value";
                        text += "\r\n";
                        text += "----------------------------------------------------------------\r\n";
                        flag = false;
                    }
                    for (int i = 0; i < (int)sPregParm.byRegisterNum; i++)
                    {
                        num = sPregParm.adwRegAdd[i];
                        num2 = sPregParm.adwRegVal[i];
                        // Address and value are cut to their low byte, e.g. value 0x1A5 at address
                        // 134 is written as "   Reg[0x86] =  0xA5".
                        byte b = (byte)num;
                        string text4 = string.Format("   Reg[0x{0:X2}]", b);
                        text2 = text4;
                        b = (byte)num2;
                        text4 = string.Format(" 0x{0:X2}", b);
                        text3 = text4;
                        text += text2;
                        text += " = ";
                        text += text3;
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
                    result = text.Split(new char[]
                    {
                        '|'
                    });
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
            if (this.m_i16SensorMode == 1)
            {
                // IsChecked != false also counts an indeterminate (null) button as checked.
                bool flag = this.radioBtn_LimitMod1.IsChecked != false
                    || this.radioBtn_LimitMod2.IsChecked != false
                    || this.radioBtn_LimitMod3.IsChecked != false;
                // Runs only when none of LimitMod1..3 is set. ITripRe is forced to 1, and ItripSrc
                // follows the Hall sensorless enable: 1 if checked, else 0. UI and parameter are
                // set together so they stay in step.
                if (!flag)
                {
                    this.radioBtn_IripRe1.IsChecked = new bool?(true);
                    this.m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                    //增加无感使能不为1，Itripsrc选1
                    if (this.radioBtn_HallSvMdEn.IsChecked == true)
                    {
                        this.radioBtn_ItripSrc1.IsChecked = new bool?(true);
                        this.m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
                    }
                    else
                    {
                        this.radioBtn_ItripSrc0.IsChecked = new bool?(true);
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
            if (!(this.m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn != 1 && this.m_eBtnOptType != MainWindow.E_BtnOptType.eBtn_OPT_STOP))
            {
                this.m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = bySpdCtrl;
                //增加方向切换控制
                bool? isChecked = checkBox_DirSwitch.IsChecked;
                // Same as IsChecked == true. An indeterminate (null) box counts as unchecked, so
                // direction is then taken from the UI.
                if (isChecked.GetValueOrDefault() == true && isChecked.HasValue)
                {
                    this.m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir = byMotorDir;
                }
            }
            bool flag = false;
            flag = this.CalculateParam();
            // On failure this returns 1 before touching sPreReg, so the previous register list
            // stays as it was.
            if (!flag)
            {
                return 1;
            }
            int i = 0;
            // Layout of the 62 entries: index 0..56 maps to addresses 133..189 (index 10 goes to
            // 143), and index 57..61 maps to addresses 4, 6, 2, 3 and 242. Each value comes from
            // m_byEfuseArr at the same index, so that array and both sPreReg arrays need at least
            // 62 slots.
            this.sPreReg.byRegisterNum = 62;
            uint num = 0u;
            for (i = 0; i < (int)this.sPreReg.byRegisterNum; i++)
            {
                if (i <= 56)
                {
                    this.sPreReg.adwRegAdd[i] = (uint)(133 + i);
                    this.sPreReg.adwRegVal[i] = (uint)this.m_byEfuseArr[i];
                }
                else
                {
                    switch (i)
                    {
                        case 57:
                            num = 4u;
                            break;
                        case 58:
                            num = 6u;
                            break;
                        case 59:
                            num = 2u;
                            break;
                        case 60:
                            num = 3u;
                            break;
                        // Reached only for index 61.
                        default:
                            num = 242u;
                            break;
                    }
                    this.sPreReg.adwRegAdd[i] = num;
                    this.sPreReg.adwRegVal[i] = (uint)this.m_byEfuseArr[i];
                }
            }
            return 0;
        }
    }
}
