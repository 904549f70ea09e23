/*
 * Pairs an article with its x, y and z location; used by place and node solver events.
 */
using Newtonsoft.Json;

namespace Melvemex.DataAnalytics.Models.Common
{
    public class ElementModel
    {
        [JsonProperty("article")]
        public ArticleModel Article { get; set; }

        [JsonProperty("location")]
        public LocationModel Location { get; set; }
    }
}
