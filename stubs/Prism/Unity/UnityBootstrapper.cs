// Stand-in for Prism 6's Prism.Unity.UnityBootstrapper: builds the container, shell, regions and modules in Prism's order.
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Prism.Events;
using Prism.Modularity;
using Prism.Mvvm;
using Prism.Regions;

namespace Prism.Unity
{
    public abstract class UnityBootstrapper : Bootstrapper
    {
        public IUnityContainer Container { get; protected set; }

        public override void Run()
        {
            var container = new UnityContainer();
            this.Container = container;
            // Singletons; the region manager also answers for its own class, as a Unity 4 type mapping did.
            var regionManager = new RegionManager();
            container.RegisterInstance(typeof(IRegionManager), null, regionManager);
            container.RegisterInstance(typeof(RegionManager), null, regionManager);
            container.RegisterInstance(typeof(IEventAggregator), null, new EventAggregator());
            var locator = new UnityServiceLocatorAdapter(container);
            CommonServiceLocator.ServiceLocator.SetLocatorProvider(() => locator);

            this.ModuleCatalog = this.CreateModuleCatalog();
            this.ConfigureModuleCatalog();
            this.ConfigureViewModelLocator();
            this.Shell = this.CreateShell();
            // Prism also attaches the region manager to the shell before updating regions.
            if (this.Shell != null)
            {
                regionManager.UpdateRegions();
                this.InitializeShell();
            }
            // Every catalog module is resolved and initialized here in order; Prism's module
            // manager also honours dependencies and on-demand modules.
            foreach (Type moduleType in ((ModuleCatalog)this.ModuleCatalog).ModuleTypes)
            {
                ((IModule)container.Resolve(moduleType, null)).Initialize();
            }
        }

        protected override void ConfigureViewModelLocator()
        {
            ViewModelLocationProvider.SetDefaultViewModelFactory(type => this.Container.Resolve(type, null));
        }

        private class UnityServiceLocatorAdapter : CommonServiceLocator.ServiceLocatorImplBase
        {
            private readonly UnityContainer _container;

            public UnityServiceLocatorAdapter(UnityContainer container)
            {
                _container = container;
            }

            protected override object DoGetInstance(Type serviceType, string key)
            {
                return _container.Resolve(serviceType, key);
            }

            protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
            {
                return _container.ResolveAll(serviceType);
            }
        }
    }
}
