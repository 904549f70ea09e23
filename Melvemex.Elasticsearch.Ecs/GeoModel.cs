/*
 * Geolocation details: place names and an ISO country code as strings, plus a nested point that
 * holds the coordinates under key location.
 */
namespace Melvemex.Elasticsearch.Ecs
{
    public class GeoModel
    {
        [Newtonsoft.Json.JsonProperty("continent_name")]
        public string ContinentName { get; set; }
        [Newtonsoft.Json.JsonProperty("country_iso_code")]
        public string CountryIsoCode { get; set; }
        [Newtonsoft.Json.JsonProperty("country_name")]
        public string CountryName { get; set; }
        [Newtonsoft.Json.JsonProperty("location")]
        public GeoPointModel Location { get; set; }
        [Newtonsoft.Json.JsonProperty("region_name")]
        public string RegionName { get; set; }
        [Newtonsoft.Json.JsonProperty("city_name")]
        public string CityName { get; set; }
    }

    /// <summary>
    /// Coordinates are nullable, so a missing latitude or longitude stays null instead of
    /// defaulting to zero.
    /// </summary>
    public class GeoPointModel
    {
        [Newtonsoft.Json.JsonProperty("lat")]
        public double? Lat { get; set; }
        [Newtonsoft.Json.JsonProperty("lon")]
        public double? Lon { get; set; }
    }
}
