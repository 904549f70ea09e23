/*
 * Download event record: BaseModel plus one client object, written under the JSON key "client".
 */
using Melvemex.Elasticsearch.Ecs;

using Newtonsoft.Json;

using Melvemex.DataAnalytics.Models.Common;

namespace Melvemex.DataAnalytics.Models
{
    public sealed class AppDownloadModel : BaseModel
    {
        [JsonProperty("client")]
        public ClientModel Client { get; set; }
    }
}
