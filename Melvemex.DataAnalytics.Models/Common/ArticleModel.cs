/*
 * Describes an article as plain strings under snake_case JSON keys; it is nested in element
 * records and extended for content downloads.
 */
using Newtonsoft.Json;

namespace Melvemex.DataAnalytics.Models.Common
{
    /// <summary>
    /// Not sealed: MepContentArticleModel derives from it and adds category and group.
    /// </summary>
    public class ArticleModel
    {
        [JsonProperty("article_number")]
        public string ArticleNumber { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("gln")]
        public string Gln { get; set; }

        [JsonProperty("gtin")]
        public string Gtin { get; set; }

        [JsonProperty("manufacturer")]
        public string Manufacturer { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("series")]
        public string Series { get; set; }

        [JsonProperty("product_line")]
        public string ProductLine { get; set; }
    }
}
