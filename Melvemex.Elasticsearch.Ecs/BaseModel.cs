/*
 * Root document shape. Newtonsoft maps each property to the JSON key named in its attribute, such
 * as @timestamp, and nests the ecs, event, file, source, user and host objects beneath it.
 */
using System;
using System.Collections.Generic;

namespace Melvemex.Elasticsearch.Ecs
{
    public class BaseModel
    {
        [Newtonsoft.Json.JsonProperty("@timestamp")]
        public DateTime? Timestamp { get; set; }

        [Newtonsoft.Json.JsonProperty("tags")]
        public IList<string> Tags { get; set; }

        /// <summary>
        /// Created on construction so every new instance carries the default ECS version. The other
        /// nested objects stay null until assigned.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ecs")]
        public EcsModel Ecs { get; set; } = new EcsModel();

        [Newtonsoft.Json.JsonProperty("event")]
        public EventModel Event { get; set; }

        [Newtonsoft.Json.JsonProperty("file")]
        public FileModel File { get; set; }

        [Newtonsoft.Json.JsonProperty("source")]
        public SourceModel Source { get; set; }

        [Newtonsoft.Json.JsonProperty("user")]
        public UserModel User { get; set; }

        [Newtonsoft.Json.JsonProperty("host")]
        public HostModel Host { get; set; }
    }
}
