/*
 * Moves motor parameters between in-memory config, window controls and .pfd files, and shows
 * status registers and fault lamps. Defaults from Init2DefaultConfig or a file read by
 * OpenSpecifyConfig land in m_sMotorParamCfg and m_paramClass; HandleParamDisplay and
 * InitStatusReg push them to the controls. Going the other way, ConverUIToParam reads the controls
 * back and UpdateUIDataToUserCfg copies the result into commonConfigSetting before
 * SaveSpecifyConfig writes it. Every menu reload calls ClearUIContent before refilling, so combo
 * boxes are not listed twice, and ends with CircuitTypeParamDisplay to lay out the page for the
 * current chip type, sensor mode and circuit type. Closing the window saves to a fixed file,
 * records it in the settings, and stops the timers and the test thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {        
        /// <summary>
        /// Sets one group of radio buttons from m_paramClass. FgMod ends as 0 with its 0 button
        /// checked, whatever it held on entry. Outside the chip and hall-sensor case tested below,
        /// FgPu is likewise forced to 0.
        /// </summary>
        void HandleSet6ParamDisplay()
        {
            if (m_paramClass.FgMod == 0) radioBtn_FgMod0.IsChecked = true;
            else radioBtn_FgMod1.IsChecked = true;
            // This overrides the choice made just above, so the 0 button is left checked even when
            // FgMod was 1, and the field is then set to match.
            radioBtn_FgMod0.IsChecked = true; // 起动增量函数调节选择，0-Foc，1-方波
            m_paramClass.FgMod = 0;

            // Only this chip and hall-sensor pair uses the _1 buttons and keeps the stored FgPu.
            // Every other combination ends with FgPu at 0.
            if (m_byChipType == (byte)CircuitType.eCT_Fs9336A && m_i16SensorMode == (short)enMotoTypeSel.sen_hall)
            {
                if (m_paramClass.FgPu == 0) radioBtn_FgPu0_1.IsChecked = true;
                else radioBtn_FgPu1_1.IsChecked = true;
            }
            else
            {
                if (m_paramClass.FgPu == 0) radioBtn_FgPu0.IsChecked = true;
                else radioBtn_FgPu1.IsChecked = true;
                // As with FgMod, the stored FgPu is shown, then replaced by 0 with its 0 button
                // checked.
                radioBtn_FgPu0.IsChecked = true;
                m_paramClass.FgPu = 0;
            }

            // ThecompMd and OtpDis are shown as stored and left unchanged. Any nonzero value
            // selects the 1 button.
            if (m_paramClass.ThecompMd == 0) radioBtn_ThecompMd0.IsChecked = true;
            else radioBtn_ThecompMd1.IsChecked = true;

            if (m_paramClass.OtpDis == 0) radioBtn_OtpDis0.IsChecked = true;
            else radioBtn_OtpDis1.IsChecked = true;
        }

        /// <summary>
        /// Redisplays parameters already placed in m_sMotorParamCfg and m_paramClass, for example
        /// by OpenSpecifyConfig. It sets m_byIsLoadDefault to 1 before HandleParamDisplay runs,
        /// where LoadDefaultConfig sets 0. It always returns true.
        /// </summary>
        bool UpdateUserConfigToUI()
        {
            m_byIsLoadDefault = 1;
            HandleParamDisplay();

            // InitStatusReg only shows the stored status values. It does not zero them;
            // ClearStatusReg does that.
            InitStatusReg();

            return true;
        }

        /*
        电机状态变量清零
        */
        int ClearStatusReg() 
        {
            // Zeroes the status fields that InitStatusReg shows, except m_wSpdCtrl, so a following
            // InitStatusReg still shows that field's last value. Always returns 0.
            m_byMotorStatus = 0;
            m_byFaultStatus = 0;
            m_byFaultStatus2 = 0;
            m_wRunningSpeed = 0;
            m_wTheta = 0;
            m_wOmega = 0;	
            m_wUDCVal = 0;
            m_wWOUTVal = 0;
            m_wUQVal = 0;
            m_wUDVal = 0;
            m_wIA_MaxVal = 0;
            m_wIB_MaxVal = 0;
            m_wIC_MaxVal = 0;
            m_wIA_ARefVal = 0;
            m_wIB_ARefVal = 0;
            m_wIC_ARefVal = 0;
            m_wEmfVal = 0;
            m_wPwmReal = 0;
            m_wIQFDBVal = 0;
            m_wTimArrVal = 0;
            m_wTrip = 0;
            m_wPower = 0;
            m_wHallOmega = 0;
            m_wRsv = 0;
            m_wIPDPositionVal = 0;
            
            return 0;
        }

        /*
         清零guide界面故障指示灯
        */
        private void InitStautsDisplay()
        {
            // Greys the eight lamps that GetFaultStringByIndex can light, one per bit of the first
            // fault register.
            ellipse_DuZhan.Fill = Brushes.LightGray;
            ellipse_LossPhase.Fill = Brushes.LightGray;
            ellipse_uvpsw.Fill = Brushes.LightGray;
            ellipse_OverVoltage.Fill = Brushes.LightGray;
            ellipse_OverTemp.Fill = Brushes.LightGray;
            ellipse_OverCurrent.Fill = Brushes.LightGray;
            ellipse_IrefErr.Fill = Brushes.LightGray;
            ellipse_HallAbn.Fill = Brushes.LightGray;
        }

        /*
         清零guide界面故障指示灯2
        */
        private void InitStautsDisplay2()
        {
            // Greys the four lamps that GetFaultStringByIndex2 can light, for bits 0 to 3 of the
            // second fault register.
            ellipse_lcpi.Fill = Brushes.LightGray;
            ellipse_lcpe.Fill = Brushes.LightGray;
            ellipse_ltp.Fill = Brushes.LightGray;
            ellipse_UnderVoltage.Fill = Brushes.LightGray;
        }

        /// <summary>
        /// 点亮故障指示灯
        /// </summary>
        /// <param name="strBuildTmp"> 故障信息结果字符串 </param>
        /// <param name="byIndex"> 故障状态,对应故障状态寄存器值 </param>
        /// <returns></returns>
        bool GetFaultStringByIndex(StringBuilder strBuildTmp,byte byIndex)
        {
            string strTmp=strBuildTmp.ToString();
            int i=0;
            byte byVal = 0;
            // Lamps are reset before the bits are read, so a fault bit that has cleared since the
            // last call turns its lamp grey. A zero register returns right after this reset.
            InitStautsDisplay();
            if (byIndex == 0x00) return true;
            // Bits are tested from 0 upward, and each set bit appends its name with no separator
            // and turns its lamp red. For example, 0x21 has bits 0 and 5 set, so it appends
            // "StallOCP" and lights the stall and over-current lamps.
            for (i = 0; i < 8; i++)
            {
                byVal = (byte)(byIndex & (1 << i));
                if (byVal > 0)
                {
                    switch (i)
                    {
                        case 0x00:
                            strTmp += "Stall";
                            strBuildTmp.Append("Stall");
                            ellipse_DuZhan.Fill = Brushes.Red;
                            break;
                        case 0x01:
                            strTmp += "LossPhase";
                            strBuildTmp.Append("LossPhase");
                            ellipse_LossPhase.Fill = Brushes.Red;
                            break;
                        case 0x02:
                            strTmp += "OVOL";
                            strBuildTmp.Append("OVOL");
                            ellipse_OverVoltage.Fill = Brushes.Red;
                            break;
                        case 0x03:
                            strTmp += "UVPSW";
                            strBuildTmp.Append("UVPSW");
                            ellipse_uvpsw.Fill = Brushes.Red;
                            break;
                        case 0x04:
                            strTmp += "TSD";
                            strBuildTmp.Append("TSD");
                            ellipse_OverTemp.Fill = Brushes.Red;
                            break;
                        case 0x05:
                            strTmp += "OCP";
                            strBuildTmp.Append("OCP");
                            ellipse_OverCurrent.Fill = Brushes.Red;
                            break;
                        case 0x06:
                            strTmp += "IREF_ERR";
                            strBuildTmp.Append("IREF_ERR");
                            ellipse_IrefErr.Fill = Brushes.Red;
                            break;
                        case 0x07:
                            strTmp += "hall_abn";
                            strBuildTmp.Append("hall_abn");
                            ellipse_HallAbn.Fill = Brushes.Red;
                            break;
                        default:break;
                    }
                }
            }
            // Always returns true. The builder is never cleared here, so names are added after
            // whatever text it already held.
            return true;
        }

        /// <summary>
        /// 点亮故障指示灯
        /// </summary>
        /// <param name="strBuildTmp"> 故障信息结果字符串 </param>
        /// <param name="byIndex"> 故障状态,对应故障状态2寄存器值 </param>
        /// <returns></returns>
        bool GetFaultStringByIndex2(StringBuilder strBuildTmp, byte byIndex)
        {
            string strTmp = strBuildTmp.ToString();
            int i = 0;
            byte byVal = 0;

            // Same scheme as GetFaultStringByIndex, but for the second register and its four
            // lamps.
            InitStautsDisplay2();

            if (byIndex == 0x00) return true;
            // Only bits 0 to 3 have cases; bits 4 to 7 reach the default and change nothing. For
            // example, 0x05 appends "UVOLLCPE" and lights the under-voltage and LCPE lamps.
            for (i = 0; i < 8; i++)
            {
                byVal = (byte)(byIndex & (1 << i));
                if (byVal > 0)
                {
                    switch (i)
                    {
                        case 0x00:
                            strTmp += "UVOL";
                            strBuildTmp.Append("UVOL");
                            ellipse_UnderVoltage.Fill = Brushes.Red;
                            break;
                        case 0x01:
                            strTmp += "LTP";
                            strBuildTmp.Append("LTP");
                            ellipse_ltp.Fill = Brushes.Red;
                            break;
                        case 0x02:
                            strTmp += "LCPE";
                            strBuildTmp.Append("LCPE");
                            ellipse_lcpe.Fill = Brushes.Red;
                            break;
                        case 0x03:
                            strTmp += "LCPI";
                            strBuildTmp.Append("LCPI");
                            ellipse_lcpi.Fill = Brushes.Red;
                            break;
                        default: break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 显示电机运行状态
        /// </summary>
        /// <param name="strBuildTmp"> 字符串 </param>
        /// <param name="byIndex"> 运行状态,对应运行状态寄存器值 </param>
        /// <returns></returns>
        bool GetMotorStatusByIndex(StringBuilder strBuildTmp, byte byIndex)
        {            
            string strTmp=strBuildTmp.ToString();
            string strTmpApp=strBuildTmp.ToString();            

            // Only the low four bits carry the state. For example, 0x14 becomes 4 and gives "RUN".
            byIndex = (byte)(byIndex & 0x0F);
            // Values 0x0A to 0x0F match no case, so strTmpApp keeps the builder's old text. The
            // remove-and-append below then leaves the builder unchanged.
            switch (byIndex)
            {
                case 0x00:
                    strTmpApp = "IDLE";
                    break;
                case 0x01:
                    strTmpApp = "INITIAL";
                    break;
                case 0x02:
                    strTmpApp = "RSD";
                    break;
                case 0x03:
                    strTmpApp = "START";
                    break;
                case 0x04:
                    strTmpApp = "RUN";
                    break;
                case 0x05:
                    strTmpApp = "BRAKE";
                    break;
                case 0x06:
                    strTmpApp = "ALIGN";
                    break;
                case 0x07:
                    strTmpApp = "FAULT";
                    break;
                case 0x08:
                    strTmpApp = "SLEEP";
                    break;
                case 0x09:
                    strTmpApp = "RPD";
                    break;
                default:break;
            }
            int nLen = strTmp.Length;
            // Unlike the fault methods, this replaces the builder's content rather than appending
            // to it.
            if (nLen > 0) strBuildTmp.Remove(0, nLen);
            strBuildTmp.Append(strTmpApp);
			return true;
        }

        void InitStatusReg()
        {
            // Motor status is shown as 0x plus two hex digits. Both fault registers are shown in
            // decimal.
            textBox_MotorStatus.Text = "0x" + m_byMotorStatus.ToString("X2");
            textBox_FaultStatus.Text = m_byFaultStatus.ToString();
            textBox_FaultStatus2.Text = m_byFaultStatus2.ToString();

            StringBuilder strBuildTmp = new StringBuilder();
            strBuildTmp.Capacity = 30;
            // The label is filled from state 0, so it reads "IDLE" whatever m_byMotorStatus holds.
            GetMotorStatusByIndex(strBuildTmp, 0);
            lblMessage.Content = strBuildTmp.ToString();

            textBox_TargetSpeed.Text = m_wRunningSpeed.ToString();
            // Each word register is shown as 0x followed by four upper-case hex digits. For
            // example, 4660 shows as 0x1234.
            string strTmp = string.Format("0x{0:X4}", m_wTheta);
            textBox_THETA.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wOmega);
            textBox_OMEGA.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wUDCVal);
            textBox_UDC.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wWOUTVal);
            textBox_WOUT.Text = strTmp; 

            strTmp = string.Format("0x{0:X4}", m_wUQVal);
            textBox_UQ.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wUDVal);
            textBox_UD.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wIA_MaxVal);
            textBox_IA_MAX.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wIB_MaxVal);
            textBox_IB_MAX.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wIC_MaxVal);
            textBox_IC_MAX.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wIA_ARefVal);
            textBox_IA_AREF.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wIB_ARefVal);
            textBox_IB_AREF.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wIC_ARefVal);
            textBox_IC_AREF.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wEmfVal);
            textBox_EMF.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wPwmReal);
            textBox_PWM_REAL.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wIQFDBVal);
            textBox_IQFDB.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wTimArrVal);
            textBox_tim_arr.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wTrip);
            textBox_ITRIP.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wPower);
            textBox_POWER.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wHallOmega);
            textBox_HallOmega.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wRsv);
            textBox_RSV.Text = strTmp;

            strTmp = string.Format("0x{0:X4}", m_wIPDPositionVal);
            textBox_IPDPOSITION.Text = strTmp;

            // m_wSpdCtrl is shown too, although ClearStatusReg does not zero it.
            strTmp = string.Format("0x{0:X4}", m_wSpdCtrl);            
            textBox_StatusReg_SpdCtrl.Text = strTmp;
        }

        /**
         加载用户缺省配置文件
        **/
        bool LoadDefaultConfig()
        {
            // The steps run in order. Defaults replace the config, the pages are filled from it,
            // and the status fields are shown. Last, ConverUIToParam reads the controls back, so
            // the config ends up matching what the controls actually hold.
            m_byIsLoadDefault = 0;
            Init2DefaultConfig(); //获取加载缺省配置文件
            HandleParamDisplay(); //设置分界面参数值

            InitStatusReg(); //刷新状态显示

            ConverUIToParam(); //UI显示更新到电机配置结构体

            return true;
        }

        /// <summary>
        /// Empties the combo boxes that HandleParamDisplay fills, so that a reload does not list
        /// their items twice. The config is kept aside meanwhile, so that the -1 (255) that each
        /// emptied box's handler stores lands in a throwaway and never in the config.
        /// </summary>
        private void ClearUIContent()
        {
            ParamStructureDef.S_MotorParamCfg sKeptCfg = m_sMotorParamCfg;
            ParamClass keptParamClass = m_paramClass;
            m_sMotorParamCfg = new ParamStructureDef.S_MotorParamCfg();
            m_paramClass = new ParamClass();
            // This list must include every combo box that HandleParamDisplay fills. A box left out
            // would keep its old items and list them twice after a reload.
            ComboBox[] comboBoxes = { comboBox_FanDaBeiShu, comboBox_SMPMode, comboBox_RPDAlign, comboBox_ContrlMode,
                comboBox_RSDMode, comboBox_RSDMode1, comboBox_RsdBrakeEn, comboBox_RsdBrakeEn1,
                comboBox_SpdCtrlMD, comboBox_SpdCtrlMD1, comboBox_SpdCtrlMD2, comboBox_StartClk, comboBox_StartClk1, comboBox_StartClk2,
                comboBox_SpeedVSet, comboBox_SpeedVSet1, comboBox_SpeedVSet2, comboBox_FgDiv, comboBox_FgDiv1,
                comboBox_FgMul, comboBox_FgMul1, comboBox_FgRdMd, comboBox_FgRdMd1, comboBox_FaultRestoreTimes,
                comboBox_OtpAdj, comboBox_LtpAdj, comboBox_SlpDis, comboBox_IdleBrakeEn, comboBox_FocDebug12, comboBox_FocDebug34 };
            // Clearing has to happen while the blank instances are in place. The handler writes
            // then land in those instances rather than in the kept config.
            foreach (ComboBox comboBox in comboBoxes)
                comboBox.Items.Clear();
            // Restoring after the loop puts back exactly the config that existed when the method
            // was called.
            m_sMotorParamCfg = sKeptCfg;
            m_paramClass = keptParamClass;
        }

        /**
         缺省配置，未列出的参数为 0
        **/
        private void Init2DefaultConfig()
        {
            // New instances are created instead of editing the old ones. Every field not set below
            // therefore returns to its default rather than keeping a value from an earlier file.
            m_sMotorParamCfg = new ParamStructureDef.S_MotorParamCfg();
            m_paramClass = new ParamClass();

            m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu = 2;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu = 0.5f;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan = 0.0005f;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi = 0.005f;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu = 0.05f;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fRV = 11.0f;
            m_sMotorParamCfg.m_sFocParamCfg.wFreqBase = 1000;
            m_sMotorParamCfg.m_sExtendCfg.byVRefSel = 1;
            m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed = 34000;

            // The same values as the Cfg_Run* and Cfg_UserCfgSlvID resources.
            m_sMotorParamCfg.m_sTargetSpdCurve.wMinSpeed = 1000;
            m_sMotorParamCfg.m_sTargetSpdCurve.wMaxSpeed = 10000;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent = 0.5f;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent = 5.0f;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower = 10.0f;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower = 100.0f;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMaxSpeedVol = 100.0f;
            m_sMotorParamCfg.m_sTargetSpdCurve.byX_Max = 127;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = 0x00;

            // Defaults for the on/off test. byOnOffTestEn is not set here, so it stays 0.
            m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty = 50;
            m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration = 5;
            m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration = 5;
            m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt = 100;
        }

        public int SaveSpecifyConfig(string filename)
        {
            int nRet = 0;
            // Returns 1 without writing anything when there is no user config object.
            if (commonConfigSetting == null) return 1;

            // Otherwise the result is SaveConfig's code. Callers treat 0 as success.
            nRet = commonConfigSetting.SaveConfig(filename);
            // Both paths return nRet, so the code from SaveConfig reaches the caller unchanged.
            if (nRet != 0) return nRet; // res fail
            return nRet;
        }

        /// <summary>
        /// Reads a .pfd file. Its chip type, sensor mode and circuit type go into
        /// commonConfigSetting; only when all three match the window's are its parameters taken.
        /// Returns 0 on success, 1 on a mismatch and 2 when the file cannot be read.
        /// </summary>
        public int OpenSpecifyConfig(string filename)
        {
            CommonConfigSetting fileConfig = CommonConfigSetting.LoadConfig(filename);
            // A file that cannot be loaded leaves commonConfigSetting and the window's parameters
            // untouched.
            if (fileConfig == null) return 2;

            // The file's identity fields are copied before they are compared. On a mismatch the
            // caller can then read them from commonConfigSetting to show what the file held, as
            // menuOpen_Click does.
            commonConfigSetting.m_byChipType = fileConfig.m_byChipType;
            commonConfigSetting.m_i16SensorMode = fileConfig.m_i16SensorMode;
            commonConfigSetting.m_byCircuitType = fileConfig.m_byCircuitType;
            if (fileConfig.m_byChipType != m_byChipType || fileConfig.m_i16SensorMode != m_i16SensorMode
                || fileConfig.m_byCircuitType != m_byCircuitType)
                return 1;

            // Only on a match do the file's parameter objects replace the window's. The only other
            // field taken from the file is its log flag.
            m_sMotorParamCfg = fileConfig.m_sMotorParamCfg;
            m_paramClass = fileConfig.m_paramClass;
            commonConfigSetting.m_byLogEn = fileConfig.m_byLogEn;
            return 0;
        }

        /// <summary>
        /// Puts the window's chip type, sensor mode, circuit type and parameters into the user
        /// config before it is saved. m_byLogEn is set by the callers.
        /// </summary>
        private int UpdateUIDataToUserCfg()
        {
            // Always returns 0. Callers run ConverUIToParam first, so the parameters copied here
            // include the user's edits in the controls.
            commonConfigSetting.m_byChipType = m_byChipType;
            commonConfigSetting.m_i16SensorMode = m_i16SensorMode;
            commonConfigSetting.m_byCircuitType = m_byCircuitType;
            commonConfigSetting.m_sMotorParamCfg = m_sMotorParamCfg;
            commonConfigSetting.m_paramClass = m_paramClass;
            return 0;
        }

        public void SetSensorModeCircuitType(byte ChipType, short sensorMode, byte CircuitType, bool IsInCommand)
        {
            // Only stores the values; it does not refresh the page or reload parameters. Its
            // parameter named CircuitType hides the enum of that name inside this method.
            m_byChipType = ChipType;
            m_i16SensorMode = sensorMode;
            m_byCircuitType = CircuitType;
            m_isInCommand = IsInCommand;
        }

        public void SetReloadFlag(Boolean reload)
        {
            // The flag is consumed by the next CircuitTypeParamDisplay call. That call clears the
            // pages, loads the defaults and sets the flag back to false.
            m_bReload = reload;
        }

        /**
         退出程序，保存配置至临时配置文件
        **/
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Before initialization completes, nothing is saved or stopped, but the
                // application still shuts down below.
                if (m_isInitialized)
                {
                    int iRet = 0;

                    string filenametmp;
                    string strCurConfig = Properties.Settings.Default.CurrentConfig;

                    // Control values are read into the config first, so the file written below
                    // holds what the user last saw.
                    ConverUIToParam();
                    // An on/off test cut short by the close is not saved as running.
                    m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn = 0;

                    UpdateUIDataToUserCfg();

                    // 日志记录开关
                    commonConfigSetting.m_byLogEn = 0;
                    if (checkBox_SimulateComm.IsChecked == true)
                    {
                        commonConfigSetting.m_byLogEn = 1;
                    }

                    // 点击窗口的x按钮关闭窗口时自动保存配置到临时关机配置文件
                    filenametmp = System.Environment.CurrentDirectory + @"\UserConfigFile\" + "FTClosedConfig.pfd";
                    // The file goes under the working directory's UserConfigFile folder. The
                    // CurrentConfig setting is updated only when the save returns 0.
                    iRet = SaveSpecifyConfig(filenametmp);
                    if (iRet == 0)
                    {
                        //记录当前最后的配置文件
                        Properties.Settings.Default.CurrentConfig = filenametmp;
                        Properties.Settings.Default.Save();
                    }

                    // 关闭定时器
                    OnTimer.Stop();
                    // Both timers are stopped before the test thread is dealt with.
                    OffTimer.Stop();
                    // 析构线程
                    if (timeThread.ThreadState == System.Threading.ThreadState.Suspended)
                    {
                        // A suspended test thread is resumed with the finish flag set and the test
                        // count at 0, before it is aborted and joined.
                        m_bFinishedTest = true;
                        m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt = 0;

                        timeThread.Resume();
                    }
                    timeThread.Abort();
                    if (timeThread.IsAlive) timeThread.Join();
                }
            }
            catch (Exception ep)
            {
                // Any exception in the close steps is reported in a message box, and shutdown
                // continues afterwards.
                MessageBox.Show(ep.Message);
            }
            // These two lines are outside the try block, so the flag is set and the application
            // shuts down even when saving or stopping failed.
            m_isWindowClosing = true; // close flag
            Application.Current.Shutdown();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // The login window opens only if left Ctrl, F and T are all held down when a key press
            // arrives.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.F) && Keyboard.IsKeyDown(Key.T))
            {
                LoginWindow loginForDE = new LoginWindow();
                // isParamDisable is true only for the one chip type compared here.
                if (m_byChipType == (byte)CircuitType.eCT_FT8161Q)
                {
                    loginForDE.isParamDisable = true;
                }
                else
                {
                    loginForDE.isParamDisable = false;
                }
                // ShowDialog blocks until the login window is dismissed, and the window is closed
                // afterwards.
                loginForDE.ShowDialog();
                loginForDE.Close();
            }
        }

        /**
         打开存储的配置文件
        **/
        private void menuOpen_Click(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            // inOpenMode is set at the start and cleared only on the successful load path below.
            inOpenMode = true;
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.InitialDirectory = System.Environment.CurrentDirectory + @"\UserConfigFile";
            // The first filter shows .pfd files and is selected by default; the second shows all
            // files.
            openFileDialog.Filter = @"pfd files(*.Pfd,*.pfd)|*.Pfd;*pfd|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            // A cancelled dialog changes nothing, because ClearUIContent runs only after a file is
            // chosen.
            if (openFileDialog.ShowDialog() == true)
            {
                // clear current contents before loading
                ClearUIContent();

                // Both a mismatch (1) and an unreadable file (2) take the message branch. With 2,
                // commonConfigSetting keeps its earlier identity fields, so the "config file" text
                // shows those values.
                iRet = OpenSpecifyConfig(openFileDialog.FileName);
                if (iRet != 0) //load fail
                {
                    // The current texts come from the window's fields. The file texts come from
                    // commonConfigSetting, which OpenSpecifyConfig filled before comparing.
                    string strChipTypeCur = GetChipType(m_byChipType);
                    string strSensorModeCur = GetSensorModeText(m_i16SensorMode);
                    string strCircuitTypeCur = GetCircuitTypeText(m_i16SensorMode, m_byCircuitType, m_byChipType);

                    string strChipTypeFile = GetChipType(commonConfigSetting.m_byChipType);
                    string strSensorModeFile = GetSensorModeText(commonConfigSetting.m_i16SensorMode);
                    string strCircuitTypeFile = GetCircuitTypeText(commonConfigSetting.m_i16SensorMode, commonConfigSetting.m_byCircuitType, commonConfigSetting.m_byChipType);

                    string strMsg = "The chip type or sensor mode or circuit type is not match!\r\n\r\n";
                    strMsg += string.Format("Current chip type is \"{0:s}\", mode is \"{1:s}\", circuit type is \"{2:s}\".\r\n\r\n", strChipTypeCur, strSensorModeCur, strCircuitTypeCur);
                    strMsg += string.Format("But, in config file, the chip type is \"{0:s}\", mode is \"{1:s}\", circuit type is \"{2:s}\".", strChipTypeFile, strSensorModeFile, strCircuitTypeFile);
                    MessageBox.Show(strMsg, "NOT MATCH", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    // The refused file changed nothing, so the emptied pages show the config in force again.
                    HandleParamDisplay();
                    CircuitTypeParamDisplay(m_byChipType, m_i16SensorMode, m_byCircuitType);
                }
                else
                {
                    // The file's parameters are already in the window's fields, so this only
                    // redisplays them and refreshes the status fields.
                    UpdateUserConfigToUI();

                    // The log check box follows the flag read from the file: checked only when it
                    // is 1.
                    checkBox_SimulateComm.IsChecked = false;
                    if (commonConfigSetting.m_byLogEn == 1)
                    {
                        checkBox_SimulateComm.IsChecked = true;
                    }

                    CircuitTypeParamDisplay(m_byChipType, m_i16SensorMode, m_byCircuitType);
                    inOpenMode = false;
                }
            }
        }

         /**
         加载用户缺省配置文件
        **/
        private void MenuLoadDefaultCfg_Click(object sender, RoutedEventArgs e)
        {
            // The combo boxes are emptied first, because LoadDefaultConfig fills them again
            // through HandleParamDisplay.
            ClearUIContent();

            LoadDefaultConfig();
            // If a reload is pending, CircuitTypeParamDisplay clears the pages and loads the
            // defaults a second time before laying them out.
            CircuitTypeParamDisplay(m_byChipType, m_i16SensorMode, m_byCircuitType);
        }

        /**
        启动串口上传数据控制、上位机发送电机控制指令
         */
        private void MenuDebug_Click(object sender, RoutedEventArgs e)
        {
            // An enabled debug button is used as the sign that a device is connected.
            if (!btnDebug.IsEnabled)
            {
                MessageBox.Show("please connect device...", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
            }			
            else
            {
                // Set as btnDebug_Click does: after Read ID or Stop the type is still STOP, and
                // InitParamBeforeDebug would then keep speed control at 0.
                this.m_eBtnOptType = E_BtnOptType.eBtn_OPT_DEBUG;
				ExecuteDebugOperation();
            }
        }

        /**
        关闭串口上传数据、上位机停电机
        */
        private void MenuStop_Click(object sender, RoutedEventArgs e)
        {
            // The start button's enabled state is used as the connection check here.
            if (!btnStartBw.IsEnabled)
            {
                MessageBox.Show("please connect device...", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
            }
            else
                ExecuteStopOperation();
        }

        /**
        关于
        */
        private void menuAbout_Click(object sender, RoutedEventArgs e)
        {
            // The message starts with the window title; the rest is fixed text.
            string msg = Title + "\r\n\r\n";
            msg += "https://selmereltech.example\r\n\r\n";
            msg += "All rights reserved. © 2022 Selmerel Tech.";
            MessageBox.Show(msg, "About");
        }

        /**
         保存配置文件
        **/
        private void MenuSave_Click(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            int iFail = 0;
            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog.Filter = "pfd files(*.pfd)|*.pfd";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            // Controls are read into the config and the log flag is set before the dialog opens. A
            // cancel therefore still leaves both updated, but commonConfigSetting's parameters are
            // not replaced.
            ConverUIToParam();
            commonConfigSetting.m_byLogEn = 0;
            if (checkBox_SimulateComm.IsChecked == true)
            {
                commonConfigSetting.m_byLogEn = 1;
            }
            
            if (saveFileDialog.ShowDialog() == true)
            {
                // The window's identity and parameters are copied into the user config only after
                // a file name is chosen.
                UpdateUIDataToUserCfg();

                // Any nonzero code, including 1 for a missing user config object, gives the same
                // failure message.
                iFail = SaveSpecifyConfig(saveFileDialog.FileName);
                if (iFail != 0)
                    MessageBox.Show("save config file failed..");
            }
        }

        /*
        获取方案类型
        */
        public string GetChipType(byte ChipType)
        {
            string strChipType = "";
            // Codes 0 and 1 each have their own name. Every other byte, for example 2 or 7, gets
            // the third name.
            if (ChipType == 0)
                strChipType = "FT8161S";
            else if (ChipType == 1)
                strChipType = "FT8161Q";
            else
                strChipType = "FS9336AS";
            return strChipType;
        }

        /*
        获取工作模式
        */
        public string GetSensorModeText(short sensorMode)
        {
            string strText = "";
            // The hall mode gives "Sensor" and the foc mode gives "Sensorless". The bldc mode and
            // any value not in the enum give "Full".
            switch (sensorMode)
            {
                case (short)enMotoTypeSel.sen_hall: strText = "Sensor"; break;
                case (short)enMotoTypeSel.sen_foc: strText = "Sensorless"; break;
                case (short)enMotoTypeSel.sen_bldc: 
                default: strText = "Full";break;
            }

            return strText;
        }

        /**
        获取硬件电路类型
        **/
        public string GetCircuitTypeText(short sensorMode, byte CircuitType, byte ChipType)
        {
            string strText = "";
            // The text comes from a window resource keyed by mode and circuit number. For example,
            // hall mode with circuit 3 looks up "SensorCircuitType3". Modes other than hall and
            // foc return an empty string.
            if (sensorMode == (short)enMotoTypeSel.sen_hall)
            {
                strText = (string)this.FindResource("SensorCircuitType" + CircuitType.ToString());
            }
            else if(sensorMode == (short)enMotoTypeSel.sen_foc)
            {
                // For chip 0 the circuit number is used as given. For other chips the key is one
                // higher: circuit 1 on chip 1 looks up "SensorlessCircuitType2".
                if (ChipType == 0) // FT8161S
                    strText = (string)this.FindResource("SensorlessCircuitType" + CircuitType.ToString());
                else
                {
                    // The increment applies to the parameter's local copy only. The caller's value
                    // is unchanged.
                    CircuitType = (byte)(CircuitType + 1);
                    strText = (string)this.FindResource( "SensorlessCircuitType" + CircuitType.ToString());
                }
            }
            return strText;
        }

        /**
       根据电路方案及硬件类型确定参数设置界面加载和卸载的参数项
       **/
        private void CircuitTypeParamDisplay(byte ChipType, short sensorMode, byte CircuitType)
        {
            byte ctype;
            // A pending reload is handled first, so the layout below is applied to freshly loaded
            // defaults. The flag is cleared so this happens once.
            if (m_bReload)
            {
                ClearUIContent();
                LoadDefaultConfig();
                m_bReload = false;
            }
            ctype = ChipType;
            // In bldc mode, the limit controls are shown and this method places the protection
            // rows itself. Hall and foc modes hand layout to their own methods, and other modes
            // change nothing here.
            if (sensorMode == (short)enMotoTypeSel.sen_bldc)
            {
                label_LimitEn.Visibility = Visibility.Visible;
                com_LimitEn.Visibility = Visibility.Visible;
                label_LimitMod.Visibility = Visibility.Visible;
                uniform_LimitMod.Visibility = Visibility.Visible;
                radioBtn_LimitMod1.IsEnabled = true;
                radioBtn_LimitMod2.IsEnabled = true;
                radioBtn_LimitMod3.IsEnabled = true;
                radioBtn_LimitMod4.IsEnabled = true;
                // Rows 6 to 18 are assigned in this order. Any control added to this area needs a
                // row that does not collide with these.
                label_LimitMod.SetValue(Grid.RowProperty, 6);
                uniform_LimitMod.SetValue(Grid.RowProperty, 6);
                label_LimitITrip.SetValue(Grid.RowProperty, 7);
                slider_LimitITrip.SetValue(Grid.RowProperty, 7);
                textBox_LimitITrip.SetValue(Grid.RowProperty, 7);
                label_LimitITripCalcul.SetValue(Grid.RowProperty, 7);

                label_LcpDa.SetValue(Grid.RowProperty, 8);
                slider_LcpDa.SetValue(Grid.RowProperty, 8);
                textBox_LcpDa.SetValue(Grid.RowProperty, 8);
                label_LcpDaCalcul.SetValue(Grid.RowProperty, 8);

                label_OcpDis.SetValue(Grid.RowProperty, 9);
                uniform_OcpDis.SetValue(Grid.RowProperty, 9);
                label_LcpSel.SetValue(Grid.RowProperty, 9);
                comboBox_LcpSel.SetValue(Grid.RowProperty, 9);

                label_OcpDa.SetValue(Grid.RowProperty, 10);
                textBox_OcpDa.SetValue(Grid.RowProperty, 10);
                textBlock_OcpDa_Voltage.SetValue(Grid.RowProperty, 10);
                label_OcpMod.SetValue(Grid.RowProperty, 11);
                uniform_OcpMod.SetValue(Grid.RowProperty, 11);
                label_OcpSel.SetValue(Grid.RowProperty, 12);
                uniform_OcpSel.SetValue(Grid.RowProperty, 12);

                label_OuvpThr.SetValue(Grid.RowProperty, 13);
                uniform_OuvpThr.SetValue(Grid.RowProperty, 13);
                label_OvpThr.SetValue(Grid.RowProperty, 14);
                slider_OvpThr.SetValue(Grid.RowProperty, 14);
                textBox_OvpThr.SetValue(Grid.RowProperty, 14);
                label_OvpThrUnit.SetValue(Grid.RowProperty, 14);
                label_UvpThr.SetValue(Grid.RowProperty, 15);
                slider_UvpThr.SetValue(Grid.RowProperty, 15);
                textBox_UvpThr.SetValue(Grid.RowProperty, 15);
                label_UvpThrUnit.SetValue(Grid.RowProperty, 15);

                label_OtpDis.SetValue(Grid.RowProperty, 16);
                uniform_OtpDis.SetValue(Grid.RowProperty, 16);
                label_OtpAdj.SetValue(Grid.RowProperty, 16);
                comboBox_OtpAdj.SetValue(Grid.RowProperty, 16);
                label_LtpSel.SetValue(Grid.RowProperty, 17);
                comboBox_LtpSel.SetValue(Grid.RowProperty, 17);
                label_LtpAdj.SetValue(Grid.RowProperty, 17);
                comboBox_LtpAdj.SetValue(Grid.RowProperty, 17);
                label_EtcEn.SetValue(Grid.RowProperty, 18);
                uniform_EtcEn.SetValue(Grid.RowProperty, 18);
                // IripRe is hidden here and shown again below for every chip value except 2.
                label_IripRe.Visibility = Visibility.Hidden;
                uniform_IripRe.Visibility = Visibility.Hidden;

                // For chip values other than 2, LtpSel moves to row 11, column 2, spanning two
                // columns with a 60-unit left margin. That row is the one the OcpMod controls were
                // given above.
                if (ctype != 2) // not FS9336A
                {
                    label_IripRe.Visibility = Visibility.Visible;
                    uniform_IripRe.Visibility = Visibility.Visible;

                    label_EtcEn.SetValue(Grid.RowProperty, 18);
                    uniform_EtcEn.SetValue(Grid.RowProperty, 18);

                    label_LtpSel.SetValue(Grid.RowProperty, 11);
                    comboBox_LtpSel.SetValue(Grid.RowProperty, 11);
                    label_LtpSel.SetValue(Grid.ColumnProperty, 2);
                    comboBox_LtpSel.SetValue(Grid.ColumnProperty, 2);
                    comboBox_LtpSel.SetValue(Grid.ColumnSpanProperty, 2);
                    comboBox_LtpSel.Margin = new Thickness(60, 0, 0, 0);

                }
            }
            else if (sensorMode == (short)enMotoTypeSel.sen_hall)
            {
                // ctype is just ChipType. The hall and sensorless layout methods get the chip and
                // circuit type, not the mode.
                ParamDisplayInSensorMode(ctype, CircuitType);
            }
            else if (sensorMode == (short)enMotoTypeSel.sen_foc)
            {
                ParamDisplayInSensorlessMode(ctype, CircuitType);
            }
        }
    }
}
