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
        public const int WM_DEVICE_CHANGE = 0x0219;
        /// <summary>
        /// These are wParam codes of WM_DEVICECHANGE: a device arrived, and its removal is
        /// complete.
        /// </summary>
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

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

        #region Device list and link
        System.Collections.Generic.List<CDevListItemData> m_DevList = new System.Collections.Generic.List<CDevListItemData>();
        System.Collections.Generic.List<string> arrDeviceSN = new System.Collections.Generic.List<string>();
        System.Collections.Generic.List<string> arrPulloutDeviceSN = new System.Collections.Generic.List<string>();
        // Kept in step with arrDeviceSN.
        System.Collections.Generic.List<DllDebuggerAPI.S_DevMapInfo> arrPortMapInfo = new System.Collections.Generic.List<DllDebuggerAPI.S_DevMapInfo>();
        int i32Flag;//0 none, 1 device added, 2 device removed
        bool m_bFindDev, isFindDevice, isConnented;
        byte m_byCommunicationStatus;//1 = link failed
        byte m_bySlaveId;
        byte m_byDebugFlag;
        uint theRegisterDeivceID;
        DllDebuggerAPI.StatusCallback pfnStatusCallback;
        bool thefirstLaunch, debuggingClick;
        int failedTimes;
        bool m_bCanceled;
        ushort m_wMotorFlag;
        int i32Test;
        DllDebuggerAPI.S_PreReg sPreReg = new DllDebuggerAPI.S_PreReg { adwRegAdd = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM], adwRegVal = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM] };
        DllDebuggerAPI.S_PreReg sPreRReg = new DllDebuggerAPI.S_PreReg { adwRegAdd = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM], adwRegVal = new uint[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM] };
        byte[] m_byREfuseArr = new byte[DllDebuggerAPI.USB_GPLB32_PREREG_MAX_NUM];//read-back values; [38] = 0x88, [39] = chip type
        #endregion

        #region Live status (written by PollStatus, shown by timer_Tick)
        byte m_byMotorStatus, m_byFaultStatus, m_byFaultStatus2;
        ushort m_wRunningSpeed, m_wTheta, m_wOmega, m_wUDCVal, m_wIPDPositionVal, m_wWOUTVal, m_wUQVal, m_wUDVal;
        ushort m_wIA_MaxVal, m_wIB_MaxVal, m_wIC_MaxVal, m_wIA_ARefVal, m_wIB_ARefVal, m_wIC_ARefVal;
        ushort m_wEmfVal, m_wPwmReal, m_wIQFDBVal, m_wTimArrVal, m_wTrip, m_wPower, m_wHallOmega, m_wRsv, m_wSpdCtrl;
        byte m_byOldFaultVal, m_byFaultCnt, m_byPreFaultCode;
        bool m_bIsFaultStop;
        ushort m_wFailRealCnt;
        #endregion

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
        byte m_byPowerSel;//功率档位 0..7
        byte m_byPreCtrlMode;//曲线调速方式 CurveCtrlIDDef
        bool m_isExitMsgBoxAuto = false;
        bool m_isInitialized = false;//Window_Loaded 已完成
        bool m_isWindowClosing = false;//窗口正在关闭
        System.Threading.Thread timeThread;
        bool m_bFinishedTest;//启停测试线程退出
        DrawPolyLine m_hallLaCurveDpl;
        System.Windows.Media.PointCollection m_hallLaCurveDataSource;   //lead-angle curve in data units
        // Control curve table in data units, X rising, for ConvertToCurveY; flXMax/flYMax are the
        // pixel right edge (full-scale X) and top of its plot in gridCLCurve.
        System.Collections.Generic.List<float> m_fTableCurveXList = new System.Collections.Generic.List<float>();
        System.Collections.Generic.List<float> m_fTableCurveYList = new System.Collections.Generic.List<float>();
        float flXMax, flYMax;
        byte m_byTabIndex;  //tab chosen in InitTabControl
        StreamWriter sw;
        bool m_blRecord;//timer_Tick appends a row to sw while true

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
        byte m_byChipType;//芯片类型
        short m_i16SensorMode;//工作模式 enMotoTypeSel
        byte m_byCircuitType;//电路类型
        bool m_bReload;//CircuitTypeParamDisplay 重新加载缺省配置
        bool inOpenMode;//正在打开配置文件
        DoubleAnimation da;
        DoubleAnimation daStatusLed;
        public int i32OptVal;
        CSVHelper g_csvHelper = new CSVHelper();
        public UInt16 m_wTgtSrcVal;

        string m_strWriteBinFile;
        byte m_byWriteBufSrcMode;
        // One bit per element; after Generate or Open it also holds the 256-byte info block.
        byte[] m_byWEfuseBitArr = new byte[1024];
        // Register bytes from CalculateParam, [i] = register 0x85 + i (see InitParamBeforeDebug);
        // Generate reuses it for its 66-byte CRC.
        byte[] m_byEfuseArr = new byte[128];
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
        // Created here: the page handlers fire as soon as the pages are filled.
        private ParamStructureDef.S_MotorParamCfg m_sMotorParamCfg = new ParamStructureDef.S_MotorParamCfg();
        private ParamClass m_paramClass = new ParamClass();
        private CommonConfigSetting commonConfigSetting = new CommonConfigSetting();
        #endregion
        private FileScriptParser m_fileScriptParser = new FileScriptParser();
        private C_DlgItemSetting45 m_clsDlgItemSet45 = new C_DlgItemSetting45();

        public MainWindow()
        {
            InitializeComponent();
            // SourceInitialized is raised inside Show(), so the device-change hook is wired here.
            SourceInitialized += win_SourceInitialized;
        }

        /// <summary>
        /// Runs once inside Show(), after App has set the chip, sensor mode and circuit type.
        /// m_isInitialized is set last: Window_Closing saves and tears down only after it.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Directory.CreateDirectory(System.Environment.CurrentDirectory + @"\log");
            Directory.CreateDirectory(System.Environment.CurrentDirectory + @"\UserConfigFile");

            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(100);
            timer.Tick += timer_Tick;
            timer.Start();
            Downloadtimer = new DispatcherTimer();
            Downloadtimer.Tick += Downloadtimer_Tick;
            OnTimer = new DispatcherTimer();
            OnTimer.Tick += OnTimer_Tick;
            OffTimer = new DispatcherTimer();
            OffTimer.Tick += OffTimer_Tick;
            OnOffTimer = new DispatcherTimer();
            OnOffTimer.Tick += OnOffTimer_Tick;

            bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            // PollStatus returns its result code, which CompleteWork reads from e.Result.
            bw.DoWork += (s, ev) => ev.Result = PollStatus(s, ev);
            bw.RunWorkerCompleted += CompleteWork;

            // Blinking indicators while the worker runs; CompleteWork ends the blink.
            da = new DoubleAnimation(1.0, 0.0, new Duration(TimeSpan.FromSeconds(0.5)));
            da.AutoReverse = true;
            da.RepeatBehavior = RepeatBehavior.Forever;
            daStatusLed = da.Clone();

            // No device is known yet.
            InitAllBtnDisplay(false);
            btn_ReadID.IsEnabled = false;
            btn_WriteID.IsEnabled = false;

            LoadDefaultConfig();
            OpenSpecialConfigFromPFDFile();

            // A debugger plugged in before start-up sends no WM_DEVICECHANGE, so look once as WndProc does.
            if (DllDebuggerAPI.DLL_GPL32DownloaderEnumerateDevices())
            {
                i32Flag = DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceCount() > 0 ? 1 : 2;
                EnumDevice();
                i32Flag = 0;
            }

            // Started last, so that Window_Closing, which stops it only once m_isInitialized is set,
            // never leaves it running.
            timeThread = new Thread(OnOffTestThreadProc);
            timeThread.Start();
            m_isInitialized = true;
        }

    }

}
