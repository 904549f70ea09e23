/*
 * Identifies a client by a string id and a structured version, under "id" and "version".
 */
using Newtonsoft.Json;

namespace Melvemex.DataAnalytics.Models.Common
{
    public sealed class ClientModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("version")]
        public VersionModel Version { get; set; }
    }
}
