using System;
using Telerik.Windows.Controls;

namespace AS.EntroScripter
{
    /// <summary>
    /// The main window's view model: the script being edited and the File tab's view model
    /// </summary>
    public class EntroScripterViewModel : IEntroScripterViewModel
    {
        private IEntroScript _script;
        private FileViewModel _fileVM;

        /// <summary>
        /// The placement and the settings stay with the window, which stores them when it closes.
        /// </summary>
        public EntroScripterViewModel(IEntroScript script, IFileManagerService fileManager, ILoggingService logService, IAppSettings appSettings, ISettingsManager settingsManager, RadWindow owner)
        {
            _script = script;
            _fileVM = new FileViewModel(script, fileManager, logService, owner);
        }

        public FileViewModel FileVM
        {
            get { return _fileVM; }
        }

        /// <summary>
        /// The very object that the window created, so a load fills it in place
        /// </summary>
        public IEntroScript Script
        {
            get { return _script; }
        }

        /// <summary>
        /// Raised when a file has been loaded into Script
        /// </summary>
        public event EventHandler FileLoaded
        {
            add { _fileVM.FileLoaded += value; }
            remove { _fileVM.FileLoaded -= value; }
        }
    }
}
