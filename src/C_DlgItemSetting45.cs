namespace TelviLix
{
    /// <summary>
    /// Item-setting dialog refreshed by MainWindow.HandleParamDisplay.
    /// </summary>
    public class C_DlgItemSetting45
    {
        /// <summary>
        /// 参数显示处理. The dialog holds no items of its own, so there is nothing to refresh.
        /// </summary>
        public void HandleParamDisplay()
        {
        }
    }
}
