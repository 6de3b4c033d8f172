using System;
using Microsoft.Win32;
using Telerik.Windows.Controls;
using AS.EntroScripter.Dialogs;
using AS.EntroScripter.Helpers;

namespace AS.EntroScripter
{
    /// <summary>
    /// The File tab: saves, opens and exports the script, and lists the recently used files
    /// </summary>
    public class FileViewModel
    {
        private IEntroScript _script;
        private IFileManagerService _fileManager;
        private ILoggingService _logService;
        private RadWindow _owner;

        private ESCommand _saveCommand;
        public ESCommand SaveCommand
        {
            get { return _saveCommand; }
        }

        private ESCommand _openCommand;
        public ESCommand OpenCommand
        {
            get { return _openCommand; }
        }

        private ESCommand _exportCommand;
        public ESCommand ExportCommand
        {
            get { return _exportCommand; }
        }

        /// <summary>
        /// The File tab's lists bind to its TodaysFiles and EarlierFiles views.
        /// </summary>
        public IMRUService MRU
        {
            get { return _fileManager.MRU; }
        }

        /// <summary>
        /// Raised when a file has been loaded into the script
        /// </summary>
        public event EventHandler FileLoaded;

        public FileViewModel(IEntroScript script, IFileManagerService fileManager, ILoggingService logService, RadWindow owner)
        {
            _script = script;
            _fileManager = fileManager;
            _logService = logService;
            _owner = owner;

            _saveCommand = new ESCommand(new Predicate<object>(Command_CanExecute), new Action<object>(SaveCommand_Execute));
            _openCommand = new ESCommand(new Predicate<object>(Command_CanExecute), new Action<object>(OpenCommand_Execute));
            _exportCommand = new ESCommand(new Predicate<object>(Command_CanExecute), new Action<object>(ExportCommand_Execute));
        }

        private bool Command_CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Asks for a file name, filled with the open file's name, and saves the script under it.
        /// </summary>
        private void SaveCommand_Execute(object parameter)
        {
            SaveDialog dialog = new SaveDialog();
            dialog.Owner = _owner;
            if (_fileManager.OpenFile != null)
                dialog.Filename = _fileManager.OpenFile.Filename;
            if (dialog.ShowDialog() != true)
                return;
            if (!_fileManager.Save(dialog.Filename, _script.Description, _script.Script, _script.Author))
                _logService.Trace(string.Format("Failed to save {0}", dialog.Filename));
        }

        /// <summary>
        /// Loads the MRUFile passed into the script. A file that fails to load changes nothing.
        /// </summary>
        private void OpenCommand_Execute(object parameter)
        {
            MRUFile file = (MRUFile)parameter;
            string script;
            string author;
            string description;
            if (!_fileManager.Load(file.Filename, out script, out author, out description))
            {
                _logService.Trace(string.Format("Failed to open {0}", file.FullFilePath));
                return;
            }
            _script.Author = author;
            _script.Description = description;
            _script.Script = script;
            if (FileLoaded != null)
                FileLoaded(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the full EntroScript, header and encrypted script, to the path the user picks.
        /// </summary>
        private void ExportCommand_Execute(object parameter)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            if (dialog.ShowDialog() != true)
                return;
            if (!_fileManager.Save(dialog.FileName, _script.ToString()))
                _logService.Trace(string.Format("Failed to export {0}", dialog.FileName));
        }
    }
}
