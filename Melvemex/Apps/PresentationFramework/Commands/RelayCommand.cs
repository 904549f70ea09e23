/*
 * Wraps an Action as a WPF command that is always enabled and runs that action on every execution,
 * ignoring the command parameter.
 */
namespace Melvemex.Apps.PresentationFramework.Commands
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Command that runs the given action; it can always execute.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;

        public RelayCommand(Action execute)
        {
            _execute = execute;
        }

        /// <summary>
        /// Subscriptions are discarded, since CanExecute never changes its answer.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }
}
