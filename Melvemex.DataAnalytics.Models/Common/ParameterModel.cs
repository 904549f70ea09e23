/*
 * One named parameter of a project, as listed in project information records.
 */
using Newtonsoft.Json;

namespace Melvemex.DataAnalytics.Models.Common
{
    public class ParameterModel
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Value is a string whatever Type says, so readers must convert it themselves.
        /// </summary>
        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("element_id")]
        public string ElementId { get; set; }
    }
}
