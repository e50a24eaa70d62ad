/*
 * Wraps an action and an optional condition as a WPF ICommand.
 */
using System;
using System.Windows.Input;

namespace Melrezo.Net35Support
{
    /// <summary>
    /// A command that runs an action, enabled while the optional condition holds.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public DelegateCommand(Action execute, Func<bool> canExecute = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            // A null condition leaves the command always enabled.
            this.canExecute = canExecute;
        }

        /// <summary>
        /// Raised only by RaiseCanExecuteChanged, so a bound control checks CanExecute again only
        /// when the owner calls that method after the condition's inputs change.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute();
        }

        /// <summary>
        /// The command parameter is ignored.
        /// </summary>
        public void Execute(object parameter)
        {
            execute();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
