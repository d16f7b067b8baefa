/*
 * Defines the motor configuration saved in the .pfd file as one class whose sixteen fields are
 * structs of plain numeric fields. Because the members are structs, a new S_MotorParamCfg already
 * holds every part zeroed, never null. XmlSerializer writes each part as a nested element named by
 * its field. Element names follow field names, not type names, so a struct type can be renamed
 * freely, but renaming a field makes older files load that part as zeros.
 */
namespace TelviLix
{
    /// <summary>
    /// 电机配置结构体定义
    /// </summary>
    public class ParamStructureDef
    {
        #region 电机配置

        /// <summary>
        /// 电机配置（保存于 .pfd 文件）
        /// </summary>
        public class S_MotorParamCfg
        {
            /// <summary>
            /// A struct field of a class instance can be changed in place, as in setting
            /// m_sMotorParamHwCfg.fDianZu on a S_MotorParamCfg. Copying a part into a local and
            /// changing the local leaves the configuration untouched until the copy is assigned
            /// back.
            /// </summary>
            public S_MotorParamHwCfg m_sMotorParamHwCfg;
            public S_FocParamCfg m_sFocParamCfg;
            public S_IpdAlignCfg m_sIpdAlignCfg;
            public S_StartCfg m_sStartCfg;
            public S_RunCfg m_sRunCfg;
            public S_WindHandleCfg m_sWindHandleCfg;
            public S_OhterCfg m_sOhterCfg;
            public S_ExtendCfg m_sExtendCfg;
            public S_ProtectCfg m_sProtectCfg;
            public S_TargetSpdCurve m_sTargetSpdCurve;
            /// <summary>
            /// The file element is spelled m_eSpecialRegCfg exactly as here. Changing this field
            /// name would make existing files load these values as zeros.
            /// </summary>
            public S_SpecialRegCfg m_eSpecialRegCfg;
            public S_UserStatusInfoCfg m_sUserStatusInfoCfg;
            public S_OnOffTestCfg m_sOnOffTestCfg;
            public S_OtherParamS5Cfg m_sOtherParamS5Cfg;
            public S_HallLAMfpCfg m_sHallLAMfpCfg;
            /// <summary>
            /// A part added here reaches the file only through its public fields and public
            /// read/write properties; private members are never written.
            /// </summary>
            public S_HallParamCfg m_sHallParamCfg;
        }

        #endregion

        #region 子结构体

        /// <summary>
        /// 电机硬件参数
        /// </summary>
        public struct S_MotorParamHwCfg
        {
            /// <summary>
            /// Loading parses each element as its field's type. Text such as 300 for a byte
            /// overflows, and LoadConfig then returns null for the whole file, not only for this
            /// field.
            /// </summary>
            public byte byJiDuiShu;
            /// <summary>
            /// XmlSerializer writes float and double values in invariant form with a point as
            /// decimal separator, so a file saved under one culture loads unchanged under another.
            /// </summary>
            public float fDianZu;
            public float fDianGan;
            public float fFanDianDongShi;
            public float fCaiYangDDianZu;
            public byte byFanDaBeiShu;
            public float fRV;
            public byte byVdcAdj;
        }

        /// <summary>
        /// FOC 参数
        /// </summary>
        public struct S_FocParamCfg
        {
            public byte bySMPMode;
            public byte byPllSmoEn;
            public byte byStaPllEn;
            public byte byAtanEn;
            public byte byStaSin;
            public byte bySeg7En;
            /// <summary>
            /// ushort fields accept 0 to 65535 from the file; a negative value fails the whole load
            /// just as an overflow does.
            /// </summary>
            public ushort wFreqBase;
            public byte bySampleTime;
            public byte bySpdBw;
            public byte byEbwMode;
            public byte byEkNum;
            public byte byTSMIN;
            public byte byKSILDE;
            public float fLeadAngleSet;
            public float fDTSEL;
            public float fAtoBw;
            public ushort wEbw;
        }

        /// <summary>
        /// 预定位参数
        /// </summary>
        public struct S_IpdAlignCfg
        {
            public byte byRpdAlignEn;
            public byte byAlignDuty;
            public byte byAlignTime;
            public byte byRPD10;
            public byte byRPD11;
            public byte byRPD20;
            public byte byRPD123_2;
            public byte byRPD21;
            public byte byRvsAlignEn;
        }

        /// <summary>
        /// 启动参数
        /// </summary>
        public struct S_StartCfg
        {
            public byte byControlMode;
            public float fStartDutys;
            public float fStartCurrent;
            public float fFocEfreqMinx;
            public byte byFocEfreqAccx;
            public byte byCloSpeed;
            public byte byFocEfreqHold;
        }

        /// <summary>
        /// 运行参数
        /// </summary>
        public struct S_RunCfg
        {
            public byte byStaIncTime;
            public byte byLowSpdEn;
            public byte byPwmFltEn;
            public byte byStbInc;
            public byte byStaInc;
            public float fDqKp;
            public float fDqKi;
            public float fWKp;
            public float fWKi;
            public byte byTBlock;
            public byte byItripSrc;
            public byte byPwmOnoffhys;
            public byte byPwmOnoffhysClk;
            public byte byGliBlkEn;
        }

        /// <summary>
        /// 顺逆风处理参数
        /// </summary>
        public struct S_WindHandleCfg
        {
            public byte byRsdMode;
            /// <summary>
            /// This is the only double among these structs; it is written in the same
            /// culture-independent form as the floats.
            /// </summary>
            public double dStaticSpeed;
            public byte byRsdBrakeEn;
            public byte byForwardStaSpeed;
            public byte byRSD230;
            public byte byRevBrakeSpeed;
        }

        /// <summary>
        /// 其他参数
        /// </summary>
        public struct S_OhterCfg
        {
            public byte bySpdCtrlMd;
            public byte byStartClk;
            public byte byFgDiv;
            public byte byFgMul;
            public byte byFgRdMd;
            public byte bySlpDis;
            public byte byQuickSta;
            public byte byFgIdleSet;
            public byte byPwmOffDis;
            public byte byPwmRevEn;
            public byte byCurveEnSpd;
        }

        /// <summary>
        /// 扩展参数
        /// </summary>
        public struct S_ExtendCfg
        {
            public byte bySpeedVSet;
            public byte byFgTimeSel;
            public byte byVRefSel;
            public ushort wLimitSpeed;
            public byte byAddr_BC;
            public byte byAddr_BD;
        }

        /// <summary>
        /// 保护参数
        /// </summary>
        public struct S_ProtectCfg
        {
            /// <summary>
            /// No struct here has initializers or a constructor, so every value in a fresh
            /// configuration starts at zero.
            /// </summary>
            public byte byFaultRecovTimes;
            public byte byOtpAdj;
            public byte byLtpAdj;
            public byte byLock0;
            public byte byLock1;
            public byte byLock2;
            public byte byLossPhaseEn;
            public ushort wLockMinSpeed;
            public ushort wLocMaxSpeed;
            public float fLpNorhCurrent;
            public float fLockEmf;
            public byte byLockEmfThd;
        }

        /// <summary>
        /// 目标速度曲线
        /// </summary>
        public struct S_TargetSpdCurve
        {
            public byte byPreCtrlMode;
            public byte byPwmX98En;
            public byte byX_Max;
            public byte byXON0;
            public byte byX_ON;
            /// <summary>
            /// These two are uint, so unlike the ushort fields elsewhere they take values up to
            /// 4294967295.
            /// </summary>
            public uint wMinSpeed;
            public uint wMaxSpeed;
            public float fMinCurrent;
            public float fMaxCurrent;
            public float fMinPower;
            public float fMaxPower;
            public float fMinSpeedVol;
            public float fMaxSpeedVol;
        }

        /// <summary>
        /// 特殊寄存器配置
        /// </summary>
        public struct S_SpecialRegCfg
        {
            public byte byIdleBrakeEn;
            public byte byUvloDis;
            public byte byOvpSel;
            public byte byOutMap;
            public byte byLRev;
            public byte byDpmDis;
            public byte byUvloSel;
            public byte bySvpwmDis;
            public byte byFocDis;
            public byte byBootMod;
            public byte byOtpMod;
            public byte ItripTrgDlyDis;
            public byte AnTrgDlyDis;
        }

        /// <summary>
        /// 用户状态信息
        /// </summary>
        public struct S_UserStatusInfoCfg
        {
            public byte bySpdCtrl;
            public byte byMotorDir;
            public byte byDbgMd;
            public byte byPwmEn;
            public byte byFDS0;
            public byte byFDS1;
            public byte UID1;
            public byte bySlaveId;
        }

        /// <summary>
        /// 开关机测试参数
        /// </summary>
        public struct S_OnOffTestCfg
        {
            public byte byOnOffTestEn;
            public byte byStartDuty;
            public byte byStartDuration;
            public byte byStopDuty;
            public byte byStopDuration;
            public ushort wTotalSetCnt;
            public ushort wFailCnt;
            public ushort wExecutedCnt;
        }

        /// <summary>
        /// 其他参数（第5页）
        /// </summary>
        public struct S_OtherParamS5Cfg
        {
            public byte byLimitSel;
            public byte byIsdMd2Time;
            public byte byOvpThr;
            public byte byUvpThr;
            public byte byTheCompSel;
            public byte byLimitITrip;
            public byte byCmp0ModSel;
            public byte byOcpDa;
            public byte byLcpDa;
            public byte byLimitMode;
            public byte byITripRe;
            public byte byLimitEn;
            public byte bySpdBlk0;
            public byte bySpdBlk1;
            public byte bySpdBlk2;
            public byte bySpdBlkWid;
        }

        /// <summary>
        /// HALL 超前角曲线
        /// </summary>
        public struct S_HallLAMfpCfg
        {
            /// <summary>
            /// These nine bytes are separate fields, not an array, so each is its own element in
            /// the file and is read back by name.
            /// </summary>
            public byte byHallLA0;
            public byte byHallLA125;
            public byte byHallLA250;
            public byte byHallLA375;
            public byte byHallLA500;
            public byte byHallLA625;
            public byte byHallLA750;
            public byte byHallLA875;
            public byte byHallLA999;
            public byte byMfpEn;
        }

        /// <summary>
        /// HALL 参数
        /// </summary>
        public struct S_HallParamCfg
        {
            /// <summary>
            /// A field added to any struct here is filled and compared by CommonConfigSettingTests
            /// without changes, provided Convert.ChangeType can produce its type from a number no
            /// higher than 200.
            /// </summary>
            public byte byHallMd;
            public byte byHallFgMd;
            public byte byHallCorMd;
            public byte byHallLockSel;
            public byte byHallSwiMd;
        }

        #endregion
    }
}
