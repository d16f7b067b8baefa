namespace TelviLix
{
    /// <summary>
    /// Script file parser (MainWindow.m_fileScriptParser).
    /// </summary>
    public class FileScriptParser
    {
    }
}
