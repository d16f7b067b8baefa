/*
 * Event handlers for the main window keep the current-limit mode radios (modes 1 to 4),
 * speed-control lists, RSD mode, FG and reverse-brake controls consistent with each other. They
 * also copy widget values into the motor configuration structure m_sMotorParamCfg, and a few into
 * m_paramClass. Most handlers first store the selected index or slider value into a configuration
 * byte. They then re-derive which limit-mode radio should be checked from the Re/Src radios, the
 * LimitITrip and LcpDa sliders and the control-mode and speed-control lists, branching on
 * m_i16SensorMode and m_byChipType. Setting SelectedIndex, IsChecked or Value in code raises the
 * matching WPF change events, so these handlers can run inside one another and the order of
 * assignments matters. MainFixedEnteryPoint dispatches on m_byCircuitType to a fixed parameter
 * preset.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO.Ports;
using System.Windows.Controls.Primitives;
using System.Text.RegularExpressions;//正则表达式

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Handles a request for limit mode 4, which needs the power loop, a non-analog
        /// speed-control source and a non-zero LimitITrip. The mode byte is written before any
        /// check.
        /// </summary>
        private void radioBtn_LimitMod4_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode = 4;
            // Validation runs only for the FOC and BLDC sensor modes. For any other sensor mode
            // the handler just records 4.
            if (m_i16SensorMode == (short)enMotoTypeSel.sen_foc || m_i16SensorMode == (short)enMotoTypeSel.sen_bldc)
            {
                // If any of the four requirements fails, the controls are pushed to a combination
                // that meets them: control mode index 3, both speed-control lists at index 1 and
                // LimitITrip at its minimum of 1. Each assignment can raise that control's own
                // change handler before the next line runs.
                if (!(comboBox_ContrlMode.SelectedIndex == 3 && comboBox_SpdCtrlMD2.SelectedIndex != 0 && comboBox_SpdCtrlMD.SelectedIndex != 0 && slider_LimitITrip.Value != 0))		//表示不符合模式4的要求，退回模式3
                {
                    comboBox_ContrlMode.SelectedIndex = 3;          //功率环
                    comboBox_SpdCtrlMD2.SelectedIndex = 1;			//不使用模拟SV输入 If 功率环 
                    comboBox_SpdCtrlMD.SelectedIndex = 1;           //非模拟SV输入 If 电流环
                    slider_LimitITrip.Value = 1;
                }
                // This test is looser than the one above: one non-zero speed-control list is
                // enough. When it holds, the mode 4 setup is applied.
                if (comboBox_ContrlMode.SelectedIndex == 3 && (comboBox_SpdCtrlMD2.SelectedIndex != 0 || comboBox_SpdCtrlMD.SelectedIndex != 0) && slider_LimitITrip.Value != 0)	//功率环 && (非模拟SV输入，可以是电流环控制) && LimitITrip畚挥0
                {
                    // Mode 4 means Re1 with Src0, written both to the radios and to the
                    // configuration bytes, so the two stay in step.
                    radioBtn_IripRe1.IsChecked = true;		//Re1
                    m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                    radioBtn_ItripSrc0.IsChecked = true;	//Src0
                    m_sMotorParamCfg.m_sRunCfg.byItripSrc = 0;
                    // In mode 4 LcpDa is forced to 0 and its label, slider, text box and
                    // calculated label are locked. The mode 4 radio check in the SpdCtrlMD2
                    // handler also expects LcpDa to be 0.
                    label_LcpDa.IsEnabled = false;
                    slider_LcpDa.Value = 0;
                    slider_LcpDa.IsEnabled = false;
                    textBox_LcpDa.IsEnabled = false;
                    label_LcpDaCalcul.IsEnabled = false;
                    radioBtn_LimitMod4.IsChecked = true;
                }
                else               
                {
                    // The error path warns the user, unchecks mode 4 and sets up the opposite
                    // current-trip setup: Src1, Re1, editable LcpDa and LimitITrip 0. It then
                    // re-evaluates whether mode 3 applies.
                    String str1 = "ContrlMode:PowerLoop?\r\n";     //表示不符合速度模式的要求，退回模式4.0
                    String str2 = "SpdCtrlMode:Not Analog?\r\n";
                    String str3 = "Slider LimitITrip value cannot be 0!\r\n";
                    // The message box is modal, so the reset below runs only after the user closes
                    // it.
                    MessageBox.Show(str1+str2+str3, "Error", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);   
                    radioBtn_LimitMod4.IsChecked = false;
                    radioBtn_ItripSrc1.IsChecked = true;        //Src1
                    m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
                    radioBtn_IripRe1.IsChecked = true;          //Re1
                    m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                    label_LcpDa.IsEnabled = true;
                    slider_LcpDa.IsEnabled = true;
                    textBox_LcpDa.IsEnabled = true;
                    label_LcpDaCalcul.IsEnabled = true;
                    slider_LimitITrip.Value = 0;
                    // Mode 3 needs Re1, a non-zero LimitITrip, LcpDa at 0x3f and Src0 in both
                    // branches. FOC also needs control mode index 3, while the other sensor mode
                    // needs the Hall SvMd-disabled radio instead.
                    if (m_i16SensorMode == (Byte)enMotoTypeSel.sen_foc)
                    {
                        if(radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 && slider_LcpDa.Value == 0x3f && (radioBtn_ItripSrc0.IsChecked == true) && comboBox_ContrlMode.SelectedIndex == 3)     //Src0,功率环
                        radioBtn_LimitMod3.IsChecked = true;                                        //ReCur,Fix,模式3.0
                        else
                        radioBtn_LimitMod3.IsChecked = false;
                    }
                    else
                    {
                        if(radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 && slider_LcpDa.Value == 0x3f && (radioBtn_ItripSrc0.IsChecked == true) && radioBtn_HallSvMdDis.IsChecked == true)
                        radioBtn_LimitMod3.IsChecked = true;                                        //ReCur,disable SvMd, 模式3.0
                        else
                        radioBtn_LimitMod3.IsChecked = false;
                    }
                }
            }
        }
        /// <summary>
        /// Writes the chosen speed-control mode into the shared bySpdCtrlMd byte. The SpdCtrlMD2
        /// list writes the same byte, so whichever list changed last wins.
        /// </summary>
        private void comboBox_SpdCtrlMD1_SelectionChanged(object sender, SelectionChangedEventArgs e)//comboBox_SpdCtrlMD_SelectionChanged
        {
            m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = (byte)comboBox_SpdCtrlMD1.SelectedIndex;
            byte bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
            HandleSpdCtrlShow(bySpdCtrlMd);

            // Both branches refresh the XON and XMax text blocks with the same call and arguments.
            // Only the unit labels differ: "V" for analog input, "%" otherwise.
            if (bySpdCtrlMd == SpdCtrlM_Anolog)//模拟SV
            {
                UInt16 wXONVal, wXMaxVal;
                // Casting the slider's double value to UInt16 drops the fraction, e.g. 37.9
                // becomes 37.
                wXONVal = (UInt16)slider_XON.Value;
                wXMaxVal = (UInt16)slider_XMax.Value;
                HandleTxtBlkCurveDisplay(textBlock_XON, wXONVal, 0x32, 0x40, true);
                HandleTxtBlkCurveDisplay(textBlock_XMax, wXMaxVal, 0x32, 0x40, true);
                label_XON_Percent.Content = "V";
                label_XMaxUnit.Content = "V";
            }
            else
            {
                UInt16 wXONVal, wXMaxVal;
                wXONVal = (UInt16)slider_XON.Value;
                wXMaxVal = (UInt16)slider_XMax.Value;
                HandleTxtBlkCurveDisplay(textBlock_XON, wXONVal, 0x32, 0x40, true);
                HandleTxtBlkCurveDisplay(textBlock_XMax, wXMaxVal, 0x32, 0x40, true);
                label_XON_Percent.Content = "%";
                label_XMaxUnit.Content = "%";
            }
            // For the Hall sensor mode, each of the mode 1, 2 and 3 radios is set on its own from
            // the current widget state. Each one is checked only if its full condition holds and
            // is cleared otherwise.
            if (m_i16SensorMode == (Byte)enMotoTypeSel.sen_hall) //当控制方式disable mdsv时，禁用mm3.0 也同时禁用ReSel off src off
            {
                // Mode 1 needs SvMd enabled, Re0, LimitITrip exactly 0 and Src1.
                if(radioBtn_HallSvMdEn.IsChecked ==true && radioBtn_IripRe0.IsChecked == true && slider_LimitITrip.Value == 0 && radioBtn_ItripSrc1.IsChecked == true)//内部电路蹇放
                radioBtn_LimitMod1.IsChecked = true;
                else
                radioBtn_LimitMod1.IsChecked = false;

                // Mode 2 needs SvMd enabled, either speed-control list at index 0, Re1, Src0 and a
                // non-zero LimitITrip.
                if(radioBtn_HallSvMdEn.IsChecked ==true && (comboBox_SpdCtrlMD1.SelectedIndex == 0 || comboBox_SpdCtrlMD.SelectedIndex == 0) && radioBtn_IripRe1.IsChecked == true && radioBtn_ItripSrc0.IsChecked == true && slider_LimitITrip.Value != 0)//转速环通讯屏蔽
                radioBtn_LimitMod2.IsChecked = true;
                else
                radioBtn_LimitMod2.IsChecked = false;

                // Mode 3 needs Re1, a non-zero LimitITrip, LcpDa at 0x3f, Src0 and SvMd disabled.
                if(radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 && slider_LcpDa.Value == 0x3f && radioBtn_ItripSrc0.IsChecked == true && radioBtn_HallSvMdDis.IsChecked == true)//启用制动限流
                radioBtn_LimitMod3.IsChecked = true;
                else
                radioBtn_LimitMod3.IsChecked = false;
            }
        }

        private void comboBox_StartClk1_SelectionChanged(object sender, SelectionChangedEventArgs e)//comboBox_StartClk_SelectionChanged
        {
            // The casts in these small handlers assume an item is selected. The RSD handler below
            // is the only one that guards against an index of -1.
            m_sMotorParamCfg.m_sOhterCfg.byStartClk = (byte)comboBox_StartClk1.SelectedIndex;//启动方式
        }

        /// <summary>
        /// Enforces which RSD modes each HallMd selection allows and enables the threshold and
        /// IsdMd2 time controls for RSD indices 2 and 3. Setting ComboBox_Name.SelectedIndex here
        /// raises SelectionChanged again, so a correction re-runs this whole handler for the new
        /// index before the outer call continues.
        /// </summary>
        private void comboBox_RSDMode1_SelectionChanged(object sender, SelectionChangedEventArgs e)//comboBox_RSDMode_SelectionChanged
        {
            ComboBox ComboBox_Name = sender as ComboBox;
            // Stored first, so the messages below name the mode just chosen; -1 (list cleared) is
            // not stored.
            if (ComboBox_Name.SelectedIndex >= 0)
                m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode = (byte)ComboBox_Name.SelectedIndex;
            // A cleared HallMd list (-1) casts to 65535, which matches none of the rules below.
            UInt16 wHallMd = (UInt16)comboBox_HallMd.SelectedIndex;
            // For HallMd 1, 5 or 7 the selection is forced to index 1 without any message.
            if (wHallMd == 1 || wHallMd == 5 || wHallMd == 7)			//HallMd=1/5/7 RSDMode只能是RSD0
            {
                if (ComboBox_Name.SelectedIndex != 1)
                {
                    ComboBox_Name.SelectedIndex = 1;//disable
                }
            }
            // For HallMd 3, indices 1 and 3 are replaced with index 0. The message names the
            // rejected item through the stored byRsdMode, which still holds the index just chosen.
            if (wHallMd == 3 && (ComboBox_Name.SelectedIndex == 1 || ComboBox_Name.SelectedIndex == 3))	//HallMd=3, RSDMode不能是RSD0/RSD2
            {
                string strMsg = "If hall_md equals 3, RSD Mode cannot choose \"RSD1\" / \"RSD3\" selection. But now RSD Mode is \"" + ComboBox_Name.Items[m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode].ToString() + "\". So change RSD Mode selection to \"RSD0\".";
                System.Windows.MessageBox.Show(strMsg, "Message", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                ComboBox_Name.SelectedIndex = 0;
            }
            // For HallMd 0, index 0 (the only one outside 1 to 3) is replaced with index 1. For
            // example, choosing index 0 shows the message, sets index 1, and the re-entered
            // handler stores 1.
            if (wHallMd == 0 && (ComboBox_Name.SelectedIndex != 1 && ComboBox_Name.SelectedIndex != 2 && ComboBox_Name.SelectedIndex != 3))	//HallMd=0, RSDMode只能是RSD0/RSD1
            {
                string strMsg = "If hall_md equals 0, RSD Mode can only choose \"RSD1\" / \"RSD2\" / \"RSD3\" selection. But now RSD Mode is \"" + ComboBox_Name.Items[m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode].ToString() + "\". So change RSD Mode selection to \"RSD1\".";
                System.Windows.MessageBox.Show(strMsg, "Message", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                ComboBox_Name.SelectedIndex = 1;
            }
            // After any correction, indices 2 and 3 unlock the threshold radios and the IsdMd2
            // time slider. Any other index locks them and resets the time slider to 0.
            if (ComboBox_Name.SelectedIndex == 2 || ComboBox_Name.SelectedIndex == 3)
            {
                radioBtn_ThresholdL.IsEnabled = true;
                radioBtn_ThresholdH.IsEnabled = true;
                slider_IsdMd2Time.IsEnabled = true;
                textBlock_IsdMd2Time.IsEnabled = true;
            }
            else
            {
                radioBtn_ThresholdL.IsEnabled = false;
                radioBtn_ThresholdH.IsEnabled = false;
                slider_IsdMd2Time.IsEnabled = false;
                textBlock_IsdMd2Time.IsEnabled = false;
                slider_IsdMd2Time.Value = 0;
            }
        }

        /// <summary>
        /// Only copies the brake-enable index. The unsuffixed twin handler writes the same
        /// byRsdBrakeEn field.
        /// </summary>
        private void comboBox_RsdBrakeEn1_SelectionChanged(object sender, SelectionChangedEventArgs e)//comboBox_RsdBrakeEn_SelectionChanged
        {
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdBrakeEn = (byte)comboBox_RsdBrakeEn1.SelectedIndex;//RSD制动功能使能
        }

        /// <summary>
        /// Only refreshes the static-speed text from the frequency base level and the slider value
        /// truncated to a byte. This handler stores nothing in the configuration.
        /// </summary>
        private void slider_StaticSpeed1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)//slider_StaticSpeed_ValueChanged
        {
            byte byWindScale = GetFreqBaseLevel();
            UpdateStatisSpeedTextBlock(byWindScale, (byte)slider_StaticSpeed1.Value);
        }

        /// <summary>
        /// The byte is stored before DisplayReverseBrakeSpeedText runs. The cast drops the
        /// fraction, e.g. 12.7 becomes 12.
        /// </summary>
        private void slider_ReverseBrakeSpeed1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)//slider_ReverseBrakeSpeed_ValueChanged
        {
            m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed = (byte)slider_ReverseBrakeSpeed1.Value; //反转制动转速阈值
            DisplayReverseBrakeSpeedText();
        }

        private void comboBox_RSDMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The "1" handler works on its sender, so both RSD mode lists share its rules.
            comboBox_RSDMode1_SelectionChanged(sender, e);
        }

        /// <summary>
        /// Twin of the "1" brake-enable handler for the second control set. It writes the same
        /// field.
        /// </summary>
        private void comboBox_RsdBrakeEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdBrakeEn = (byte)comboBox_RsdBrakeEn.SelectedIndex;
        }

        /// <summary>
        /// Twin of the "1" reverse-brake slider handler. Both sliders feed byRevBrakeSpeed and the
        /// same text refresh.
        /// </summary>
        private void slider_ReverseBrakeSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed = (byte)slider_ReverseBrakeSpeed.Value;
            DisplayReverseBrakeSpeedText();
        }

        private void comboBox_FgDiv1_SelectionChanged(object sender, SelectionChangedEventArgs e)//comboBox_FgDiv_SelectionChanged
        {
            // Like the other FG handlers, the stored value is the list index itself, not a decoded
            // ratio.
            m_sMotorParamCfg.m_sOhterCfg.byFgDiv = (byte)comboBox_FgDiv1.SelectedIndex;//FG输出占比
        }

        private void comboBox_FgMul1_SelectionChanged(object sender, SelectionChangedEventArgs e)//comboBox_FgMul_SelectionChanged
        {
            m_sMotorParamCfg.m_sOhterCfg.byFgMul = (byte)comboBox_FgMul1.SelectedIndex;  //FG 输出频率倍数
        }

        private void comboBox_FgRdMd1_SelectionChanged(object sender, SelectionChangedEventArgs e)//comboBox_FgRdMd_SelectionChanged
        {
            m_sMotorParamCfg.m_sOhterCfg.byFgRdMd = (byte)comboBox_FgRdMd1.SelectedIndex;
        }

        /// <summary>
        /// The FG pull-up choice is stored in m_paramClass rather than in m_sMotorParamCfg.
        /// </summary>
        private void radioBtn_FgPu0_1_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.FgPu = 0;
        }

        private void radioBtn_FgPu1_1_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.FgPu = 1;
        }

        /// <summary>
        /// Same speed-control update as the SpdCtrlMD1 handler, including the display refresh and
        /// unit labels. For the FOC sensor mode it then re-derives the mode 3 and mode 4 radios.
        /// </summary>
        private void comboBox_SpdCtrlMD2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = (byte)comboBox_SpdCtrlMD2.SelectedIndex;
            byte bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
            HandleSpdCtrlShow(bySpdCtrlMd);

            // As in the "1" handler, only the unit labels differ between these branches.
            if (bySpdCtrlMd == SpdCtrlM_Anolog)//模拟SV
            {
                UInt16 wXONVal, wXMaxVal;
                wXONVal = (UInt16)slider_XON.Value;
                wXMaxVal = (UInt16)slider_XMax.Value;
                HandleTxtBlkCurveDisplay(textBlock_XON, wXONVal, 0x32, 0x40, true);
                HandleTxtBlkCurveDisplay(textBlock_XMax, wXMaxVal, 0x32, 0x40, true);
                label_XON_Percent.Content = "V";
                label_XMaxUnit.Content = "V";
            }
            else
            {
                UInt16 wXONVal, wXMaxVal;
                wXONVal = (UInt16)slider_XON.Value;
                wXMaxVal = (UInt16)slider_XMax.Value;
                HandleTxtBlkCurveDisplay(textBlock_XON, wXONVal, 0x32, 0x40, true);
                HandleTxtBlkCurveDisplay(textBlock_XMax, wXMaxVal, 0x32, 0x40, true);
                label_XON_Percent.Content = "%";
                label_XMaxUnit.Content = "%";
            }
            if (m_i16SensorMode == (Byte)enMotoTypeSel.sen_foc)
            {
                // Mode 3 under FOC requires the control mode not to be the power loop (index 3),
                // together with Re1, a non-zero LimitITrip, Src0 and LcpDa at 0x3f.
                if (comboBox_ContrlMode.SelectedIndex != 3 && radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 && (radioBtn_ItripSrc0.IsChecked == true) && slider_LcpDa.Value == 0x3f)//启用制动限流
                radioBtn_LimitMod3.IsChecked = true;                  //不是连续，重新开启，模式3.0; 
                else
                radioBtn_LimitMod3.IsChecked = false;
                // Mode 4 requires the power loop, a non-analog SpdCtrlMD2, Re1, a non-zero
                // LimitITrip, Src0 and LcpDa at 0. Because LcpDa must be 0x3f for mode 3 and 0 for
                // mode 4, at most one of the two is checked here.
                if (comboBox_ContrlMode.SelectedIndex == 3 && comboBox_SpdCtrlMD2.SelectedIndex != 0 && (radioBtn_IripRe1.IsChecked == true) && slider_LimitITrip.Value != 0 && (radioBtn_ItripSrc0.IsChecked == true) && slider_LcpDa.Value == 0)//清零LcpDa电流限流
                radioBtn_LimitMod4.IsChecked = true;                  //功率环 非模拟SV输入
                else
                radioBtn_LimitMod4.IsChecked = false;
            }
        }

        private void comboBox_StartClk2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.byStartClk = (byte)comboBox_StartClk2.SelectedIndex;//启动方式
        }

        /// <summary>
        /// Turns the current-limit feature on or off, writes byLimitEn and sets which limit-mode
        /// radios the user may pick based on sensor mode and chip type.
        /// </summary>
        private void com_LimitEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitEn = (byte)com_LimitEn.SelectedIndex;//电流环选择
            // Index 0 (off) clears all four mode radios before disabling their group, so no stale
            // mode stays selected.
            if (com_LimitEn.SelectedIndex == 0)
            {                   //LimitEn = 0 ，LimitMode她权，失权之前需要把模式选择清零
                radioBtn_LimitMod1.IsChecked = false;
                radioBtn_LimitMod2.IsChecked = false;
                radioBtn_LimitMod3.IsChecked = false;
                radioBtn_LimitMod4.IsChecked = false;
                uniform_LimitMod.IsEnabled = false;
                if (m_i16SensorMode != (byte)enMotoTypeSel.sen_bldc)//只有FOC、PMSM_FOC和MAG_ENCODER有电流环
                {
                    // Chip types 1 to 3 only run LimitDisable. Type 0 also pins LcpDa to 0x3f in
                    // the slider, m_paramClass and the configuration, and locks its controls. Any
                    // other chip type skips this step.
                    switch(m_byChipType)          //根据芯片型号
                    {
                        case 0:
                            LimitDisable();
                            slider_LcpDa.Value = 0x3f;
                            slider_LcpDa.IsEnabled = false;
                            textBox_LcpDa.IsEnabled = false;
                            m_paramClass.LcpDa = 0x3f;
                            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLcpDa = 0x3f;
                            break;
                        case 1:
                            LimitDisable(); //禁能所有控件
                            break;
                        case 2:            //FT8178S暂时和FT8161S一样
                            LimitDisable(); //禁能所有控件
                            break;
                        case 3:            //FT8166B
                            LimitDisable(); //禁能所有控件
                            break;
                    }
                }
            }
            else
            {                   //LimitEn = 1，LimitMode取消，否则冲突，FOC模式 使能，需要把模式选择清零 
                // Any non-zero index turns the feature on.
                uniform_LimitMod.IsEnabled = true;
                if (m_i16SensorMode == (byte)enMotoTypeSel.sen_foc)
                {
                    slider_LimitITrip.IsEnabled = true;//开启LimitITrip滑条
                    textBox_LimitITrip.IsEnabled = true;//开启LimitITrip滑条
                    // Chip type 0 allows only mode 3 and checks it. Type 3 changes nothing beyond
                    // the LimitITrip controls. All other types choose between mode 3 and mode 4
                    // from the control mode.
                    switch(m_byChipType)          //根据芯片型号
                    {
                        case 0:
                            LimitMod_FOC_En();
                            radioBtn_LimitMod1.IsEnabled = false;
                            radioBtn_LimitMod2.IsEnabled = false;   //模式3.0选项可以使用
                            radioBtn_LimitMod3.IsEnabled = true;   //模式3.0选项可以使用
                            radioBtn_LimitMod4.IsEnabled = false;
                            radioBtn_LimitMod3.IsChecked = true;   //重新开启，模式3.0
                            break;
                        case 3:            //FT8166B
                            break;
                        default:
                            // With the power loop (index 3) only mode 4 can be picked. Otherwise
                            // only mode 3 can.
                            if(comboBox_ContrlMode.SelectedIndex == 3)//功率环
                            {
                                if(radioBtn_LimitMod3.IsChecked == true)
                                radioBtn_LimitMod3.IsChecked = false;      //模式3.0选项取消
                                radioBtn_LimitMod1.IsEnabled = false;
                                radioBtn_LimitMod2.IsEnabled = false;
                                radioBtn_LimitMod3.IsEnabled = false;
                                radioBtn_LimitMod4.IsEnabled = true;   //模式4.0选项可以使用
                            }
                            else
                            {
                                if(radioBtn_LimitMod4.IsChecked == true)
                                radioBtn_LimitMod4.IsChecked = false;      //模式4.0选项取消
                                radioBtn_LimitMod1.IsEnabled = false;
                                radioBtn_LimitMod2.IsEnabled = false;
                                radioBtn_LimitMod3.IsEnabled = true;
                                radioBtn_LimitMod4.IsEnabled = false;   //模式3.0选项可以使用
                            }
                            // These four assignments leave exactly one mode checked: mode 4 when
                            // control mode index is 3, mode 3 otherwise.
                            radioBtn_LimitMod1.IsChecked = false;
                            radioBtn_LimitMod2.IsChecked = false;
                            radioBtn_LimitMod3.IsChecked = comboBox_ContrlMode.SelectedIndex != 3;
                            radioBtn_LimitMod4.IsChecked = comboBox_ContrlMode.SelectedIndex == 3;
                            break;
                    }
                }
                // For the Hall sensor mode, LcpDa is always editable. Chip type 1 unlocks
                // LimitITrip and modes 1 to 3, and chip type 2 only modes 1 and 2. Other chip
                // types leave the mode radios as they were.
                if (m_i16SensorMode == (byte)enMotoTypeSel.sen_hall)
                {
                    slider_LcpDa.IsEnabled = true;              //开启
                    textBox_LcpDa.IsEnabled = true;              //开启
                    if(m_byChipType == 1)       //FT8161芯片
                    {
                        slider_LimitITrip.IsEnabled = true;        //开启
                        textBox_LimitITrip.IsEnabled = true;        //开启
                        radioBtn_LimitMod1.IsEnabled = true;
                        radioBtn_LimitMod2.IsEnabled = true;
                        radioBtn_LimitMod3.IsEnabled = true;
                        radioBtn_LimitMod4.IsEnabled = false;   //模式4.0选项屏蔽
                    }
                    if(m_byChipType == 2)       //FT8178芯片---模式3.0、4.0选项Disable
                    {
                        radioBtn_LimitMod1.IsEnabled = true;
                        radioBtn_LimitMod2.IsEnabled = true;
                        radioBtn_LimitMod3.IsEnabled = false;
                        radioBtn_LimitMod4.IsEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Puts the current-trip controls into their off state: Re1, Src1 and LimitITrip 0 with its
        /// slider and text box locked. It sets radios and the slider only and writes no
        /// configuration byte itself.
        /// </summary>
        public void LimitDisable()
        {
            radioBtn_IripRe1.IsChecked = true;  //禁能电流环
            radioBtn_ItripSrc1.IsChecked = true; //禁能电流环
            slider_LimitITrip.Value = 0;			 //LimitITrip=0
            slider_LimitITrip.IsEnabled = false; //禁能
            textBox_LimitITrip.IsEnabled = false; //禁能
        }
        /// <summary>
        /// Puts the current-trip controls into the FOC limit-on state: Re1, Src0 and editable
        /// LimitITrip. LcpDa is set to 0x3f in the slider, m_paramClass and the configuration.
        /// </summary>
        public void LimitMod_FOC_En()
        {
            radioBtn_IripRe1.IsChecked = true;  //使能电流环
            radioBtn_ItripSrc0.IsChecked = true; //使能电流环
            slider_LimitITrip.IsEnabled = true; //使能
            textBox_LimitITrip.IsEnabled = true; //使能
            // Raises a LimitITrip of 0 to 1 so the non-zero LimitITrip the mode checks require
            // holds. Any existing non-zero value, e.g. 5, is kept.
            if (slider_LimitITrip.Value == 0)
                slider_LimitITrip.Value = 1;	 //LimitITrip 为零时赋最小值
            slider_LcpDa.Value = 0x3f;		 //LcpDa=0x3f
            m_paramClass.LcpDa = 0x3f;		 //LcpDa=0x3f
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLcpDa = 0x3f;		 //LcpDa=0x3f
        }
        /// <summary>
        /// Applies a fixed parameter preset only for the chip type and sensor mode tested here.
        /// m_byCircuitType values 0 to 6 each select one ParamFixed routine, and any other value,
        /// or any other chip or sensor, changes nothing.
        /// </summary>
        private void MainFixedEnteryPoint()
        {
            if (m_byChipType == (Byte)enChipTypeSel.sen_FT8161 && m_i16SensorMode == (Byte)enMotoTypeSel.sen_hall)           //各种方案，

            {
                switch (m_byCircuitType)
                {
                    case 0:
                        {
                            ParamFixed_3_2HALL_IC_1RES();
                            break;
                        }
                    case 1:
                        {
                            ParamFixed_3_2HALL_Sensor_1RES();
                            break;
                        }
                    case 2:
                        {
                            ParamFixed_1HALL_Sensor_1RES();
                            break;
                        }
                    case 3:
                        {
                            ParamFixed_2HALL_Sensor_1RES();
                            break;
                        }
                    case 4:
                        {
                            ParamFixed_3_2HALL_IC_2RES();
                            break;
                        }
                    case 5:
                        {
                            ParamFixed_2HALL_Sensor_2RES();
                            break;
                        }
                    case 6:
                        {
                            ParamFixed_3_2HALL_IC_3RES();
                            break;
                        }
                    default: break;
                }
            }
        }
    }
}
