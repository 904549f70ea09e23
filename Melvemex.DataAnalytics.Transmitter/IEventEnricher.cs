/*
 * Contract for adding data to an Elasticsearch ECS BaseModel.
 */
using Melvemex.Elasticsearch.Ecs;

namespace Melvemex.DataAnalytics.Transmitter
{
    interface IEventEnricher
    {
        void Enrich(BaseModel baseModel);
    }
}
