using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;

namespace TelviLix
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    /// 
    public partial class App : Application
    {
        public List<string> appArgsList = new List<String>();
        private const int GWL_STYLE = -16;        // Retrieves the window style

        private const int SW_SHOWNOACTIVATE = 4;    // Displays a window in its most recent size and position
        private const long WS_MINIMIZE = 0x20000000;   // The window is minimized


        [DllImport("kernel32.dll")]
        static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool binitialState, string lpName);

        [DllImport("user32.dll")]
        private static extern long GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        static extern long SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);


        [DllImport("kernel32.dll")]
        static extern bool SetEvent(IntPtr lpHandle);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// 啟動時可以利用公用功能代入參數
        /// eg: 
        ///  TelviLix.exe -incmd true
        ///  attributes.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                bool incmd = false;
                // Proceeds only while no other process with this name exists.
                if(System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length < 2)
                {
                    OutputDebugString(e.Args.Length.ToString());

                    if (e.Args != null)
                    {

                        // WindowsFormsApp_Main.exe may use set "TurnOnCMD == true"
                        for (int cmdIndex = 0; cmdIndex < e.Args.Length; cmdIndex++)
                        {
                            appArgsList.Add(e.Args[cmdIndex]);

                            if (e.Args[cmdIndex] == "-incmd")
                            {
                                // "-incmd true" gives incmd true and appArgsList ["-incmd",
                                // "true"]. A value other than true/false, or a missing value,
                                // throws and lands in the catch below, so no window opens and
                                // the program ends.
                                incmd = bool.Parse(e.Args[cmdIndex + 1]);
                                OutputDebugString("convert result: " + incmd.ToString());
                                appArgsList.Add(e.Args[cmdIndex + 1]);
                                cmdIndex += 1;
                            }
                        }
                    }

                    MainWindow window = new MainWindow();
                    window.SetSensorModeCircuitType(1, (short)enMotoTypeSel.sen_foc, 1, incmd); 
                    window.SetReloadFlag(false);
                    
                    window.Show();
                    base.OnStartup(e);
                }
                else  // The program is already open. Close self.
                {
                    // CreateEvent opens the named event if it already exists, so SetEvent signals
                    // it; the name must match wherever it is opened.
                    SetEvent(CreateEvent(System.IntPtr.Zero, false, false, "FT8161T Debugger"));             
                    // Exit ends the process at once, so the Shutdown call below is never reached.
                    System.Environment.Exit(0);
                    System.Windows.Application.Current.Shutdown();
                    
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result;
                // The message box is shown again until it returns OK or Yes.
                do
                {
                    result = MessageBox.Show("OnStartUp: " + ex.ToString());
                }
                while (MessageBoxResult.Yes != result && MessageBoxResult.OK != result);
                Shutdown();
            }

        }

        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // The file is appended under the current directory; the log folder is made first if
            // it is absent.
            string logFilePath = System.Environment.CurrentDirectory + "\\log\\ErrInfo.log";
            System.IO.Directory.CreateDirectory(System.Environment.CurrentDirectory + "\\log");
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(logFilePath, true))
            {
                sw.WriteLine("Time:" + System.DateTime.Now.ToString());
                sw.WriteLine(e.Exception.ToString());
            }

            OutputDebugString("Exception:" + e.Exception.Message);

            MessageBox.Show(e.Exception.ToString(), "Exception");
            // Marking it handled keeps the application running after the message.
            e.Handled = true;
        }
    }
}
