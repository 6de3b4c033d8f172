/*
 * Shows a dialog that takes a file name and closes with DialogResult true on save or false on
 * cancel. Filename raises PropertyChanged when set. SaveCommand can run only while Filename is
 * non-empty, and CancelCommand can always run. Each command's execute handler sets DialogResult
 * and then closes the window.
 */
using System;
using System.ComponentModel;

using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Controls;

using AS.EntroScripter.Helpers;

namespace AS.EntroScripter.Dialogs
{
    public partial class SaveDialog : RadWindow, INotifyPropertyChanged
    {
        private string _filename;

        public string Filename
        {
            get { return _filename; }
            set
            {
                _filename = value;
                // Raised on every set, even when the new value equals the old one.
                NotifyPropertyChanged("Filename");
            }
        }


        private ESCommand _saveCommand;
        public ESCommand SaveCommand
        {
            get { return _saveCommand; }
        }


        private ESCommand _cancelCommand;
        public ESCommand CancelCommand
        {
            get { return _cancelCommand; }
        }


        public SaveDialog()
        {
            // The commands are made before InitializeComponent, whose ElementName bindings read
            // them once: the properties raise no change notification.
            _saveCommand = new ESCommand(
                new Predicate<object>(SaveCommand_CanExecute),
                new Action<object>(SaveCommand_Execute));

            _cancelCommand = new ESCommand(
                new Predicate<object>(CancelCommand_CanExecute),
                new Action<object>(CancelCommand_Execute));

            this.InitializeComponent();
        }


        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // The event field is null while nothing is subscribed, so invoking it unchecked would
            // throw.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        private bool SaveCommand_CanExecute(object parameter)
        {
            // Null and "" disable Save, but a name made only of spaces still enables it.
            if (!String.IsNullOrEmpty(this.Filename))
                return true;
            return false;
        }

        private bool CancelCommand_CanExecute(object parameter)
        {
            return true;
        }


        private void SaveCommand_Execute(object parameter)
        {
            // DialogResult is set before Close so the caller reads true once the window has
            // closed.
            this.DialogResult = true;
            this.Close();
        }

        private void CancelCommand_Execute(object parameter)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
