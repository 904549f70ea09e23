namespace JJKPMDAPKNKFHFJFOFBGPOGLPCJHNCDHOBEO
{
    /// <summary>
    /// The web API data accessor for one application, Revit version, language and localization.
    /// </summary>
    public class IGIEBNDJJMEFIDDFFIKAHJJBLPJJIMBPJHAJ : AOEMADDCEGLABHDLHKMPNBNKBKKHEGDONGME
    {
        private readonly string webApiBaseUrl;
        private readonly string appGuid;
        private readonly string key;
        private readonly string language;
        private readonly string localization;
        private readonly bool useWebApiCache;
        private readonly string revitVersion;
        private readonly OPIPCEALLBAIEAJHKCGELMCBCAENBDJCACNK.OIGMPJKNMOEOJJDGLKOPMFHOEKFAJGLOCEBH service;
        private readonly Melvemex.AutoUpdate.IUpdateChecker updateChecker;

        public IGIEBNDJJMEFIDDFFIKAHJJBLPJJIMBPJHAJ(string webApiBaseUrl, string appGuid, string key, string language, string localization, bool useWebApiCache, string revitVersion, OPIPCEALLBAIEAJHKCGELMCBCAENBDJCACNK.OIGMPJKNMOEOJJDGLKOPMFHOEKFAJGLOCEBH service, Melvemex.AutoUpdate.IUpdateChecker updateChecker)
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
