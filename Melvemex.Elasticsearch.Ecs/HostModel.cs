/*
 * Host details: an operating system object and a nested user, under keys os and user.
 */
using System;

namespace Melvemex.Elasticsearch.Ecs
{
    public class HostModel
    {
        [Newtonsoft.Json.JsonProperty("os")]
        public OperatingSystemModel OperatingSystem { get; set; }

        [Newtonsoft.Json.JsonProperty("user")]
        public UserModel User { get; set; }
    }
}
