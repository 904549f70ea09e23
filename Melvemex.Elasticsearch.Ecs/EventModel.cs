/*
 * Event identity and action, serialized as the JSON keys id and action.
 */
using System;

namespace Melvemex.Elasticsearch.Ecs
{
    public class EventModel
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("action")]
        public string Action { get; set; }
    }
}
