using System.Windows;

namespace TelviLix
{
    /// <summary>
    /// Login dialog opened with LeftCtrl+F+T; isParamDisable is set by the caller before ShowDialog.
    /// </summary>
    public class LoginWindow : Window
    {
        public bool isParamDisable;
    }
}
