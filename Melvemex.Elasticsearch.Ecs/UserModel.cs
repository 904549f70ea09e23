/*
 * Identifies a user by id only; used at the root and under host.
 */
namespace Melvemex.Elasticsearch.Ecs
{
    public class UserModel
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }
    }
}
