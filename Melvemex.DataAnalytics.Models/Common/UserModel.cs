/*
 * Adds a sid string to the Ecs user model, reusing its class name.
 */
using Newtonsoft.Json;

namespace Melvemex.DataAnalytics.Models.Common
{
    public class UserModel : Elasticsearch.Ecs.UserModel
    {
        [JsonProperty("sid")]
        public string Sid { get; set; }
    }
}
