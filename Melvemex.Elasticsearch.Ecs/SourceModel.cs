/*
 * Source details: an IP address kept as a string, plus its geolocation under geo.
 */
namespace Melvemex.Elasticsearch.Ecs
{
    public class SourceModel
    {
        [Newtonsoft.Json.JsonProperty("ip")]
        public string Ip { get; set; }

        [Newtonsoft.Json.JsonProperty("geo")]
        public GeoModel Geo { get; set; }
    }
}
