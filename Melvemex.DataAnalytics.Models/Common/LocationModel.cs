/*
 * Integer x, y and z coordinates of an element; each is nullable, so an absent axis stays null
 * rather than zero.
 */
using Newtonsoft.Json;

namespace Melvemex.DataAnalytics.Models.Common
{
    public class LocationModel
    {
        [JsonProperty("x")]
        public int? X { get; set; }

        [JsonProperty("y")]
        public int? Y { get; set; }

        [JsonProperty("z")]
        public int? Z { get; set; }
    }
}
