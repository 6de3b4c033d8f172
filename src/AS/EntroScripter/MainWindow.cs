namespace AS.EntroScripter
{
    /// <summary>
    /// The normal-mode window. It has the engineer window's tabs, start and close; AppSettings
    /// gives it its own placement element.
    /// </summary>
    public class MainWindow : EngineerMainWindow
    {
    }
}
