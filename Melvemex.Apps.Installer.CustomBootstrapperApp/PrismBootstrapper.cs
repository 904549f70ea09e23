/*
 * Prism bootstrapper backed by Unity. Its Run resolves BaseView as the shell, stores it in
 * StartWindow and shows it only when the UI flag is set. It also registers the installer module
 * and maps views to view models by name.
 */
using System;
using Prism.Unity;
using System.Windows;
using Prism.Mvvm;
using System.Windows.Threading;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Views;
using System.Reflection;
using System.Windows.Forms;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Modules;
using Microsoft.Practices.Unity;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp
{
    public class PrismBootstrapper : UnityBootstrapper
    {
        /// <summary>
        /// When false, the shell is still created and stored but never shown.
        /// </summary>
        private bool _displayUI;
        /// <summary>
        /// Null until InitializeShell runs.
        /// </summary>
        public static Window StartWindow { get; private set; }

        protected override DependencyObject CreateShell()
        {
            return Container.Resolve<BaseView>();
        }
        public PrismBootstrapper(bool displayUI)
        {
            _displayUI = displayUI;
        }

        protected override void InitializeShell()
        {
            Window shell = (Window)this.Shell;
            StartWindow = shell;
            if (_displayUI)
            {
                shell.Show();
            }
        }

        protected override void ConfigureModuleCatalog()
        {
            ((Prism.Modularity.ModuleCatalog)ModuleCatalog).AddModule(typeof(ModuleInstaller));
        }

        protected override void ConfigureViewModelLocator()
        {
            base.ConfigureViewModelLocator();
            ViewModelLocationProvider.SetDefaultViewTypeToViewModelTypeResolver(determineViewModel);
        }

        /// <summary>
        /// Appends "Model" to the view name, swaps "Views" for "ViewModels" in the namespace and
        /// looks in the view's assembly. For example, ...CustomBootstrapperApp.Views.BaseView maps
        /// to ...CustomBootstrapperApp.ViewModels.BaseViewModel. Type.GetType returns null when no
        /// such type exists.
        /// </summary>
        private Type determineViewModel(Type viewType)
        {
            string viewName = viewType.Name;
            var vmName = viewName + "Model";
            var viewModelPath = viewType.Namespace.Replace("Views", "ViewModels");
            var fullyQualifiedViewModelName = viewModelPath + Type.Delimiter + vmName;
            var assembly = viewType.GetTypeInfo().Assembly.FullName;
            var viewModelType = Type.GetType(fullyQualifiedViewModelName + ", " + assembly);
            return viewModelType;
        }
    }
}
