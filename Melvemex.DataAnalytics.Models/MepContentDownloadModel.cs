/*
 * Content download record: BaseModel plus the downloaded article, system, language, localization,
 * the client name and a widget id.
 */
using Melvemex.Elasticsearch.Ecs;

using Newtonsoft.Json;

using Melvemex.DataAnalytics.Models.Common;

namespace Melvemex.DataAnalytics.Models
{
    public sealed class MepContentDownloadModel : BaseModel
    {
        [JsonProperty("article")]
        public MepContentArticleModel Article { get; set; }

        [JsonProperty("system")]
        public string System { get; set; }

        [JsonProperty("language")]
        public string Language { get; set; }

        [JsonProperty("localization")]
        public string Localization { get; set; }

        /// <summary>
        /// Unlike the app event models, the client here is a plain string, not a ClientModel.
        /// </summary>
        [JsonProperty("mepcontent_client")]
        public string MepContentClient { get; set; }

        [JsonProperty("widget_id")]
        public string WidgetId { get; set; }
    }
}
