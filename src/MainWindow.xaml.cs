using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Media.Animation;
using System.Windows.Threading;



namespace TelviLix
{
    public partial class MainWindow : Window
    {

        public const int ONOFF_SIMULATE_MOTOR = 1;//模拟电机 

        /// <summary>
        /// Sends text to an attached debugger's output and leaves the UI untouched.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern void OutputDebugString(string message);


        //SPI 封版CRC种子，多项式
        public const UInt16 CRC_SEED = 0xFFFF;
        /// <summary>
        /// 0x1021 is the CCITT CRC-16 polynomial x^16 + x^12 + x^5 + 1. With the 0xFFFF seed the
        /// register starts as all ones, so leading zero bytes still change the result.
        /// </summary>
        public const UInt16 POLY16 = 0x1021;


        //读写偏置问题，进行多次调试
        public const int MAX_OFFSET_CNT = 3;//偏置次数


        /// <summary>
        /// This is the undocumented ANSI export of user32, so the message and caption are
        /// marshalled to the system code page. The last argument is the timeout in milliseconds.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MessageBoxTimeoutA")]
        public static extern int MessageBoxTimeoutA(IntPtr hWnd, string msg, string caps, int type, int Id, int time);

        /// <summary>
        /// Enabled controls are fully opaque, while disabled ones are drawn at half opacity.
        /// </summary>
        private const float CTRL_EN_OPACITY = 1.0f;
        private const float CTRL_DIS_OPACITY = 0.5f;
        /// <summary>
        /// The auto-close delay is in milliseconds, so 1000 = 1 s.
        /// </summary>
        private const int AUTO_EXIT_MSG_BOX_TIME = 1000;

        /* hot swap */
        public const int WM_DEVICE_CHANGE = 537;
        /// <summary>
        /// These are wParam codes of WM_DEVICECHANGE (537 = 0x0219): 0x8000 means a device arrived,
        /// and 0x8004 means its removal is complete.
        /// </summary>
        private const int DBT_DEVICEARRIVAL = 32768;
        private const int DBT_DEVICEREMOVECOMPLETE = 32772;

        private const bool SW_SIMULATOR = false;

        /* ------------------------------------------
         *   BW thread
         * ------------------------------------------*/
        public System.ComponentModel.BackgroundWorker bw;
        private Storyboard myStoryboard = null;
        private Storyboard myStaustStoryboard = null;

        private DispatcherTimer timer;
        private DispatcherTimer Downloadtimer;
        private DispatcherTimer OnTimer;
        private DispatcherTimer OffTimer;
        private DispatcherTimer OnOffTimer;//自动测试启停定时读取状态
        private DispatcherTimer readTimer;
        DateTime dtBeginTime;
        DateTime dtEndTime;
        DateTime dtBeginOnTestTime;//启停测试
        DateTime dtInitTime, dtFinalTime;
        ushort m_wHubIndex = 0;
        ushort m_wPortIndex = 0;
        uint m_dwOkFailFlag;

        public string FOLDER_ICON = "Images/folder.ico";
        public string TAG_ICON = "Images/leaf.ico";
        public string EDITABLE_ICON = "Images/pencil.ico";
        /// <summary>
        /// 25,000 samples per second gives one sample every 40 µs.
        /// </summary>
        const ushort cst_wSampleFreq = 25000;  //25K
        const float cst_fDOUTMAX = 0.051F;

        float m_fMotorSpeedBase, m_fMotorVoltageBase, m_fMotorCurrentBase;
        byte m_byFlagEllipseStopCnt = 0, m_byIsLoadDefault = 0;
        bool m_isExitMsgBoxAuto = false;
        System.Threading.Thread timeThread;
        DrawPolyLine m_hallLaCurveDpl;
        StreamWriter sw;

        SpecialSettingWindow spWindow;

        public int m_i32TotalCnt;
        public int m_i32SuccCnt;//记录启停次数
        public int m_i32FailCnt;//记录失败次数

        public const ushort MAX_SPEED_CNT = 5;      // 0x05 = 5 
        public const ushort MAX_SPEED_PWM_CNT = 6;
        public const ushort MAX_VOL_CNT = 5;        // 0x05 = 5 个

        #region Const Define 配合写EFUSE的文件
        private const byte METHOD_PLL = 0;
        private const byte METHOD_SMO = 1;

        private const byte cst_Disable = 0;
        private const byte cst_Enable = 1;

        private const byte Voltage_LOOP = 0;
        private const byte Current_LOOP = 1;
        private const byte Speed_LOOP = 2;
        private const byte Power_LOOP = 3;

        private const byte SpdCtrlM_Anolog = 0;
        private const byte SpdCtrlM_DIGITAL = 1;
        private const byte SpdCtrlM_I2C = 2;

        private const float cst_2PI = 2 * (float)Math.PI;
        #endregion

        bool m_isInCommand;//写命令时不能再读修改参数
        DoubleAnimation da;
        DoubleAnimation daStatusLed;
        public int i32OptVal;
        CSVHelper g_csvHelper = new CSVHelper();
        public UInt16 m_wTgtSrcVal;

        string m_strWriteBinFile;
        byte m_byWriteBufSrcMode;
        string _strCurPath;
        string m_strFilePath;
        string m_strFailRemark;
        #region UserDefine 
        E_BtnOptType m_eBtnOptType;
        #endregion

        #region 系统参数
        float m_fHW_RSHUNT;
        float m_fHW_AMPGAIN;
        float m_fHW_ADC_REF;
        #endregion

        #region 参数结构类
        private ParamStructureDef m_paramStructure = new ParamStructureDef();
        #endregion
        private FileScriptParser m_fileScriptParser = new FileScriptParser();
        private C_DlgItemSetting45 m_clsDlgItemSet45 = new C_DlgItemSetting45();

    }

}
