using System.Collections.Generic;

namespace Melvemex.AddIn
{
    /// <summary>
    /// The add-in's application settings, built at startup and registered for the commands.
    /// </summary>
    public class AppSettings
    {
        public string AppGenericName { get; set; }

        public string AppGuid { get; set; }

        public string ErrataGardenAppName { get; set; }

        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public string GoogleAnalyticsAppName { get; set; }

        public string AutoUpdateUrl { get; set; }

        /// <summary>Language codes and their display names.</summary>
        public Dictionary<string, string> Languages { get; set; }

        /// <summary>Localization keys and their text ids.</summary>
        public Dictionary<string, int> Localizations { get; set; }

        public bool IsPilot { get; set; }

        public List<BrandingLocalization> BrandingLocalizations { get; } = new List<BrandingLocalization>();
    }
}
