// Stands in for System.Windows.Interactivity's InvokeCommandAction. 002 only holds one as a named part of a view whose
// markup is hidden, so the type is all that is used.
namespace System.Windows.Interactivity
{
    public class InvokeCommandAction : DependencyObject
    {
    }
}
