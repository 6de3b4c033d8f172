using System;
using System.Windows.Input;

namespace AS.EntroScripter.Helpers
{
    /// <summary>
    /// A command built from a CanExecute predicate and an Execute action
    /// </summary>
    public class ESCommand : ICommand
    {
        private Predicate<object> _canExecute;
        private Action<object> _execute;

        public ESCommand(Predicate<object> canExecute, Action<object> execute)
        {
            _canExecute = canExecute;
            _execute = execute;
        }

        /// <summary>
        /// WPF asks CanExecute again whenever it requeries commands, for example as the user types.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
