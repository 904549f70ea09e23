/*
 * Base shape for application events: BaseModel plus client, platform, project id, language and
 * localization fields under snake_case JSON keys.
 */
using Melvemex.Elasticsearch.Ecs;

using Newtonsoft.Json;

using Melvemex.DataAnalytics.Models.Common;

namespace Melvemex.DataAnalytics.Models
{
    /// <summary>
    /// Left unsealed so the installer, node solver and place event models can extend it.
    /// </summary>
    public class AppEventModel : BaseModel
    {
        [JsonProperty("client")]
        public ClientModel Client { get; set; }

        [JsonProperty("platform")]
        public PlatformModel Platform { get; set; }

        [JsonProperty("project_id")]
        public string ProjectId { get; set; }

        [JsonProperty("language")]
        public string Language { get; set; }

        [JsonProperty("localization")]
        public string Localization { get; set; }
    }
}
