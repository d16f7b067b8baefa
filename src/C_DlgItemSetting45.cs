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
        /// <returns>成功返回0，否则非0</returns>
        public int HandleParamDisplay()
        {
            return 0;
        }
    }
}
