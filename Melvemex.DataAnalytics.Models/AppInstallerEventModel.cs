/*
 * Application event that also carries installer details under the JSON key "installer".
 */
using Melvemex.DataAnalytics.Models.Common;

using Newtonsoft.Json;

namespace Melvemex.DataAnalytics.Models
{
    public class AppInstallerEventModel : AppEventModel
    {
        [JsonProperty("installer")]
        public InstallerModel Installer { get; set; }
    }
}
