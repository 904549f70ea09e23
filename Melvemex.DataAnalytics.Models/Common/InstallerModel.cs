/*
 * Installer details for installer events: bundle name, installation type and status, kept as free
 * strings with no allowed values enforced here.
 */
using Newtonsoft.Json;

namespace Melvemex.DataAnalytics.Models.Common
{
    public class InstallerModel
    {
        [JsonProperty("bundle_name")]
        public string BundleName { get; set; }

        [JsonProperty("installation_type")]
        public string InstallationType { get; set; }

        [JsonProperty("installation_status")]
        public string InstallationStatus { get; set; }
    }
}
