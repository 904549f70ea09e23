/*
 * Builds the shared services each command needs from a Revit UI application and registers them in
 * the service registry under the same key used to look them up. InitializeServices resolves
 * UserSettings, AppSettings, DataAccessService and the update checker, so these must already be
 * registered under that key; AppSettings is registered by the external application's startup. It
 * then builds the data accessor, passes that same instance into the model-information object, and
 * registers both with a new command service.
 */
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.DataAccess;
using Melvemex.AddIn;
using SwiRaC.Infrastructure;

namespace Melvemex.SwitchRangeConfigurator.Client.SelvoTec.UL.Infrastructure
{
    public abstract class CommandBase
    {
        protected void InitializeServices(Autodesk.Revit.UI.UIApplication application)
        {
            var settings = ServiceRegistry.Instance.Resolve<UserSettings>(StringTable.Get(1642));
            var appSettings = ServiceRegistry.Instance.Resolve<AppSettings>(StringTable.Get(1642));

            // The Revit version number is read once and passed to both the accessor and the
            // model-information object.
            var revitVersion = application.Application.VersionNumber;

            // Proxy credentials are set before the accessor is constructed.
            Melvemex.Net.WebProxySettings.SetCredentials(settings.ProxyUserName, settings.ProxyPassword);
            IApplicationDataAccessor applicationDataAccessor = new ApplicationDataAccessor(settings.WebApiBaseUrl, appSettings.AppGuid, StringTable.Get(1642), settings.Language, settings.Localization, settings.UseWebApiCache, revitVersion, ServiceRegistry.Instance.Resolve<DataAccessService>(StringTable.Get(1642)), ServiceRegistry.Instance.Resolve<Melvemex.AutoUpdate.IUpdateChecker>(StringTable.Get(1642)));

            // The accessor is registered before the model information is built, and the model
            // information receives this same instance.
            ServiceRegistry.Instance.Register(StringTable.Get(1642), typeof(IApplicationDataAccessor), applicationDataAccessor);

            var system = new RevitModelInformation(applicationDataAccessor, appSettings.AppGenericName, revitVersion);

            ServiceRegistry.Instance.Register(StringTable.Get(1642), typeof(IRevitModelInformation), system);

            ServiceRegistry.Instance.Register(StringTable.Get(1642), typeof(ICommandService), new CommandService());
        }

        protected CommandBase()
        {
            RuntimeInitializer.EnsureInitialized();
        }
    }
}
