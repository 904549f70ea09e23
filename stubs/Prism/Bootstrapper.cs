// Stand-in for Prism 6's Prism.Bootstrapper: the shell and module catalog an application's bootstrapper builds on.
using System.Windows;
using Prism.Modularity;

namespace Prism
{
    public abstract class Bootstrapper
    {
        protected IModuleCatalog ModuleCatalog { get; set; }

        protected DependencyObject Shell { get; set; }

        public abstract void Run();

        protected virtual IModuleCatalog CreateModuleCatalog()
        {
            return new ModuleCatalog();
        }

        protected virtual void ConfigureModuleCatalog()
        {
        }

        protected virtual void ConfigureViewModelLocator()
        {
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }
    }
}
