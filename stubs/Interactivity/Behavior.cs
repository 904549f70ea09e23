// Stands in for System.Windows.Interactivity's Behavior<T>: a piece of behaviour attached to one object.
namespace System.Windows.Interactivity
{
    /// <summary>
    /// Reattaching replaces the object; System.Windows.Interactivity throws when it is already
    /// attached to another.
    /// </summary>
    public abstract class Behavior<T> where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            this.AssociatedObject = (T)dependencyObject;
            this.OnAttached();
        }

        public void Detach()
        {
            if (this.AssociatedObject == null)
            {
                return;
            }
            this.OnDetaching();
            this.AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }
}
