/*
 * Adds a machine GUID to the Ecs operating system model, named with its namespace since this class
 * shares its name.
 */
using Newtonsoft.Json;
using Melvemex.Elasticsearch.Ecs;

namespace Melvemex.DataAnalytics.Models.Common
{
    public class OperatingSystemModel : Elasticsearch.Ecs.OperatingSystemModel
    {
        [JsonProperty("machine_guid")]
        public string MachineGuid { get; set; }
    }
}
