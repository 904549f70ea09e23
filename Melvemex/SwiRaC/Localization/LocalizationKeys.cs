using System.Collections.Generic;
using Melvemex.AddIn;
using SwiRaC.Infrastructure;

namespace SwiRaC.Localization
{
    public static class LocalizationKeys
    {
        /// <summary>
        /// All localization keys: those of the registered app settings.
        /// </summary>
        public static ICollection<string> All => ServiceRegistry.Instance.Resolve<AppSettings>(Melvemex.StringTable.Get(1642)).Localizations.Keys;
    }
}
