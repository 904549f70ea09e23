/*
 * Describes a file only by its extension, under key extension.
 */
namespace Melvemex.Elasticsearch.Ecs
{
    public class FileModel
    {
        [Newtonsoft.Json.JsonProperty("extension")]
        public string Extension { get; set; }
    }
}
