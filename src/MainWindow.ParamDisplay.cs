/*
 * Loads the motor configuration held in m_sMotorParamCfg into the window's controls and reads
 * those controls back into it. HandleParamDisplay fills text boxes, combo boxes, radio buttons and
 * sliders group by group. It picks one of several parallel control sets from m_byChipType and
 * m_i16SensorMode. ConverUIToParam walks the same groups in the other direction, choosing between
 * those control sets with the same chip and sensor tests. It stores each value through small
 * static helpers that keep the old field value when text does not parse, no button is checked or
 * no combo entry is selected. The two methods also share m_byPreCtrlMode, which is copied out of
 * the config on display and copied back on conversion. ConverUIToParam reflects the loaded config
 * plus user edits only after a display pass has filled the controls, including the combo item
 * lists it indexes.
 */
namespace TelviLix {
    public partial class MainWindow : System.Windows.Window {
        /// <summary>
        /// 参数显示处理
        /// </summary>
        /// <returns>
        /// 成功返回0，否则非0
        /// </returns>
        private int HandleParamDisplay() {
            // Fills every settings control from m_sMotorParamCfg and always returns 0. It does more
            // than display: several fields are written back into the config, so the config can
            // differ from what was loaded once this runs.
            this.textBox_JiDuiShu.Text = this.m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu.ToString();
            // Plain ToString() formats with the current culture, and ConverUIToParam parses with
            // float.TryParse in the same culture, so a comma or dot decimal separator round-trips
            // on the same machine.
            this.textBox_DianZu.Text = this.m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu.ToString();
            // "F07" writes fixed-point with exactly seven decimals, e.g. 0.00125 becomes
            // "0.0012500"; a value with more significant decimals is rounded in the box, and
            // ConverUIToParam then stores the rounded number.
            this.textBox_DianGan.Text = this.m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan.ToString("F07");
            this.textBox_FanDianDongShi.Text = this.m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi.ToString("F07");
            this.textBox_CaiYandDianZu.Text = this.m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu.ToString();
            
            // Items are appended, not replaced, so each call adds another full set of entries; the
            // index chosen below lines up with these four entries only when the list held nothing
            // before.
            this.comboBox_FanDaBeiShu.Items.Add(((string)(this.FindResource("FanDaBeiShu1"))));
            this.comboBox_FanDaBeiShu.Items.Add(((string)(this.FindResource("FanDaBeiShu2"))));
            this.comboBox_FanDaBeiShu.Items.Add(((string)(this.FindResource("FanDaBeiShu3"))));
            this.comboBox_FanDaBeiShu.Items.Add(((string)(this.FindResource("FanDaBeiShu4"))));
            // byFanDaBeiShu is used directly as the list index, so 0 to 3 select the four entries
            // in the order they were added.
            this.comboBox_FanDaBeiShu.SelectedIndex = this.m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu;
            
            this.textBox_RV.Text = this.m_sMotorParamCfg.m_sMotorParamHwCfg.fRV.ToString();
            
            // Zero checks the 12 button and any other value checks the 65 button; ConverUIToParam
            // stores the checked button's position, so a stored 5 comes back as 1.
            if ((this.m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj == 0)) {
                
                this.radioButton_VdcAdj12.IsChecked = true;
            }
            else {
                
                this.radioButton_VdcAdj65.IsChecked = true;
            }
            
            // The entries are added in the order mode 0, mode 1, mode 3, mode 2, so bySMPMode 2
            // selects the entry whose text comes from Cfg_FocSmpMode3 and bySMPMode 3 the one from
            // Cfg_FocSmpMode2.
            this.comboBox_SMPMode.Items.Add(((string)(this.FindResource("Cfg_FocSmpMode0"))));
            this.comboBox_SMPMode.Items.Add(((string)(this.FindResource("Cfg_FocSmpMode1"))));
            this.comboBox_SMPMode.Items.Add(((string)(this.FindResource("Cfg_FocSmpMode3"))));
            this.comboBox_SMPMode.Items.Add(((string)(this.FindResource("Cfg_FocSmpMode2"))));
            this.comboBox_SMPMode.SelectedIndex = this.m_sMotorParamCfg.m_sFocParamCfg.bySMPMode;
            
            // byTemp is reused for several on/off fields below; for each one, zero checks the
            // disable button and any nonzero value checks the enable button.
            byte byTemp = this.m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn;
            
            if ((byTemp == 0)) {
                
                this.radioButton_PllSmo_Dis.IsChecked = true;
            }
            else {
                
                this.radioButton_PllSmo_En.IsChecked = true;
            }
            
            byTemp = this.m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn;
            
            if ((byTemp == 0)) {
                
                this.radioButton_StaPll_Dis.IsChecked = true;
            }
            else {
                
                this.radioButton_StaPll_En.IsChecked = true;
            }
            
            // No items are added to cmb_SegEn here, so bySeg7En indexes whatever entries the
            // control already defines.
            this.cmb_SegEn.SelectedIndex = this.m_sMotorParamCfg.m_sFocParamCfg.bySeg7En;
            
            byTemp = this.m_sMotorParamCfg.m_sFocParamCfg.byAtanEn;
            
            if ((byTemp == 0)) {
                
                this.radioButton_Atan_Dis.IsChecked = true;
            }
            else {
                
                this.radioButton_Atan_En.IsChecked = true;
            }
            
            byTemp = this.m_sMotorParamCfg.m_sFocParamCfg.byStaSin;
            
            if ((byTemp == 0)) {
                
                this.radioButton_NewSingle_Dis.IsChecked = true;
            }
            else {
                
                this.radioButton_NewSingle_En.IsChecked = true;
            }
            
            // strTickLabel is reassigned before each InitSliderTicks call. Only slider_BaseFreq
            // receives its Value from the config in this group; the others show their number in a
            // text block, and ConverUIToParam reads those text blocks, not the sliders.
            string strTickLabel = "Cfg_FocFreqBase";
            ushort wTickValue = this.m_sMotorParamCfg.m_sFocParamCfg.wFreqBase;
            this.InitSliderTicks(this.slider_BaseFreq, strTickLabel);
            // ConverUIToParam casts this slider's Value back to ushort, which drops any fraction,
            // e.g. a Value of 2.7 is stored as 2.
            this.slider_BaseFreq.Value = wTickValue;
            strTickLabel = "Cfg_FocSampleTime";
            this.InitSliderTicks(this.slider_SampleTime, strTickLabel);
            this.txtBlock_SampleTime.Text = this.m_sMotorParamCfg.m_sFocParamCfg.bySampleTime.ToString();
            strTickLabel = "Cfg_FocSPDBw";
            this.InitSliderTicks(this.slider_SPDBw, strTickLabel);
            this.txtBlock_SpdBw.Text = this.m_sMotorParamCfg.m_sFocParamCfg.bySpdBw.ToString();
            strTickLabel = "Cfg_FocEBwMode";
            this.InitSliderTicks(this.slider_EBWMode, strTickLabel);
            this.txtBlock_EBwMode.Text = this.m_sMotorParamCfg.m_sFocParamCfg.byEbwMode.ToString();
            strTickLabel = "Cfg_FocLeadAngleSet";
            this.InitSliderTicks(this.slider_LeadAngle, strTickLabel);
            this.txtBlock_LeadAngle.Text = this.m_sMotorParamCfg.m_sFocParamCfg.fLeadAngleSet.ToString();
            strTickLabel = "Cfg_FocEknum";
            this.InitSliderTicks(this.slider_EKNum, strTickLabel);
            this.txtBlock_EKNum.Text = this.m_sMotorParamCfg.m_sFocParamCfg.byEkNum.ToString();
            // TSMIN and KSILDE only get their text; no slider ticks are set up for them in this
            // method.
            this.txtBlock_TSMIN.Text = this.m_sMotorParamCfg.m_sFocParamCfg.byTSMIN.ToString();
            strTickLabel = "Cfg_FocDTSEL";
            this.InitSliderTicks(this.slider_DTSEL, strTickLabel);
            this.txtBlock_DTSEL.Text = this.m_sMotorParamCfg.m_sFocParamCfg.fDTSEL.ToString();
            this.txtBlock_KSILDE.Text = this.m_sMotorParamCfg.m_sFocParamCfg.byKSILDE.ToString();
            // wEbw is a ushort, so ConverUIToParam accepts 0 to 65535 from this box and keeps the
            // old value for anything else.
            this.textBox_EBw.Text = this.m_sMotorParamCfg.m_sFocParamCfg.wEbw.ToString();
            this.textBox_AtoBw.Text = this.m_sMotorParamCfg.m_sFocParamCfg.fAtoBw.ToString();
            
            // Only two alignment entries exist, which is why byRpdAlignEn is clamped just below
            // before it is used as an index.
            this.comboBox_RPDAlign.Items.Add(((string)(this.FindResource("Cfg_AlignIPDEn0"))));
            this.comboBox_RPDAlign.Items.Add(((string)(this.FindResource("Cfg_AlignIPDEn1"))));
            
            // A value of 2 or more is written back as 0, e.g. a loaded 3 leaves the config holding
            // 0 and the first entry selected; HandleAlignDisplay later receives this clamped
            // value.
            if ((this.m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn >= 2)) {
                
                this.m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn = 0;
            }
            
            this.comboBox_RPDAlign.SelectedIndex = this.m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn;
            // The same byte goes into the slider and into HandleAlignDutyDisplay; ConverUIToParam
            // later takes byAlignDuty from the slider's Value cast to byte.
            byte byDuty = this.m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty;
            this.slider_AlignDuty.Value = byDuty;
            this.HandleAlignDutyDisplay(byDuty);
            byte byTime = this.m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime;
            this.slider_AlignTime.Value = byTime;
            this.HandleAlignTimeDisplay(byTime);
            // Zero checks the 6us button and nonzero the 4us button; ConverUIToParam stores 0 or 1
            // by the checked button's position.
            byte byRpd = this.m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10;
            
            if ((byRpd == 0)) {
                
                this.radioBtn_RPD10_6us.IsChecked = true;
            }
            else {
                
                this.radioBtn_RPD10_4us.IsChecked = true;
            }
            
            // byRPD11 is displayed from the config, then the config field is set to 0 and the 2us
            // button checked, so the method leaves byRPD11 at 0 whatever was loaded.
            byRpd = this.m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11;
            
            if ((byRpd == 0)) {
                
                this.radioBtn_RPD11_2us.IsChecked = true;
            }
            else {
                
                this.radioBtn_RPD11_4us.IsChecked = true;
            }
            
            this.m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11 = 0;
            this.radioBtn_RPD11_2us.IsChecked = true;
            // The text first shows byRPD123_2 and is then replaced with "0"; ConverUIToParam
            // parses this text back into byRPD123_2, so it stores 0 unless the text was changed in
            // between.
            this.textBlock_RPD12.Text = this.m_sMotorParamCfg.m_sIpdAlignCfg.byRPD123_2.ToString();
            this.textBlock_RPD12.Text = "0";
            byRpd = this.m_sMotorParamCfg.m_sIpdAlignCfg.byRPD20;
            
            if ((byRpd == 0)) {
                
                this.radioBtn_RPD20_6us.IsChecked = true;
            }
            else {
                
                this.radioBtn_RPD20_4us.IsChecked = true;
            }
            
            // byRvsAlignEn follows the same show-then-force pattern: the config field ends at 0
            // and the first button checked.
            byte byRvsAlignEn = this.m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn;
            
            if ((byRvsAlignEn == 0)) {
                
                this.radioBtn_RvsAlignEn0.IsChecked = true;
            }
            else {
                
                this.radioBtn_RvsAlignEn1.IsChecked = true;
            }
            
            this.radioBtn_RvsAlignEn0.IsChecked = true;
            this.m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn = 0;
            // As with RPD12, the text ends as "0", and ConverUIToParam parses it into byRPD21.
            this.textBlock_RPD21.Text = this.m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21.ToString();
            this.textBlock_RPD21.Text = "0";
            // Runs after the clamp above, so HandleAlignDisplay receives only 0 or 1.
            this.HandleAlignDisplay(this.m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn);
            // This test uses chip type 1, unlike the chip type 2 test that picks the control
            // layout further down. With only the mode 0 and mode 2 entries listed, byControlMode 1
            // selects the entry labelled by Cfg_RunControlMode2, and 2 or more falls back to index
            // 0, e.g. 3 selects the first entry.
            if (((this.m_byChipType == 1) 
                        && (this.m_i16SensorMode == (short)enMotoTypeSel.sen_hall))) {
                
                this.comboBox_ContrlMode.Items.Add(((string)(this.FindResource("Cfg_RunControlMode0"))));
                this.comboBox_ContrlMode.Items.Add(((string)(this.FindResource("Cfg_RunControlMode2"))));
                this.comboBox_ContrlMode.SelectedIndex = ((this.m_sMotorParamCfg.m_sStartCfg.byControlMode < 2) 
                            ? this.m_sMotorParamCfg.m_sStartCfg.byControlMode : 0);
            }
            else {
                
                this.comboBox_ContrlMode.Items.Add(((string)(this.FindResource("Cfg_RunControlMode0"))));
                this.comboBox_ContrlMode.Items.Add(((string)(this.FindResource("Cfg_RunControlMode1"))));
                this.comboBox_ContrlMode.Items.Add(((string)(this.FindResource("Cfg_RunControlMode2"))));
                this.comboBox_ContrlMode.Items.Add(((string)(this.FindResource("Cfg_RunControlMode3"))));
                // In the four-entry list byControlMode is used directly as the index.
                this.comboBox_ContrlMode.SelectedIndex = this.m_sMotorParamCfg.m_sStartCfg.byControlMode;
            }
            
            // Start duty and current are floats shown with default formatting and parsed back by
            // the float TextToValue overload.
            this.textBox_StartDuty_Setup.Text = this.m_sMotorParamCfg.m_sStartCfg.fStartDutys.ToString();
            this.textBox_StartCurrent.Text = this.m_sMotorParamCfg.m_sStartCfg.fStartCurrent.ToString();
            // As with the FOC sliders, the acceleration and minimum frequency go to text blocks,
            // which ConverUIToParam reads back.
            strTickLabel = "Cfg_StartEfreqAcc";
            this.InitSliderTicks(this.slider_EFreQAcc, strTickLabel);
            this.textBlock_EFreQAcc.Text = this.m_sMotorParamCfg.m_sStartCfg.byFocEfreqAccx.ToString();
            strTickLabel = "Cfg_StartEfreqMin";
            this.InitSliderTicks(this.slider_EFreQMin, strTickLabel);
            this.textBlock_EFreQMin.Text = this.m_sMotorParamCfg.m_sStartCfg.fFocEfreqMinx.ToString();
            // Values 0, 1 and 2 select 1x, 2x and 4x; any other value selects 0x.
            byte byCloSpeed = this.m_sMotorParamCfg.m_sStartCfg.byCloSpeed;
            
            if ((byCloSpeed == 0)) {
                
                this.radioButton_CloSpeed_1x.IsChecked = true;
            }
            else {
                
                if ((byCloSpeed == 1)) {
                    
                    this.radioButton_CloSpeed_2x.IsChecked = true;
                }
                else {
                    
                    if ((byCloSpeed == 2)) {
                        
                        this.radioButton_CloSpeed_4x.IsChecked = true;
                    }
                    else {
                        
                        this.radioButton_CloSpeed_0x.IsChecked = true;
                    }
                }
            }
            
            // Values 0, 1 and 2 check 1x, 2x and 4x, and any other value checks 8x;
            // ConverUIToParam writes 3 for the 8x button, so a loaded 9 is saved as 3.
            byte byFocEfreqHold = this.m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold;
            
            if ((byFocEfreqHold == 0)) {
                
                this.radioButton_EFreQHold_1x.IsChecked = true;
            }
            else {
                
                if ((byFocEfreqHold == 1)) {
                    
                    this.radioButton_EFreQHold_2x.IsChecked = true;
                }
                else {
                    
                    if ((byFocEfreqHold == 2)) {
                        
                        this.radioButton_EFreQHold_4x.IsChecked = true;
                    }
                    else {
                        
                        this.radioButton_EFreQHold_8x.IsChecked = true;
                    }
                }
            }
            
            // Same four-way mapping for 1s, 2s, 4s and 6s: 0, 1 and 2 pick the first three,
            // anything else picks 6s, which stores as 3.
            byte byStaIncTime = this.m_sMotorParamCfg.m_sRunCfg.byStaIncTime;
            
            if ((byStaIncTime == 0)) {
                
                this.radioButton_StaIncTime_1s.IsChecked = true;
            }
            else {
                
                if ((byStaIncTime == 1)) {
                    
                    this.radioButton_StaIncTime_2s.IsChecked = true;
                }
                else {
                    
                    if ((byStaIncTime == 2)) {
                        
                        this.radioButton_StaIncTime_4s.IsChecked = true;
                    }
                    else {
                        
                        this.radioButton_StaIncTime_6s.IsChecked = true;
                    }
                }
            }
            
            // The step increments are shown as text only, as with the other slider groups.
            strTickLabel = "Cfg_RunStbInc";
            this.InitSliderTicks(this.slider_StbInc, strTickLabel);
            this.textBlock_StbInc.Text = this.m_sMotorParamCfg.m_sRunCfg.byStbInc.ToString();
            strTickLabel = "Cfg_RunStaInc";
            this.InitSliderTicks(this.slider_StaInc, strTickLabel);
            this.textBlock_StaInc.Text = this.m_sMotorParamCfg.m_sRunCfg.byStaInc.ToString();
            // The four PI gains are floats; unparseable edits leave the previous gain in the
            // config.
            this.textBox_DQKp.Text = this.m_sMotorParamCfg.m_sRunCfg.fDqKp.ToString();
            this.textBox_DQKi.Text = this.m_sMotorParamCfg.m_sRunCfg.fDqKi.ToString();
            this.textBox_WKp.Text = this.m_sMotorParamCfg.m_sRunCfg.fWKp.ToString();
            this.textBox_WKi.Text = this.m_sMotorParamCfg.m_sRunCfg.fWKi.ToString();
            // The tblock slider gets ticks and the config value, then is reset to 0, disabled and
            // collapsed with its label and text. ConverUIToParam stores the slider's Value into
            // byTBlock, which is 0 as left here.
            strTickLabel = "Cfg_RunTblock";
            this.InitSliderTicks(this.slider_tblock, strTickLabel);
            this.slider_tblock.Value = this.m_sMotorParamCfg.m_sRunCfg.byTBlock;
            this.slider_tblock.Value = 0;
            this.slider_tblock.IsEnabled = false;
            this.slider_tblock.Visibility = System.Windows.Visibility.Collapsed;
            this.tblock_label.Visibility = System.Windows.Visibility.Collapsed;
            this.textBlock_tblock.Visibility = System.Windows.Visibility.Collapsed;
            // byLowSpdEn is displayed, then forced to 0 with the first button checked, so the
            // config leaves this method holding 0.
            byte byLowSpdEn = this.m_sMotorParamCfg.m_sRunCfg.byLowSpdEn;
            
            if ((byLowSpdEn == 0)) {
                
                this.radioBtn_LowSpdEn0.IsChecked = true;
            }
            else {
                
                this.radioBtn_LowSpdEn1.IsChecked = true;
            }
            
            this.m_sMotorParamCfg.m_sRunCfg.byLowSpdEn = 0;
            this.radioBtn_LowSpdEn0.IsChecked = true;
            // Zero checks the first button and any other value the second; ConverUIToParam maps
            // them back to 0 and 1.
            byte byPwmFltEn = this.m_sMotorParamCfg.m_sRunCfg.byPwmFltEn;
            
            if ((byPwmFltEn == 0)) {
                
                this.radioBtn_PwmFltEn0.IsChecked = true;
            }
            else {
                
                this.radioBtn_PwmFltEn1.IsChecked = true;
            }
            
            byte byItripSrc = this.m_sMotorParamCfg.m_sRunCfg.byItripSrc;
            
            if ((byItripSrc == 0)) {
                
                this.radioBtn_ItripSrc0.IsChecked = true;
            }
            else {
                
                this.radioBtn_ItripSrc1.IsChecked = true;
            }
            
            // Builds tick positions 0 through 7 for the static-speed slider; the same collection
            // is used by whichever layout branch runs below.
            System.Windows.Media.DoubleCollection doubleCollection = new System.Windows.Media.DoubleCollection();
            doubleCollection.Add(0);
            doubleCollection.Add(1);
            doubleCollection.Add(2);
            doubleCollection.Add(3);
            doubleCollection.Add(4);
            doubleCollection.Add(5);
            doubleCollection.Add(6);
            doubleCollection.Add(7);
            // Chip type 2 with a hall sensor uses the controls suffixed 1; every other combination
            // uses the unsuffixed set. ConverUIToParam repeats this test, so the two must change
            // together. For example, chip 2 with FOC sensing takes the other branch and then its
            // inner FOC case.
            if (((this.m_byChipType == 2) 
                        && (this.m_i16SensorMode == (short)enMotoTypeSel.sen_hall))) {
                
                this.comboBox_RSDMode1.Items.Add(((string)(this.FindResource("Cfg_WindRSDMode0"))));
                this.comboBox_RSDMode1.Items.Add(((string)(this.FindResource("Cfg_WindRSDMode1"))));
                // This layout lists only two RSD modes, so byRsdMode 0 or 1 maps to an entry; the
                // other layout lists four.
                this.comboBox_RSDMode1.SelectedIndex = this.m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode;
                this.InitSliderTicks(this.slider_StaticSpeed1, doubleCollection);
                this.textBlock_StaticSpeed1.Text = this.m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed.ToString();
                // The text block shows dStaticSpeed as stored, while the slider position is left
                // to UpdateStatisSpeedSliderValue, which gets the base-frequency level and the
                // same speed.
                this.UpdateStatisSpeedSliderValue(this.GetFreqBaseLevel(), this.m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed);
                this.comboBox_RsdBrakeEn1.Items.Add(((string)(this.FindResource("Cfg_UserEnable0"))));
                this.comboBox_RsdBrakeEn1.Items.Add(((string)(this.FindResource("Cfg_UserEnable1"))));
                this.comboBox_RsdBrakeEn1.SelectedIndex = this.m_sMotorParamCfg.m_sWindHandleCfg.byRsdBrakeEn;
                // Values 0, 1 and 2 check 1x, 2x and 4x, and anything else checks 8x, which
                // ConverUIToParam stores as 3.
                byte byForwardStaSpeed = this.m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed;
                
                if ((byForwardStaSpeed == 0)) {
                    
                    this.radioBtn_ForwardStaSpeed1_1x.IsChecked = true;
                }
                else {
                    
                    if ((byForwardStaSpeed == 1)) {
                        
                        this.radioBtn_ForwardStaSpeed1_2x.IsChecked = true;
                    }
                    else {
                        
                        if ((byForwardStaSpeed == 2)) {
                            
                            this.radioBtn_ForwardStaSpeed1_4x.IsChecked = true;
                        }
                        else {
                            
                            this.radioBtn_ForwardStaSpeed1_8x.IsChecked = true;
                        }
                    }
                }
                
                strTickLabel = "Cfg_WindRevBrakeSpeed";
                this.InitSliderTicks(this.slider_ReverseBrakeSpeed1, strTickLabel);
                // The slider gets the config value before DisplayReverseBrakeSpeedText runs, so
                // that call follows the loaded value.
                this.slider_ReverseBrakeSpeed1.Value = this.m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed;
                this.DisplayReverseBrakeSpeedText();
                this.comboBox_SpdCtrlMD1.Items.Add(((string)(this.FindResource("Cfg_OtherSpdCtrlMD0"))));
                this.comboBox_SpdCtrlMD1.Items.Add(((string)(this.FindResource("Cfg_OtherSpdCtrlMD1"))));
                this.comboBox_SpdCtrlMD1.Items.Add(((string)(this.FindResource("Cfg_OtherSpdCtrlMD2"))));
                this.comboBox_SpdCtrlMD1.Items.Add(((string)(this.FindResource("Cfg_OtherSpdCtrlMD3"))));
                this.comboBox_SpdCtrlMD1.SelectedIndex = this.m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
                this.comboBox_StartClk1.Items.Add(((string)(this.FindResource("Cfg_OtherStartClk0"))));
                this.comboBox_StartClk1.Items.Add(((string)(this.FindResource("Cfg_OtherStartClk1"))));
                this.comboBox_StartClk1.Items.Add(((string)(this.FindResource("Cfg_OtherStartClk2"))));
                this.comboBox_StartClk1.Items.Add(((string)(this.FindResource("Cfg_OtherStartClk3"))));
                this.comboBox_StartClk1.SelectedIndex = this.m_sMotorParamCfg.m_sOhterCfg.byStartClk;
                this.comboBox_SpeedVSet1.Items.Add(((string)(this.FindResource("Cfg_ExtendCfgSpeedVSet0"))));
                this.comboBox_SpeedVSet1.Items.Add(((string)(this.FindResource("Cfg_ExtendCfgSpeedVSet1"))));
                this.comboBox_SpeedVSet1.Items.Add(((string)(this.FindResource("Cfg_ExtendCfgSpeedVSet2"))));
                this.comboBox_SpeedVSet1.Items.Add(((string)(this.FindResource("Cfg_ExtendCfgSpeedVSet3"))));
                this.comboBox_SpeedVSet1.SelectedIndex = this.m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet;
                // In speed control mode 3 the hysteresis buttons show byPwmOnoffhysClk; otherwise
                // they show byPwmOnoffhys. ConverUIToParam makes the same choice through bHysClk.
                byte bySpdCtrlMd = this.m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
                
                if ((bySpdCtrlMd == 3)) {
                    
                    byTemp = this.m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk;
                }
                else {
                    
                    byTemp = this.m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys;
                }
                
                if ((byTemp == 0)) {
                    
                    this.radioButton_PwmOnOffhys0_1.IsChecked = true;
                }
                else {
                    
                    this.radioButton_PwmOnOffhys1_1.IsChecked = true;
                }
                
                // After the display, the first hysteresis button is checked and byPwmOnoffhys is
                // set to 0. The field zeroed is byPwmOnoffhys even in mode 3, where the buttons
                // had shown byPwmOnoffhysClk.
                this.radioButton_PwmOnOffhys0_1.IsChecked = true;
                this.m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys = 0;
                // Zero checks the disable button and nonzero the enable button.
                byte byQuickSta = this.m_sMotorParamCfg.m_sOhterCfg.byQuickSta;
                
                if ((byQuickSta == 0)) {
                    
                    this.radioBtn_QuickStaDis1.IsChecked = true;
                }
                else {
                    
                    this.radioBtn_QuickStaEn1.IsChecked = true;
                }
                
                // The FG divider, multiplier and read-mode lists each take four entries and use
                // their config byte directly as the index.
                this.comboBox_FgDiv1.Items.Add(((string)(this.FindResource("Cfg_OtherFGDiv0"))));
                this.comboBox_FgDiv1.Items.Add(((string)(this.FindResource("Cfg_OtherFGDiv1"))));
                this.comboBox_FgDiv1.Items.Add(((string)(this.FindResource("Cfg_OtherFGDiv2"))));
                this.comboBox_FgDiv1.Items.Add(((string)(this.FindResource("Cfg_OtherFGDiv3"))));
                this.comboBox_FgDiv1.SelectedIndex = this.m_sMotorParamCfg.m_sOhterCfg.byFgDiv;
                this.comboBox_FgMul1.Items.Add(((string)(this.FindResource("Cfg_OtherFGMul0"))));
                this.comboBox_FgMul1.Items.Add(((string)(this.FindResource("Cfg_OtherFGMul1"))));
                this.comboBox_FgMul1.Items.Add(((string)(this.FindResource("Cfg_OtherFGMul2"))));
                this.comboBox_FgMul1.Items.Add(((string)(this.FindResource("Cfg_OtherFGMul3"))));
                this.comboBox_FgMul1.SelectedIndex = this.m_sMotorParamCfg.m_sOhterCfg.byFgMul;
                this.comboBox_FgRdMd1.Items.Add(((string)(this.FindResource("Cfg_OtherFgRdMd0"))));
                this.comboBox_FgRdMd1.Items.Add(((string)(this.FindResource("Cfg_OtherFgRdMd1"))));
                this.comboBox_FgRdMd1.Items.Add(((string)(this.FindResource("Cfg_OtherFgRdMd2"))));
                this.comboBox_FgRdMd1.Items.Add(((string)(this.FindResource("Cfg_OtherFgRdMd3"))));
                this.comboBox_FgRdMd1.SelectedIndex = this.m_sMotorParamCfg.m_sOhterCfg.byFgRdMd;
                // 0, 1 and 2 check the 0.4s, 0.8s and 1.2s buttons, and any other value checks
                // 1.6s; ConverUIToParam writes 0 to 3 by button position.
                byte byFgTimeSel = this.m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel;
                
                if ((byFgTimeSel == 0)) {
                    
                    this.radioBtn1_04s.IsChecked = true;
                }
                else {
                    
                    if ((byFgTimeSel == 1)) {
                        
                        this.radioBtn1_08s.IsChecked = true;
                    }
                    else {
                        
                        if ((byFgTimeSel == 2)) {
                            
                            this.radioBtn1_12s.IsChecked = true;
                        }
                        else {
                            
                            this.radioBtn1_16s.IsChecked = true;
                        }
                    }
                }
                
                byte byFgIdleSet = this.m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet;
                
                if ((byFgIdleSet == 0)) {
                    
                    this.radioBtn_FgIdleSetDis1.IsChecked = true;
                }
                else {
                    
                    this.radioBtn_FgIdleSetEn1.IsChecked = true;
                }
            }
            else {
                
                // The four-entry RSD list of this layout; byRsdMode indexes it directly.
                this.comboBox_RSDMode.Items.Add(((string)(this.FindResource("Cfg_WindRSDMode0"))));
                this.comboBox_RSDMode.Items.Add(((string)(this.FindResource("Cfg_WindRSDMode1"))));
                this.comboBox_RSDMode.Items.Add(((string)(this.FindResource("Cfg_WindRSDMode2"))));
                this.comboBox_RSDMode.Items.Add(((string)(this.FindResource("Cfg_WindRSDMode3"))));
                this.comboBox_RSDMode.SelectedIndex = this.m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode;
                this.InitSliderTicks(this.slider_StaticSpeed, doubleCollection);
                this.textBlock_StaticSpeed.Text = this.m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed.ToString();
                this.UpdateStatisSpeedSliderValue(this.GetFreqBaseLevel(), this.m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed);
                this.comboBox_RsdBrakeEn.Items.Add(((string)(this.FindResource("Cfg_UserEnable0"))));
                this.comboBox_RsdBrakeEn.Items.Add(((string)(this.FindResource("Cfg_UserEnable1"))));
                // The brake enable selection is fixed at the first entry here; byRsdBrakeEn is not
                // read in this layout.
                this.comboBox_RsdBrakeEn.SelectedIndex = 0;
                // byForwardStaSpeed is not read in this layout; the 2x button is checked directly,
                // and ConverUIToParam then stores 1 when this is the checked button.
                this.radioBtn_ForwardStaSpeed_2x.IsChecked = true;
                strTickLabel = "Cfg_WindRevBrakeSpeed";
                this.InitSliderTicks(this.slider_ReverseBrakeSpeed, strTickLabel);
                this.slider_ReverseBrakeSpeed.Value = this.m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed;
                this.DisplayReverseBrakeSpeedText();
                // FOC sensing on chip 0 or 2 uses the controls suffixed 2 plus the _1 suffixed
                // hysteresis and quick-start buttons; ConverUIToParam tests the same condition.
                if (((this.m_i16SensorMode == (short)enMotoTypeSel.sen_foc) 
                            && ((this.m_byChipType == 0) 
                            || (this.m_byChipType == 2)))) {
                    
                    this.comboBox_SpdCtrlMD2.Items.Add(((string)(this.FindResource("Cfg_OtherSpdCtrlMD0"))));
                    this.comboBox_SpdCtrlMD2.Items.Add(((string)(this.FindResource("Cfg_OtherSpdCtrlMD1"))));
                    this.comboBox_SpdCtrlMD2.Items.Add(((string)(this.FindResource("Cfg_OtherSpdCtrlMD2"))));
                    this.comboBox_SpdCtrlMD2.Items.Add(((string)(this.FindResource("Cfg_OtherSpdCtrlMD3"))));
                    this.comboBox_SpdCtrlMD2.SelectedIndex = this.m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
                    this.comboBox_StartClk2.Items.Add(((string)(this.FindResource("Cfg_OtherStartClk0"))));
                    this.comboBox_StartClk2.Items.Add(((string)(this.FindResource("Cfg_OtherStartClk1"))));
                    this.comboBox_StartClk2.Items.Add(((string)(this.FindResource("Cfg_OtherStartClk2"))));
                    this.comboBox_StartClk2.Items.Add(((string)(this.FindResource("Cfg_OtherStartClk3"))));
                    this.comboBox_StartClk2.SelectedIndex = this.m_sMotorParamCfg.m_sOhterCfg.byStartClk;
                    this.comboBox_SpeedVSet2.Items.Add(((string)(this.FindResource("Cfg_ExtendCfgSpeedVSet0"))));
                    this.comboBox_SpeedVSet2.Items.Add(((string)(this.FindResource("Cfg_ExtendCfgSpeedVSet1"))));
                    this.comboBox_SpeedVSet2.Items.Add(((string)(this.FindResource("Cfg_ExtendCfgSpeedVSet2"))));
                    this.comboBox_SpeedVSet2.Items.Add(((string)(this.FindResource("Cfg_ExtendCfgSpeedVSet3"))));
                    this.comboBox_SpeedVSet2.SelectedIndex = this.m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet;
                    byte bySpdCtrlMd = this.m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
                    
                    if ((bySpdCtrlMd == 3)) {
                        
                        byTemp = this.m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk;
                    }
                    else {
                        
                        byTemp = this.m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys;
                    }
                    
                    if ((byTemp == 0)) {
                        
                        this.radioButton_PwmOnOffhys0_1.IsChecked = true;
                    }
                    else {
                        
                        this.radioButton_PwmOnOffhys1_1.IsChecked = true;
                    }
                    
                    // byQuickSta is displayed, then the enable button is checked and the config
                    // set to 1, so this case always leaves quick start at 1.
                    byte byQuickSta = this.m_sMotorParamCfg.m_sOhterCfg.byQuickSta;
                    
                    if ((byQuickSta == 0)) {
                        
                        this.radioBtn_QuickStaDis1.IsChecked = true;
                    }
                    else {
                        
                        this.radioBtn_QuickStaEn1.IsChecked = true;
                    }
                    
                    this.radioBtn_QuickStaEn1.IsChecked = true;
                    this.m_sMotorParamCfg.m_sOhterCfg.byQuickSta = 1;
                }
                else {
                    
                    // The remaining case: any sensor mode other than FOC, or chip types other than
                    // 0 and 2, using the unsuffixed controls.
                    this.comboBox_SpdCtrlMD.Items.Add(((string)(this.FindResource("Cfg_OtherSpdCtrlMD0"))));
                    this.comboBox_SpdCtrlMD.Items.Add(((string)(this.FindResource("Cfg_OtherSpdCtrlMD1"))));
                    this.comboBox_SpdCtrlMD.Items.Add(((string)(this.FindResource("Cfg_OtherSpdCtrlMD2"))));
                    this.comboBox_SpdCtrlMD.Items.Add(((string)(this.FindResource("Cfg_OtherSpdCtrlMD3"))));
                    this.comboBox_SpdCtrlMD.SelectedIndex = this.m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
                    this.comboBox_StartClk.Items.Add(((string)(this.FindResource("Cfg_OtherStartClk0"))));
                    this.comboBox_StartClk.Items.Add(((string)(this.FindResource("Cfg_OtherStartClk1"))));
                    this.comboBox_StartClk.Items.Add(((string)(this.FindResource("Cfg_OtherStartClk2"))));
                    this.comboBox_StartClk.Items.Add(((string)(this.FindResource("Cfg_OtherStartClk3"))));
                    this.comboBox_StartClk.SelectedIndex = this.m_sMotorParamCfg.m_sOhterCfg.byStartClk;
                    // The start-clock selection is overwritten with index 3 after showing
                    // byStartClk, and the combo and its label are collapsed, so the user cannot
                    // change it in this layout.
                    this.comboBox_StartClk.SelectedIndex = 3;
                    this.comboBox_StartClk.Visibility = System.Windows.Visibility.Collapsed;
                    this.start_clk_label.Visibility = System.Windows.Visibility.Collapsed;
                    this.comboBox_SpeedVSet.Items.Add(((string)(this.FindResource("Cfg_ExtendCfgSpeedVSet0"))));
                    this.comboBox_SpeedVSet.Items.Add(((string)(this.FindResource("Cfg_ExtendCfgSpeedVSet1"))));
                    this.comboBox_SpeedVSet.Items.Add(((string)(this.FindResource("Cfg_ExtendCfgSpeedVSet2"))));
                    this.comboBox_SpeedVSet.Items.Add(((string)(this.FindResource("Cfg_ExtendCfgSpeedVSet3"))));
                    this.comboBox_SpeedVSet.SelectedIndex = this.m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet;
                    // The speed setting label and combo both move to grid row 3, filling the space
                    // the hidden start-clock row leaves.
                    this.speed_vset_label.SetValue(System.Windows.Controls.Grid.RowProperty, 3);
                    this.comboBox_SpeedVSet.SetValue(System.Windows.Controls.Grid.RowProperty, 3);
                    byte bySpdCtrlMd = this.m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
                    
                    if ((bySpdCtrlMd == 3)) {
                        
                        byTemp = this.m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk;
                    }
                    else {
                        
                        byTemp = this.m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys;
                    }
                    
                    if ((byTemp == 0)) {
                        
                        this.radioButton_PwmOnOffhys0.IsChecked = true;
                    }
                    else {
                        
                        this.radioButton_PwmOnOffhys1.IsChecked = true;
                    }
                    
                    byte byQuickSta = this.m_sMotorParamCfg.m_sOhterCfg.byQuickSta;
                    
                    if ((byQuickSta == 0)) {
                        
                        this.radioBtn_QuickStaDis.IsChecked = true;
                    }
                    else {
                        
                        this.radioBtn_QuickStaEn.IsChecked = true;
                    }
                    
                    // byGliBlkEn has buttons only in this layout, and ConverUIToParam reads it
                    // only in the matching case.
                    byte byGliBlkEn = this.m_sMotorParamCfg.m_sRunCfg.byGliBlkEn;
                    
                    if ((byGliBlkEn == 0)) {
                        
                        this.radioBtn_GliBlkEn0.IsChecked = true;
                    }
                    else {
                        
                        this.radioBtn_GliBlkEn1.IsChecked = true;
                    }
                }
                
                // These FG lists are shared by both inner cases of the non-hall layout.
                this.comboBox_FgDiv.Items.Add(((string)(this.FindResource("Cfg_OtherFGDiv0"))));
                this.comboBox_FgDiv.Items.Add(((string)(this.FindResource("Cfg_OtherFGDiv1"))));
                this.comboBox_FgDiv.Items.Add(((string)(this.FindResource("Cfg_OtherFGDiv2"))));
                this.comboBox_FgDiv.Items.Add(((string)(this.FindResource("Cfg_OtherFGDiv3"))));
                this.comboBox_FgDiv.SelectedIndex = this.m_sMotorParamCfg.m_sOhterCfg.byFgDiv;
                this.comboBox_FgMul.Items.Add(((string)(this.FindResource("Cfg_OtherFGMul0"))));
                this.comboBox_FgMul.Items.Add(((string)(this.FindResource("Cfg_OtherFGMul1"))));
                this.comboBox_FgMul.Items.Add(((string)(this.FindResource("Cfg_OtherFGMul2"))));
                this.comboBox_FgMul.Items.Add(((string)(this.FindResource("Cfg_OtherFGMul3"))));
                this.comboBox_FgMul.SelectedIndex = this.m_sMotorParamCfg.m_sOhterCfg.byFgMul;
                this.comboBox_FgRdMd.Items.Add(((string)(this.FindResource("Cfg_OtherFgRdMd0"))));
                this.comboBox_FgRdMd.Items.Add(((string)(this.FindResource("Cfg_OtherFgRdMd1"))));
                this.comboBox_FgRdMd.Items.Add(((string)(this.FindResource("Cfg_OtherFgRdMd2"))));
                this.comboBox_FgRdMd.Items.Add(((string)(this.FindResource("Cfg_OtherFgRdMd3"))));
                // The read-mode selection is fixed at the first entry; byFgRdMd is not read in
                // this layout.
                this.comboBox_FgRdMd.SelectedIndex = 0;
                byte byFgTimeSel = this.m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel;
                
                if ((byFgTimeSel == 0)) {
                    
                    this.radioBtn_04s.IsChecked = true;
                }
                else {
                    
                    if ((byFgTimeSel == 1)) {
                        
                        this.radioBtn_08s.IsChecked = true;
                    }
                    else {
                        
                        if ((byFgTimeSel == 2)) {
                            
                            this.radioBtn_12s.IsChecked = true;
                        }
                        else {
                            
                            this.radioBtn_16s.IsChecked = true;
                        }
                    }
                }
                
                // After the display, byFgTimeSel is set to 0 with the 0.4s button checked, so this
                // layout always leaves it at 0.
                this.radioBtn_04s.IsChecked = true;
                this.m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel = 0;
                byte byFgIdleSet = this.m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet;
                
                if ((byFgIdleSet == 0)) {
                    
                    this.radioBtn_FgIdleSetDis.IsChecked = true;
                }
                else {
                    
                    this.radioBtn_FgIdleSetEn.IsChecked = true;
                }
                
                // byFgIdleSet is likewise forced to 0 with the disable button checked.
                this.radioBtn_FgIdleSetDis.IsChecked = true;
                this.m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet = 0;
            }
            
            // byRSD230 selects the low or high threshold button, then is forced to 0 with the low
            // button checked, in every layout.
            byte byRSD230 = this.m_sMotorParamCfg.m_sWindHandleCfg.byRSD230;
            
            if ((byRSD230 == 0)) {
                
                this.radioBtn_ThresholdL.IsChecked = true;
            }
            else {
                
                this.radioBtn_ThresholdH.IsChecked = true;
            }
            
            this.radioBtn_ThresholdL.IsChecked = true;
            this.m_sMotorParamCfg.m_sWindHandleCfg.byRSD230 = 0;
            // The four restore-count entries are indexed by byFaultRecovTimes directly.
            this.comboBox_FaultRestoreTimes.Items.Add(((string)(this.FindResource("Cfg_PtFaultRestoreTimes0"))));
            this.comboBox_FaultRestoreTimes.Items.Add(((string)(this.FindResource("Cfg_PtFaultRestoreTimes1"))));
            this.comboBox_FaultRestoreTimes.Items.Add(((string)(this.FindResource("Cfg_PtFaultRestoreTimes2"))));
            this.comboBox_FaultRestoreTimes.Items.Add(((string)(this.FindResource("Cfg_PtFaultRestoreTimes3"))));
            this.comboBox_FaultRestoreTimes.SelectedIndex = this.m_sMotorParamCfg.m_sProtectCfg.byFaultRecovTimes;
            // Each lock and loss-phase flag maps zero to the disable button and any other value to
            // the enable button.
            byte byLock0 = this.m_sMotorParamCfg.m_sProtectCfg.byLock0;
            
            if ((byLock0 == 0)) {
                
                this.radioBtn_Lock0Dis.IsChecked = true;
            }
            else {
                
                this.radioBtn_Lock0En.IsChecked = true;
            }
            
            byte byLock1 = this.m_sMotorParamCfg.m_sProtectCfg.byLock1;
            
            if ((byLock1 == 0)) {
                
                this.radioBtn_Lock1Dis.IsChecked = true;
            }
            else {
                
                this.radioBtn_Lock1En.IsChecked = true;
            }
            
            byte byLock2 = this.m_sMotorParamCfg.m_sProtectCfg.byLock2;
            
            if ((byLock2 == 0)) {
                
                this.radioBtn_Lock2Dis.IsChecked = true;
            }
            else {
                
                this.radioBtn_Lock2En.IsChecked = true;
            }
            
            byte byLossPhaseEn = this.m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn;
            
            if ((byLossPhaseEn == 0)) {
                
                this.radioBtn_LossPhaseDis.IsChecked = true;
            }
            else {
                
                this.radioBtn_LossPhaseEn.IsChecked = true;
            }
            
            // Speeds are ushort values; ConverUIToParam parses them back as ushort, so text
            // outside 0 to 65535 leaves the old value.
            this.textBox_LockMinSpeed.Text = this.m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed.ToString();
            this.textBox_LockMaxSpeed.Text = this.m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed.ToString();
            this.textBox_LPNorhCur.Text = this.m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent.ToString();
            // The EMF threshold and EMF value are shown as text; ConverUIToParam reads
            // byLockEmfThd as a byte and fLockEmf as a float.
            strTickLabel = "Cfg_PtLockEmfThd";
            this.InitSliderTicks(this.slider_LockEmfThd, strTickLabel);
            this.textBlock_LockEmfThd.Text = this.m_sMotorParamCfg.m_sProtectCfg.byLockEmfThd.ToString();
            strTickLabel = "Cfg_PtLockEmf";
            this.InitSliderTicks(this.slider_LockEmf, strTickLabel);
            this.TextBox_LockEmf.Text = this.m_sMotorParamCfg.m_sProtectCfg.fLockEmf.ToString();
            // The four speed-band bytes are shown here but are not read back by ConverUIToParam.
            this.textBox_SpdBlk0.Text = this.m_sMotorParamCfg.m_sOtherParamS5Cfg.bySpdBlk0.ToString();
            this.textBox_SpdBlk1.Text = this.m_sMotorParamCfg.m_sOtherParamS5Cfg.bySpdBlk1.ToString();
            this.textBox_SpdBlk2.Text = this.m_sMotorParamCfg.m_sOtherParamS5Cfg.bySpdBlk2.ToString();
            this.textBox_SpdBlkWid.Text = this.m_sMotorParamCfg.m_sOtherParamS5Cfg.bySpdBlkWid.ToString();
            // byPwmOffDis is displayed, then forced to 0 with the disable button checked.
            byte byPwmOffDis = this.m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis;
            
            if ((byPwmOffDis == 0)) {
                
                this.radioBtn_PwmOffDis.IsChecked = true;
            }
            else {
                
                this.radioBtn_PwmOffEn.IsChecked = true;
            }
            
            this.radioBtn_PwmOffDis.IsChecked = true;
            this.m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 0;
            // Zero checks the disable button and any other value checks enable.
            byte byPwmRevEn = this.m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn;
            
            if ((byPwmRevEn == 0)) {
                
                this.radioBtn_PwmRevDis.IsChecked = true;
            }
            else {
                
                this.radioBtn_PwmRevEn.IsChecked = true;
            }
            
            // byCurveEnSpd is shown, then forced to 0.
            byte byCurveEnSpd = this.m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd;
            
            if ((byCurveEnSpd == 0)) {
                
                this.radioBtn_CurveSpdDis.IsChecked = true;
            }
            else {
                
                this.radioBtn_CurveSpdEn.IsChecked = true;
            }
            
            this.radioBtn_CurveSpdDis.IsChecked = true;
            this.m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 0;
            // 0 checks 4.5V, 1 checks 5.0V, 2 checks 3.0V and any other value checks 4.0V. The
            // config is then forced to 1 with the 5.0V button checked.
            byte byVRefSel = this.m_sMotorParamCfg.m_sExtendCfg.byVRefSel;
            
            if ((byVRefSel == 0)) {
                
                this.radioBtn_45V.IsChecked = true;
            }
            else {
                
                if ((byVRefSel == 1)) {
                    
                    this.radioBtn_50V.IsChecked = true;
                }
                else {
                    
                    if ((byVRefSel == 2)) {
                        
                        this.radioBtn_30V.IsChecked = true;
                    }
                    else {
                        
                        this.radioBtn_40V.IsChecked = true;
                    }
                }
            }
            
            this.radioBtn_50V.IsChecked = true;
            this.m_sMotorParamCfg.m_sExtendCfg.byVRefSel = 1;
            // Runs after byVRefSel has been forced to 1, so HandleOuvpThrDisplay sees 1 if it
            // reads that field.
            this.HandleOuvpThrDisplay();
            this.textBox_LimitSpeed.Text = this.m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed.ToString();
            // "X02" gives two uppercase hex digits, e.g. 10 becomes "0A"; ConverUIToParam reads
            // these back with HexTextToValue.
            this.textBox_RegBC.Text = this.m_sMotorParamCfg.m_sExtendCfg.byAddr_BC.ToString("X02");
            this.textBox_RegBD.Text = this.m_sMotorParamCfg.m_sExtendCfg.byAddr_BD.ToString("X02");
            // m_byPreCtrlMode is loaded from the curve config before HandleCurveCfgSpeedDisplay
            // runs; ConverUIToParam copies the field back unchanged unless a handler altered it.
            byte byControlMode = this.m_sMotorParamCfg.m_sStartCfg.byControlMode;
            this.m_byPreCtrlMode = this.m_sMotorParamCfg.m_sTargetSpdCurve.byPreCtrlMode;
            this.HandleCurveCfgSpeedDisplay(byControlMode);
            // InitSliderTicks is called with the same arguments again just before slider_XMax gets
            // its Value.
            this.InitSliderTicks(this.slider_XMax, 0, 127, 1);
            // byPwmX98En is displayed, then forced to 0 with the disable button checked.
            byte byPwmX98En = this.m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En;
            
            if ((byPwmX98En == 0)) {
                
                this.radioBtn_PwmX98Dis.IsChecked = true;
            }
            else {
                
                this.radioBtn_PwmX98En.IsChecked = true;
            }
            
            this.radioBtn_PwmX98Dis.IsChecked = true;
            this.m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 0;
            this.InitSliderTicks(this.slider_XMax, 0, 127, 1);
            // byX_Max goes into the slider, while the XON0 box is set to "0" without reading the
            // config.
            this.slider_XMax.Value = this.m_sMotorParamCfg.m_sTargetSpdCurve.byX_Max;
            strTickLabel = "Cfg_CurveCfgXON0";
            this.InitSliderTicks(this.slider_XON0, strTickLabel);
            this.textBox_XON0.Text = "0";
            strTickLabel = "Cfg_CurveCfgXON";
            this.InitSliderTicks(this.slider_XON, strTickLabel);
            this.textBox_XON.Text = this.m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON.ToString();
            // Runs after XMax and XON are set, so the curve display follows those controls.
            this.HandleCtrlModeCurveShow();
            
            // Builds four entries for each temperature list in steps of 5: over-temperature 115,
            // 120, 125, 130 ℃ and the other list 90, 95, 100, 105 ℃. byOtpAdj 2 therefore selects
            // 125 ℃.
            int i = 0;
            int iLtpTemp = 0;
            int iOtpTemp = 0;
            for (
            ; (i < 4); 
            i = (i + 1)) {
                
                iOtpTemp = (115 + (5 * i));
                iLtpTemp = (90 + (5 * i));
                this.comboBox_OtpAdj.Items.Add((iOtpTemp.ToString() + "℃"));
                this.comboBox_LtpAdj.Items.Add((iLtpTemp.ToString() + "℃"));
            }
            
            this.comboBox_OtpAdj.SelectedIndex = this.m_sMotorParamCfg.m_sProtectCfg.byOtpAdj;
            this.comboBox_LtpAdj.SelectedIndex = this.m_sMotorParamCfg.m_sProtectCfg.byLtpAdj;
            // Both the sleep and idle-brake lists reuse the two Cfg_UserEnable entries, indexed by
            // their config bytes.
            this.comboBox_SlpDis.Items.Add(((string)(this.FindResource("Cfg_UserEnable0"))));
            this.comboBox_SlpDis.Items.Add(((string)(this.FindResource("Cfg_UserEnable1"))));
            this.comboBox_SlpDis.SelectedIndex = this.m_sMotorParamCfg.m_sOhterCfg.bySlpDis;
            this.comboBox_IdleBrakeEn.Items.Add(((string)(this.FindResource("Cfg_UserEnable0"))));
            this.comboBox_IdleBrakeEn.Items.Add(((string)(this.FindResource("Cfg_UserEnable1"))));
            this.comboBox_IdleBrakeEn.SelectedIndex = this.m_sMotorParamCfg.m_eSpecialRegCfg.byIdleBrakeEn;
            // com_LimitEn gets no items here, so byLimitEn indexes the control's existing entries.
            this.com_LimitEn.SelectedIndex = this.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitEn;
            // Hands the display of its own settings group to m_clsDlgItemSet45.
            this.m_clsDlgItemSet45.HandleParamDisplay();
            strTickLabel = "Cfg_UserCfgSpdCtrl";
            this.InitSliderTicks(this.slider_SpdCtrl, strTickLabel);
            this.textBox_SpdCtrl.Text = this.m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl.ToString();
            // 0, 1 and 2 check the first three debug-mode buttons, and any other value checks the
            // fourth, which ConverUIToParam stores as 3.
            if ((this.m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd == 0)) {
                
                this.radioBtn_dbgmd0.IsChecked = true;
            }
            else {
                
                if ((this.m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd == 1)) {
                    
                    this.radioBtn_dbgmd1.IsChecked = true;
                }
                else {
                    
                    if ((this.m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd == 2)) {
                        
                        this.radioBtn_dbgmd2.IsChecked = true;
                    }
                    else {
                        
                        this.radioBtn_dbgmd3.IsChecked = true;
                    }
                }
            }
            
            // Direction and PWM enable map zero to the first button and any other value to the
            // second.
            byte byMotorDir = this.m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir;
            
            if ((byMotorDir == 0)) {
                
                this.radioBtn_MotorDirDis.IsChecked = true;
            }
            else {
                
                this.radioBtn_MotorDirEn.IsChecked = true;
            }
            
            byte byPwmEn = this.m_sMotorParamCfg.m_sUserStatusInfoCfg.byPwmEn;
            
            if ((byPwmEn == 0)) {
                
                this.radioBtn_PwmDis.IsChecked = true;
            }
            else {
                
                this.radioBtn_PwmEn.IsChecked = true;
            }
            
            // The first debug list has six entries and the second five; byFDS0 and byFDS1 index
            // them directly.
            this.comboBox_FocDebug12.Items.Add(((string)(this.FindResource("Cfg_UserCfgFDS000"))));
            this.comboBox_FocDebug12.Items.Add(((string)(this.FindResource("Cfg_UserCfgFDS001"))));
            this.comboBox_FocDebug12.Items.Add(((string)(this.FindResource("Cfg_UserCfgFDS010"))));
            this.comboBox_FocDebug12.Items.Add(((string)(this.FindResource("Cfg_UserCfgFDS011"))));
            this.comboBox_FocDebug12.Items.Add(((string)(this.FindResource("Cfg_UserCfgFDS0100"))));
            this.comboBox_FocDebug12.Items.Add(((string)(this.FindResource("Cfg_UserCfgFDS0101"))));
            this.comboBox_FocDebug12.SelectedIndex = this.m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS0;
            this.comboBox_FocDebug34.Items.Add(((string)(this.FindResource("Cfg_UserCfgFDS100"))));
            this.comboBox_FocDebug34.Items.Add(((string)(this.FindResource("Cfg_UserCfgFDS101"))));
            this.comboBox_FocDebug34.Items.Add(((string)(this.FindResource("Cfg_UserCfgFDS110"))));
            this.comboBox_FocDebug34.Items.Add(((string)(this.FindResource("Cfg_UserCfgFDS111"))));
            this.comboBox_FocDebug34.Items.Add(((string)(this.FindResource("Cfg_UserCfgFDS1100"))));
            this.comboBox_FocDebug34.SelectedIndex = this.m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS1;
            // The slave ID box always shows the constant 0 as "0x00"; it does not come from the
            // config and is not read back.
            byte bySlvID = 0;
            string strSlvID = string.Format("0x{0:X2}", bySlvID);
            this.textBox_SlvID.Text = strSlvID;
            // "0x{0:X2}" gives a prefixed two-digit hex string, e.g. 90 becomes "0x5A".
            // ConverUIToParam parses the UID1 box back with Convert.ToByte base 16, which accepts
            // the 0x prefix.
            byte byUID = this.m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1;
            string strUID1 = string.Format("0x{0:X2}", byUID);
            this.textBox_UID1.Text = strUID1;
            // The chip-ID box starts with the same UID text, but only textBox_UID1 is read back.
            this.textBox_SetChipID.Text = strUID1;
            // The on/off test bytes and count are shown with default formatting and parsed back as
            // byte and ushort by ConverUIToParam.
            byte byStartDuty = this.m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty;
            this.textBox_StartDuty.Text = byStartDuty.ToString();
            byte byStartDuration = this.m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration;
            this.textBox_StartDurationTime.Text = byStartDuration.ToString();
            byte byStopDuty = this.m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty;
            this.textBox_StopDuty.Text = byStopDuty.ToString();
            byte byStopDuration = this.m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration;
            this.textBox_StopDurationTime.Text = byStopDuration.ToString();
            ushort wTotalSetCnt = this.m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt;
            this.textBox_TotalOnOffCnt.Text = wTotalSetCnt.ToString();
            // Done and fail counters always start at "0" on display.
            this.textBox_DoneCnt.Text = "0";
            this.textBox_FailCnt.Text = "0";
            // Runs last, after every other group has been filled.
            this.HandleSet6ParamDisplay();
            // Every path reaches this return; no step reports failure through the result.
            return 0;
        }

        /// <summary>
        /// UI显示更新到电机配置结构体: the reverse of HandleParamDisplay for the current chip and
        /// sensor layout. Values whose controls store them in their own handlers are left to
        /// those; text that does not parse keeps the old value.
        /// </summary>
        private int ConverUIToParam()
        {
            // The TextToValue overload is chosen by the field's type, e.g. byJiDuiShu is a byte,
            // so "300" fails byte.TryParse and the old value stays.
            TextToValue(textBox_JiDuiShu.Text, ref m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu);
            TextToValue(textBox_DianZu.Text, ref m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu);
            TextToValue(textBox_DianGan.Text, ref m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan);
            TextToValue(textBox_FanDianDongShi.Text, ref m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi);
            TextToValue(textBox_CaiYandDianZu.Text, ref m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu);
            TextToValue(textBox_RV.Text, ref m_sMotorParamCfg.m_sMotorParamHwCfg.fRV);
            // RadioToValue stores the position of the first checked button in the list, so the
            // order of the buttons passed defines the stored number.
            RadioToValue(ref m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj, radioButton_VdcAdj12, radioButton_VdcAdj65);

            RadioToValue(ref m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn, radioButton_PllSmo_Dis, radioButton_PllSmo_En);
            RadioToValue(ref m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn, radioButton_StaPll_Dis, radioButton_StaPll_En);
            ComboToValue(cmb_SegEn, ref m_sMotorParamCfg.m_sFocParamCfg.bySeg7En);
            RadioToValue(ref m_sMotorParamCfg.m_sFocParamCfg.byAtanEn, radioButton_Atan_Dis, radioButton_Atan_En);
            RadioToValue(ref m_sMotorParamCfg.m_sFocParamCfg.byStaSin, radioButton_NewSingle_Dis, radioButton_NewSingle_En);
            // The base frequency comes from the slider, not from text, and the cast to ushort
            // drops any fraction.
            m_sMotorParamCfg.m_sFocParamCfg.wFreqBase = (ushort)slider_BaseFreq.Value;
            // These text blocks hold the numbers written during display or by the slider handlers;
            // a value too large for the field's type keeps the previous value.
            TextToValue(txtBlock_SampleTime.Text, ref m_sMotorParamCfg.m_sFocParamCfg.bySampleTime);
            TextToValue(txtBlock_SpdBw.Text, ref m_sMotorParamCfg.m_sFocParamCfg.bySpdBw);
            TextToValue(txtBlock_EBwMode.Text, ref m_sMotorParamCfg.m_sFocParamCfg.byEbwMode);
            TextToValue(txtBlock_LeadAngle.Text, ref m_sMotorParamCfg.m_sFocParamCfg.fLeadAngleSet);
            TextToValue(txtBlock_EKNum.Text, ref m_sMotorParamCfg.m_sFocParamCfg.byEkNum);
            TextToValue(txtBlock_TSMIN.Text, ref m_sMotorParamCfg.m_sFocParamCfg.byTSMIN);
            TextToValue(txtBlock_DTSEL.Text, ref m_sMotorParamCfg.m_sFocParamCfg.fDTSEL);
            TextToValue(txtBlock_KSILDE.Text, ref m_sMotorParamCfg.m_sFocParamCfg.byKSILDE);
            TextToValue(textBox_EBw.Text, ref m_sMotorParamCfg.m_sFocParamCfg.wEbw);
            TextToValue(textBox_AtoBw.Text, ref m_sMotorParamCfg.m_sFocParamCfg.fAtoBw);

            // Align duty and time come from their sliders, each cast to byte.
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty = (byte)slider_AlignDuty.Value;
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime = (byte)slider_AlignTime.Value;
            RadioToValue(ref m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10, radioBtn_RPD10_6us, radioBtn_RPD10_4us);
            RadioToValue(ref m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11, radioBtn_RPD11_2us, radioBtn_RPD11_4us);
            // This reads the text that HandleParamDisplay set to "0", so byRPD123_2 becomes 0
            // unless that text changed.
            TextToValue(textBlock_RPD12.Text, ref m_sMotorParamCfg.m_sIpdAlignCfg.byRPD123_2);
            RadioToValue(ref m_sMotorParamCfg.m_sIpdAlignCfg.byRPD20, radioBtn_RPD20_6us, radioBtn_RPD20_4us);
            TextToValue(textBlock_RPD21.Text, ref m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21);

            TextToValue(textBox_StartDuty_Setup.Text, ref m_sMotorParamCfg.m_sStartCfg.fStartDutys);
            TextToValue(textBox_StartCurrent.Text, ref m_sMotorParamCfg.m_sStartCfg.fStartCurrent);
            TextToValue(textBlock_EFreQAcc.Text, ref m_sMotorParamCfg.m_sStartCfg.byFocEfreqAccx);
            TextToValue(textBlock_EFreQMin.Text, ref m_sMotorParamCfg.m_sStartCfg.fFocEfreqMinx);
            // Buttons are listed 1x, 2x, 4x, 0x, so the 0x button stores 3; display maps any value
            // other than 0 to 2 to that same button.
            RadioToValue(ref m_sMotorParamCfg.m_sStartCfg.byCloSpeed, radioButton_CloSpeed_1x, radioButton_CloSpeed_2x, radioButton_CloSpeed_4x, radioButton_CloSpeed_0x);
            RadioToValue(ref m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold, radioButton_EFreQHold_1x, radioButton_EFreQHold_2x, radioButton_EFreQHold_4x, radioButton_EFreQHold_8x);

            RadioToValue(ref m_sMotorParamCfg.m_sRunCfg.byStaIncTime, radioButton_StaIncTime_1s, radioButton_StaIncTime_2s, radioButton_StaIncTime_4s, radioButton_StaIncTime_6s);
            TextToValue(textBlock_StbInc.Text, ref m_sMotorParamCfg.m_sRunCfg.byStbInc);
            TextToValue(textBlock_StaInc.Text, ref m_sMotorParamCfg.m_sRunCfg.byStaInc);
            TextToValue(textBox_DQKp.Text, ref m_sMotorParamCfg.m_sRunCfg.fDqKp);
            TextToValue(textBox_DQKi.Text, ref m_sMotorParamCfg.m_sRunCfg.fDqKi);
            TextToValue(textBox_WKp.Text, ref m_sMotorParamCfg.m_sRunCfg.fWKp);
            TextToValue(textBox_WKi.Text, ref m_sMotorParamCfg.m_sRunCfg.fWKi);
            // The tblock slider was disabled and reset to 0 on display, so this stores 0 unless
            // its Value changed since.
            m_sMotorParamCfg.m_sRunCfg.byTBlock = (byte)slider_tblock.Value;
            RadioToValue(ref m_sMotorParamCfg.m_sRunCfg.byLowSpdEn, radioBtn_LowSpdEn0, radioBtn_LowSpdEn1);
            RadioToValue(ref m_sMotorParamCfg.m_sRunCfg.byPwmFltEn, radioBtn_PwmFltEn0, radioBtn_PwmFltEn1);
            RadioToValue(ref m_sMotorParamCfg.m_sRunCfg.byItripSrc, radioBtn_ItripSrc0, radioBtn_ItripSrc1);

            // The hysteresis buttons hold byPwmOnoffhysClk in speed control mode 3.
            bool bHysClk = (m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd == 3);
            // Must match the layout test in HandleParamDisplay; reading the other layout's
            // controls would store values from controls that were never filled.
            if (m_byChipType == 2 && m_i16SensorMode == (short)enMotoTypeSel.sen_hall)
            {
                // ComboToValue keeps the old byRsdMode when no entry is selected.
                ComboToValue(comboBox_RSDMode1, ref m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode);
                RadioToValue(ref m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed, radioBtn_ForwardStaSpeed1_1x, radioBtn_ForwardStaSpeed1_2x, radioBtn_ForwardStaSpeed1_4x, radioBtn_ForwardStaSpeed1_8x);
                ComboToValue(comboBox_SpeedVSet1, ref m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet);
                if (bHysClk)
                    RadioToValue(ref m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk, radioButton_PwmOnOffhys0_1, radioButton_PwmOnOffhys1_1);
                else
                    RadioToValue(ref m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys, radioButton_PwmOnOffhys0_1, radioButton_PwmOnOffhys1_1);
                // The hall layout stores quick start, FG time and idle settings from its _1
                // suffixed buttons.
                RadioToValue(ref m_sMotorParamCfg.m_sOhterCfg.byQuickSta, radioBtn_QuickStaDis1, radioBtn_QuickStaEn1);
                RadioToValue(ref m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel, radioBtn1_04s, radioBtn1_08s, radioBtn1_12s, radioBtn1_16s);
                RadioToValue(ref m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet, radioBtn_FgIdleSetDis1, radioBtn_FgIdleSetEn1);
            }
            else
            {
                // In this layout the 2x button was checked on display, so byForwardStaSpeed
                // becomes 1 unless the user picked another.
                ComboToValue(comboBox_RSDMode, ref m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode);
                RadioToValue(ref m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed, radioBtn_ForwardStaSpeed_1x, radioBtn_ForwardStaSpeed_2x, radioBtn_ForwardStaSpeed_4x, radioBtn_ForwardStaSpeed_8x);
                // Only this layout takes byRevBrakeSpeed from a slider here, cast to byte.
                m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed = (byte)slider_ReverseBrakeSpeed.Value;
                // Same condition as on display: FOC sensing on chip 0 or 2.
                if (m_i16SensorMode == (short)enMotoTypeSel.sen_foc && (m_byChipType == 0 || m_byChipType == 2))
                {
                    ComboToValue(comboBox_SpeedVSet2, ref m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet);
                    if (bHysClk)
                        RadioToValue(ref m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk, radioButton_PwmOnOffhys0_1, radioButton_PwmOnOffhys1_1);
                    else
                        RadioToValue(ref m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys, radioButton_PwmOnOffhys0_1, radioButton_PwmOnOffhys1_1);
                    // Reads the buttons that display set to enable, so byQuickSta stays 1 unless
                    // changed.
                    RadioToValue(ref m_sMotorParamCfg.m_sOhterCfg.byQuickSta, radioBtn_QuickStaDis1, radioBtn_QuickStaEn1);
                }
                else
                {
                    // The unsuffixed speed setting combo, the one moved to grid row 3 on display.
                    ComboToValue(comboBox_SpeedVSet, ref m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet);
                    if (bHysClk)
                        RadioToValue(ref m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk, radioButton_PwmOnOffhys0, radioButton_PwmOnOffhys1);
                    else
                        RadioToValue(ref m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys, radioButton_PwmOnOffhys0, radioButton_PwmOnOffhys1);
                    RadioToValue(ref m_sMotorParamCfg.m_sOhterCfg.byQuickSta, radioBtn_QuickStaDis, radioBtn_QuickStaEn);
                    RadioToValue(ref m_sMotorParamCfg.m_sRunCfg.byGliBlkEn, radioBtn_GliBlkEn0, radioBtn_GliBlkEn1);
                }
                // Shared by both inner cases; display forced the 0.4s and disable buttons, so 0 is
                // stored unless changed.
                RadioToValue(ref m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel, radioBtn_04s, radioBtn_08s, radioBtn_12s, radioBtn_16s);
                RadioToValue(ref m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet, radioBtn_FgIdleSetDis, radioBtn_FgIdleSetEn);
            }
            // Stores 0 for the low threshold button and 1 for high.
            RadioToValue(ref m_sMotorParamCfg.m_sWindHandleCfg.byRSD230, radioBtn_ThresholdL, radioBtn_ThresholdH);

            // Each lock flag is 0 for the disable button and 1 for enable.
            RadioToValue(ref m_sMotorParamCfg.m_sProtectCfg.byLock0, radioBtn_Lock0Dis, radioBtn_Lock0En);
            RadioToValue(ref m_sMotorParamCfg.m_sProtectCfg.byLock1, radioBtn_Lock1Dis, radioBtn_Lock1En);
            RadioToValue(ref m_sMotorParamCfg.m_sProtectCfg.byLock2, radioBtn_Lock2Dis, radioBtn_Lock2En);
            RadioToValue(ref m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn, radioBtn_LossPhaseDis, radioBtn_LossPhaseEn);
            // Speeds parse as ushort, so negative or over-65535 text leaves the stored speed
            // unchanged.
            TextToValue(textBox_LockMinSpeed.Text, ref m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed);
            TextToValue(textBox_LockMaxSpeed.Text, ref m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed);
            TextToValue(textBox_LPNorhCur.Text, ref m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent);
            TextToValue(textBlock_LockEmfThd.Text, ref m_sMotorParamCfg.m_sProtectCfg.byLockEmfThd);
            TextToValue(TextBox_LockEmf.Text, ref m_sMotorParamCfg.m_sProtectCfg.fLockEmf);

            TextToValue(textBox_LimitSpeed.Text, ref m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed);
            // Register bytes are read as hex, matching the "X02" text written on display; "FF"
            // stores 255, while "100" overflows and keeps the old value.
            HexTextToValue(textBox_RegBC.Text, ref m_sMotorParamCfg.m_sExtendCfg.byAddr_BC);
            HexTextToValue(textBox_RegBD.Text, ref m_sMotorParamCfg.m_sExtendCfg.byAddr_BD);
            // Copies back the value loaded from byPreCtrlMode on display, including any change
            // made to m_byPreCtrlMode since.
            m_sMotorParamCfg.m_sTargetSpdCurve.byPreCtrlMode = m_byPreCtrlMode;

            // Only the speed control text is read from this slider group.
            TextToValue(textBox_SpdCtrl.Text, ref m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl);
            // 0 to 3 by button position: dbgmd0 through dbgmd3.
            RadioToValue(ref m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd, radioBtn_dbgmd0, radioBtn_dbgmd1, radioBtn_dbgmd2, radioBtn_dbgmd3);
            RadioToValue(ref m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir, radioBtn_MotorDirDis, radioBtn_MotorDirEn);
            RadioToValue(ref m_sMotorParamCfg.m_sUserStatusInfoCfg.byPwmEn, radioBtn_PwmDis, radioBtn_PwmEn);
            // Parses the "0x.." text written on display; text that does not convert keeps the old
            // UID1.
            HexTextToValue(textBox_UID1.Text, ref m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1);

            // The on/off test durations and duties are bytes; the total count is a ushort.
            TextToValue(textBox_StartDuty.Text, ref m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty);
            TextToValue(textBox_StartDurationTime.Text, ref m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration);
            TextToValue(textBox_StopDuty.Text, ref m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty);
            TextToValue(textBox_StopDurationTime.Text, ref m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration);
            TextToValue(textBox_TotalOnOffCnt.Text, ref m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt);
            // Always returns 0; fields that fail to parse are left as they were, not reported.
            return 0;
        }

        #region 界面值转换
        /// <summary>
        /// byte.TryParse rejects negatives, decimals and values above 255, e.g. "12.5" and "256"
        /// both leave byValue unchanged.
        /// </summary>
        private static void TextToValue(string strText, ref byte byValue)
        {
            byte byTemp;
            if (byte.TryParse(strText, out byTemp)) byValue = byTemp;
        }

        /// <summary>
        /// ushort.TryParse accepts 0 to 65535; anything else leaves wValue unchanged.
        /// </summary>
        private static void TextToValue(string strText, ref ushort wValue)
        {
            ushort wTemp;
            if (ushort.TryParse(strText, out wTemp)) wValue = wTemp;
        }

        /// <summary>
        /// float.TryParse uses the current culture, matching the culture float.ToString uses on
        /// display.
        /// </summary>
        private static void TextToValue(string strText, ref float fValue)
        {
            float fTemp;
            if (float.TryParse(strText, out fTemp)) fValue = fTemp;
        }

        /// <summary>
        /// Hex text such as "0A" or "0x0A", as Convert.ToByte(text, 16) reads it elsewhere.
        /// </summary>
        private static void HexTextToValue(string strText, ref byte byValue)
        {
            // Any exception from the conversion, such as a format or overflow error, is swallowed
            // and byValue keeps its previous value.
            try
            {
                byValue = System.Convert.ToByte(strText, 16);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// The index of the checked button; none checked keeps the old value.
        /// </summary>
        private static void RadioToValue(ref byte byValue, params System.Windows.Controls.RadioButton[] radioBtns)
        {
            // The first checked button wins; its position becomes the value.
            for (int i = 0; i < radioBtns.Length; i++)
            {
                // IsChecked is a nullable bool; comparing with true treats both false and null as
                // unchecked.
                if (radioBtns[i].IsChecked == true)
                {
                    // The loop index is cast to byte, which holds for lists of up to 256 buttons;
                    // every call passes two or four.
                    byValue = (byte)i;
                    return;
                }
            }
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, so the check keeps the old value in that
        /// case; any index of 0 or more is cast to byte.
        /// </summary>
        private static void ComboToValue(System.Windows.Controls.ComboBox comboBox, ref byte byValue)
        {
            if (comboBox.SelectedIndex >= 0) byValue = (byte)comboBox.SelectedIndex;
        }
        #endregion
    }
}
