/*
 * Carries the ECS version string, and each new instance defaults to the supported version.
 */
using System;

namespace Melvemex.Elasticsearch.Ecs
{
    public class EcsModel
    {
        public static string SupportedVersion { get { return "1.0.0"; } }
        [Newtonsoft.Json.JsonProperty("version")]
        public string Version { get; set; } = SupportedVersion;
    }
}
