using System.Windows;
using AS.EntroScripter.Helpers;

namespace AS.EntroScripter
{
    /// <summary>
    /// The window placement that is stored with the settings
    /// </summary>
    public interface IAppSettings : ISavedSetting
    {
        WindowStartupLocation WindowStartPosition { get; set; }
        int XPos { get; set; }
        int YPos { get; set; }
        int Width { get; set; }
        int Height { get; set; }
    }
}
