/*
 * An ICommand that passes CanExecute and Execute straight to the two delegates it is given, along
 * with the command parameter.
 */
using System;
using System.Windows.Input;

namespace SeldeTra.Infrastructure
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        /// <summary>
        /// Neither delegate is checked here, and both are called as given, so both must be
        /// non-null.
        /// </summary>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Never raised: CanExecute is asked again whenever the command is used.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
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
