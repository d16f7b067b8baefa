namespace TelviLix
{
    /// <summary>
    /// CSV log helper (MainWindow.g_csvHelper); the CSV rows themselves are written by timer_Tick.
    /// </summary>
    public class CSVHelper
    {
    }
}
