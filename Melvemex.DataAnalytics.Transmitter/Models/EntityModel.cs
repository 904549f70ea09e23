/*
 * Base for the sent models; each instance starts with its own non-null internal EventModel.
 */
using System.Reflection;
using Melvemex.Elasticsearch.Ecs;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    [Obfuscation(Exclude = true)]
    public abstract class EntityModel
    {
        internal EventModel Event { get; set; } = new EventModel();
    }
}
