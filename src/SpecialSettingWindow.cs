using System.Windows;

namespace TelviLix
{
    /// <summary>
    /// Special register settings window (MainWindow.spWindow).
    /// </summary>
    public class SpecialSettingWindow : Window
    {
    }
}
