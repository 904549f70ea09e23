/*
 * Builds the event the transmitter posts from a caller's model. It checks the model kind against
 * the IP callback, then maps the model to the shared event model and enriches it. Next it merges
 * in properties declared outside the transmitter's model namespace, and last it attaches metadata
 * with index, version, IP address and checksum.
 */
using System;
using AutoMapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Melvemex.DataAnalytics.Models;
using Melvemex.DataAnalytics.Models.Utils;

namespace Melvemex.DataAnalytics.Transmitter
{
    internal class EventHubFactory
    {
        private readonly IEventEnricher _eventEnricher;
        private readonly Func<string> _getIpAddress;

        internal static string TransmitterVersion = "1.0.6";

        private static readonly IMapper ModelMapper = new ModelMapper();
        private static readonly ModelValidator ModelValidator = new ModelValidator();
        private static readonly JsonSerializer ExternalPropertiesSerializer = new JsonSerializer
        {
            ContractResolver = new ExternalPropertiesContractResolver()
        };
        private static readonly JsonSerializerSettings JsonSerializerSettings = new JsonSerializerSettings
        {
            // ignore null values, they are overridden on server side
            DefaultValueHandling = DefaultValueHandling.Ignore
        };
        private static readonly JsonSerializer JsonSerializer = JsonSerializer.Create(JsonSerializerSettings);

        internal EventHubFactory(Func<string> getIpAddress, IEventEnricher eventEnricher)
        {
            _getIpAddress = getIpAddress;
            _eventEnricher = eventEnricher;
        }

        internal EventHubEvent Create(Transmitter.Models.EntityModel model, string index)
        {
            // The IP callback decides the mode: without it download models are rejected, and with
            // it every non-download model is rejected, so _getIpAddress is non-null wherever it is
            // invoked below.
            if (_getIpAddress == null)
            {
                if (model is Transmitter.Models.DownloadModel)
                {
                    throw new ArgumentException($@"Server side model ""{model.GetType().Name}"" sent without {typeof(Func<string>).Name} {nameof(_getIpAddress)}", nameof(model));
                }
            }
            else
            {
                if (!(model is Transmitter.Models.DownloadModel))
                {
                    throw new ArgumentException($@"Client side model ""{model.GetType().Name}"" sent with {typeof(Func<string>).Name} {nameof(_getIpAddress)}", nameof(model));
                }
            }

            // General properties
            var baseModel = ModelMapper.Map<Melvemex.Elasticsearch.Ecs.BaseModel>(model);
            _eventEnricher.Enrich(baseModel);

            // A second serialization of the same model keeps only properties declared outside
            // Transmitter.Models, and their names are checked before they join the body.
            var externalPropertiesJObject = JObject.FromObject(model, ExternalPropertiesSerializer); // external properties
            ModelValidator.ValidatePropertyNames(model.GetType().Name, externalPropertiesJObject);

            var eventHubEventBody = JObject.FromObject(baseModel, JsonSerializer);
            // On a name clash between simple values the external one wins, while nested objects
            // are merged.
            eventHubEventBody.Merge(externalPropertiesJObject);

            // Transmitter properties

            var metadata = new MetadataModel
            {
                IndexName = index,
                TransmitterVersion = TransmitterVersion
            };

            if (model is Transmitter.Models.DownloadModel)
            {
                // Non-null here, since the check above admits download models only when the
                // callback is set.
                metadata.IpAddress = _getIpAddress();
            }

            if (model is Transmitter.Models.MepContentPliDownloadModel mepContentPliDownloadModel)
            {
                // These two values go only into metadata; the mapper leaves them out of the body.
                metadata.StsUserId = mepContentPliDownloadModel.StsUserId;
                metadata.Internal = mepContentPliDownloadModel.IsInternalUser;
            }

            var eventHubEvent = new EventHubEvent { Body = eventHubEventBody, Metadata = metadata };
            // Computed last, after the body and all other metadata are set, because it is
            // calculated from the assembled event; Checksum itself is still null at this point.
            metadata.Checksum = ChecksumCalculator.Calculate(eventHubEvent);

            return eventHubEvent;
        }
    }
}
