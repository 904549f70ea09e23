/*
 * Application event carrying one element with its article and location.
 */
using Melvemex.DataAnalytics.Models.Common;

using Newtonsoft.Json;

namespace Melvemex.DataAnalytics.Models
{
    public class PlaceEventModel : AppEventModel
    {
        [JsonProperty("element")]
        public ElementModel Element { get; set; }
    }
}
