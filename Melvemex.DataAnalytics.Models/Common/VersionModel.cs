/*
 * Client version split into four nullable integer parts plus a display name.
 */
using Newtonsoft.Json;

namespace Melvemex.DataAnalytics.Models.Common
{
    public sealed class VersionModel
    {
        /// <summary>
        /// Parts are nullable so a missing part stays null instead of reading as zero.
        /// </summary>
        [JsonProperty("major")]
        public int? Major { get; set; }

        [JsonProperty("minor")]
        public int? Minor { get; set; }

        [JsonProperty("build")]
        public int? Build { get; set; }

        [JsonProperty("revision")]
        public int? Revision { get; set; }

        [JsonProperty("display_name")]
        public string DisplayName { get; set; }
    }
}
