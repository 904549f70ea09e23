/*
 * Adds name and category to the Ecs file model, which is named with its namespace because this
 * class shares its name.
 */
using Newtonsoft.Json;

namespace Melvemex.DataAnalytics.Models.Common
{
    public class FileModel : Elasticsearch.Ecs.FileModel
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("category")]
        public string Category { get; set; }
    }
}
