/*
 * Envelope of one hub message: the body as an untyped JSON object and its metadata read from the
 * "UserProperties" key.
 */
using System.Reflection;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Melvemex.DataAnalytics.Models
{
    [Obfuscation(Exclude = true)]
    public class EventHubEvent
    {
        /// <summary>
        /// Kept as a JObject so any event shape fits.
        /// </summary>
        [JsonProperty("Body")]
        public JObject Body { get; set; }

        [JsonProperty("UserProperties")]
        public MetadataModel Metadata { get; set; }
    }
}
