/*
 * A Prism module that, when the module catalog initializes it, registers the installer's views
 * with the Unity container for region navigation. This lets the region manager later navigate to
 * each view by name.
 */
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Prism.Regions;
using Prism.Unity;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Views;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Modules
{
    public class ModuleInstaller : IModule
    {
        private IRegionManager _regionManager;
        private IUnityContainer _container;

        /// <summary>
        /// Asks for the concrete RegionManager rather than the interface, so Unity must be able to
        /// resolve that class itself.
        /// </summary>
        public ModuleInstaller(RegionManager regMan, IUnityContainer container)
        {
            this._regionManager = regMan;
            this._container = container;
        }

        public void Initialize()
        {
            #region Region Registrations
            // Each call registers a view under its class name, so InstallView is reached by
            // navigating to "InstallView". A view missing from this list cannot be navigated to by
            // name.
            _container.RegisterTypeForNavigation<InstallView>();
            _container.RegisterTypeForNavigation<MoreOptionsView>();
            _container.RegisterTypeForNavigation<CompletedView>();
            _container.RegisterTypeForNavigation<CloseProgramsView>();
            _container.RegisterTypeForNavigation<ProcessAbortedView>();
            _container.RegisterTypeForNavigation<ProcessingView>();
            _container.RegisterTypeForNavigation<CompletedView>();
            _container.RegisterTypeForNavigation<GeneralMessageView>();
            #endregion
        }
    }
}
