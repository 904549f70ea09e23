namespace Melvemex.SwitchRangeConfigurator.Client.SelvoTec.UL.Infrastructure
{
    using System;
    using System.Reflection;
    using Autodesk.Revit.UI;
    using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services;
    using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.DataAccess;
    using Melvemex.AddIn;
    using SwiRaC.Infrastructure;

    /// <summary>
    /// Startup and shutdown of the add-in's services. Startup registers what CommandBase resolves
    /// beside the app settings, under the same key; shutdown takes those registrations back.
    /// </summary>
    public static class AddInServices
    {
        private static readonly Type[] RegisteredTypes =
        {
            typeof(UserSettings),
            typeof(DataAccessService),
            typeof(Melvemex.AutoUpdate.IUpdateChecker)
        };

        /// <summary>
        /// Needs the app settings registered first; the update checker is built from their
        /// AutoUpdateUrl for this assembly, with Revit's main window as its owner.
        /// </summary>
        public static Result Startup(UIControlledApplication application)
        {
            string key = StringTable.Get(1642);
            var registry = ServiceRegistry.Instance;
            var appSettings = registry.Resolve<AppSettings>(key);

            var updateChecker = new Melvemex.AutoUpdate.UpdateChecker(
                new Melvemex.AutoUpdate.HostApplication(application.MainWindowHandle),
                new Melvemex.AutoUpdate.UpdateSource(appSettings.AutoUpdateUrl, Assembly.GetExecutingAssembly(), appSettings.AppGenericName),
                new Melvemex.AutoUpdate.UpdateConfiguration(),
                0);

            registry.Register(key, RegisteredTypes[0], new UserSettings());
            registry.Register(key, RegisteredTypes[1], new DataAccessService());
            registry.Register(key, RegisteredTypes[2], updateChecker);
            return Result.Succeeded;
        }

        public static Result Shutdown(UIControlledApplication application)
        {
            string key = StringTable.Get(1642);
            foreach (Type serviceType in RegisteredTypes)
            {
                ServiceRegistry.Instance.Unregister(key, serviceType);
            }
            return Result.Succeeded;
        }
    }
}
