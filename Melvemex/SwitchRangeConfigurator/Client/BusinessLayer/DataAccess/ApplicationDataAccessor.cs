namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.DataAccess
{
    /// <summary>
    /// The web API data accessor for one application, Revit version, language and localization.
    /// </summary>
    public class ApplicationDataAccessor : IApplicationDataAccessor
    {
        private readonly string webApiBaseUrl;
        private readonly string appGuid;
        private readonly string key;
        private readonly string language;
        private readonly string localization;
        private readonly bool useWebApiCache;
        private readonly string revitVersion;
        private readonly DataAccessService service;
        /// <summary>
        /// The update checker that startup registers under the same registry key.
        /// </summary>
        private readonly Melvemex.AutoUpdate.IUpdateChecker updateChecker;

        /// <summary>
        /// Stores every argument as given, without checks. CommandBase passes the registry key as
        /// key and the running Revit version number as revitVersion.
        /// </summary>
        public ApplicationDataAccessor(string webApiBaseUrl, string appGuid, string key, string language, string localization, bool useWebApiCache, string revitVersion, DataAccessService service, Melvemex.AutoUpdate.IUpdateChecker updateChecker)
        {
            this.webApiBaseUrl = webApiBaseUrl;
            this.appGuid = appGuid;
            this.key = key;
            this.language = language;
            this.localization = localization;
            this.useWebApiCache = useWebApiCache;
            this.revitVersion = revitVersion;
            this.service = service;
            this.updateChecker = updateChecker;
        }
    }
}
