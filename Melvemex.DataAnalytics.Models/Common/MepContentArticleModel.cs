/*
 * Article fields plus category and group, used as the article of a content download record.
 */
using Newtonsoft.Json;

namespace Melvemex.DataAnalytics.Models.Common
{
    public class MepContentArticleModel : ArticleModel
    {
        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("group")]
        public string Group { get; set; }
    }
}
