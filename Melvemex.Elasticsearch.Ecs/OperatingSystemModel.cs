/*
 * Has no properties, so an instance serializes as an empty JSON object.
 */
namespace Melvemex.Elasticsearch.Ecs
{
    public class OperatingSystemModel
    {
    }
}
