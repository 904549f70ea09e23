namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services
{
    /// <summary>
    /// The user's settings: proxy login, web API address and cache, language and localization.
    /// </summary>
    public class UserSettings
    {
        public string ProxyUserName { get; set; }

        public string ProxyPassword { get; set; }

        public string WebApiBaseUrl { get; set; }

        public bool UseWebApiCache { get; set; }

        public string Language { get; set; }

        public string Localization { get; set; }
    }
}
