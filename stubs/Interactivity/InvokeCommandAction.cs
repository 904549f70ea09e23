// Stands in for System.Windows.Interactivity's InvokeCommandAction: runs a bound command when its trigger fires.
using System.Windows.Input;

namespace System.Windows.Interactivity
{
    public class InvokeCommandAction : DependencyObject
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(InvokeCommandAction));

        public ICommand Command
        {
            get { return (ICommand)this.GetValue(CommandProperty); }
            set { this.SetValue(CommandProperty, value); }
        }

        public void Invoke(object parameter)
        {
            ICommand command = this.Command;
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
