/*
 * Sends analytics events to one HTTP endpoint in the background. Each public Send overload pairs a
 * model with a fixed index name. The EventHubFactory turns the model into an enriched, checksummed
 * event, and a pool task posts it as a one-element JSON array, retrying once after five seconds.
 * Failures never reach the caller: exceptions are logged, and a failed retry is logged at Info
 * level. Client-side instances have no IP or token callback and server-side ones have both, and
 * the factory rejects models that do not fit that choice.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using AutoMapper;
using Newtonsoft.Json;
using Melvemex.DataAnalytics.Models;
using Melvemex.DataAnalytics.Transmitter.Logging;
using Melvemex.DataAnalytics.Transmitter.Models;

namespace Melvemex.DataAnalytics.Transmitter
{
    public class DataAnalyticsTransmitter : IDataAnalyticsTransmitter
    {
        private readonly string _url;
        private readonly HttpClient _httpClient;
        private readonly Func<string> _getAccessToken;
        private readonly EventHubFactory _eventHubFactory;

        private static readonly IMapper ModelMapper = new ModelMapper();
        private static readonly JsonSerializerSettings JsonSerializerSettings = new JsonSerializerSettings
        {
            // ignore null values, they are overridden on server side
            DefaultValueHandling = DefaultValueHandling.Ignore
        };

        /// <summary>
        /// Resolved again on every access, with the logger named after the assembly's file name
        /// without extension; callers use ?. so a null logger is skipped.
        /// </summary>
        private ILog Log => LogProvider.GetLogger(Path.GetFileNameWithoutExtension(Assembly.GetAssembly(GetType()).Location));

        internal DataAnalyticsTransmitter(string url, ClientModel client, PlatformModel platform, Func<string> getIpAddress, Func<string> getAccessToken, Func<string> getLanguageCode, Func<string> getLocalization, HttpMessageHandler httpMessageHandler)
        {
            _url = url;
            // With a supplied handler, the client is told not to dispose it, so the handler stays
            // owned by the caller.
            _httpClient = httpMessageHandler != null ? new HttpClient(httpMessageHandler, false) : new HttpClient();
            _getAccessToken = getAccessToken;

            // Client and platform are mapped once here into new shared-model objects, and every
            // event from this instance reuses them.
            var eventEnricher = new EventEnricher(ModelMapper.Map<Melvemex.DataAnalytics.Models.Common.ClientModel>(client), ModelMapper.Map<Melvemex.DataAnalytics.Models.Common.PlatformModel>(platform), getLanguageCode, getLocalization);
            _eventHubFactory = new EventHubFactory(getIpAddress, eventEnricher);
        }

        /// <summary>
        /// Client-side constructor: with no IP callback the factory accepts only non-download
        /// models, and with no token callback requests carry no Authorization header.
        /// </summary>
        public DataAnalyticsTransmitter(string url, ClientModel client, PlatformModel platform = null, Func<string> getLanguageCode = null, Func<string> getLocalization = null, HttpMessageHandler httpMessageHandler = null) 
            : this(url, client, platform, null, null, getLanguageCode, getLocalization, httpMessageHandler)
        {
        }

        /// <summary>
        /// Server-side constructor: there is no client, platform, language or localization, and
        /// with a non-null getIpAddress the factory accepts only download models.
        /// </summary>
        public DataAnalyticsTransmitter(string url, Func<string> getIpAddress, Func<string> getAccessToken) : this(url, null, null, getIpAddress, getAccessToken, null, null, null)
        {
        }

        public void Send(Models.AppDownloadModel model)
        {
            Send(model, "data_analytics_app-downloads");
        }

        public void Send(Models.MepContentDownloadModel model)
        {
            Send(model, "data_analytics_mepcontent-downloads");
        }

        /// <summary>
        /// Shares the index of MepContentDownloadModel; the user id and internal flag travel in the
        /// metadata rather than the body.
        /// </summary>
        public void Send(MepContentPliDownloadModel model)
        {
            Send(model, "data_analytics_mepcontent-downloads");
        }

        public void Send(Models.AppEventModel model)
        {
            Send(model, "data_analytics_app-events");
        }

        public void Send(Models.ProjectInformationModel model)
        {
            Send(model, "data_analytics_project-information");
        }

        private void Send(EntityModel model, string index)
        {
            // Exceptions from Create, such as the ArgumentException for a model that does not fit
            // the constructor used, reach the caller synchronously, before any background work
            // starts.
            var eventHubEvent = _eventHubFactory.Create(model, index);
            Send(eventHubEvent);
        }

        // virtual for unit tests
        internal virtual void Send(EventHubEvent eventHubEvent)
        {
            // The task is neither awaited nor returned, so Send returns at once, and any exception
            // from either attempt ends in the catch below.
            Task.Run(async () =>
            {
                try
                {
                    await PostWithRetryAsync(eventHubEvent);
                }
                catch (Exception ex)
                {
                    Log?.ErrorException(ex.Message + Environment.NewLine, ex);
                }
            });
        }

        protected async Task PostWithRetryAsync(EventHubEvent eventHubEvent)
        {
            // Only a success status returns here; a failed response is disposed and falls through
            // to the retry. An exception thrown by PostAsync skips the retry entirely.
            using (var response = await PostAsync(eventHubEvent))
            {
                if (response.IsSuccessStatusCode)
                {
                    Log?.Info($"Sucessfully sent event (code {response.StatusCode}){Environment.NewLine}");
                    return;
                }
            }

            // Retry with delay
            await Task.Delay(5000);

            // The second attempt is the last one. A failure message includes the URL, status,
            // reason phrase and response body.
            string message;
            using (var retryResponse = await PostAsync(eventHubEvent))
            {
                if (retryResponse.IsSuccessStatusCode)
                {
                    message = "Retry succeeded: " + retryResponse.RequestMessage.RequestUri.AbsoluteUri;
                }
                else
                {
                    message = "Sending failed: " +
                              "AbsoluteUri: " + retryResponse.RequestMessage.RequestUri.AbsoluteUri + Environment.NewLine +
                              nameof(retryResponse.StatusCode) + ": " + retryResponse.StatusCode + Environment.NewLine +
                              "ReasonPhrase: " + retryResponse.ReasonPhrase + Environment.NewLine +
                              "content: " + await retryResponse.Content.ReadAsStringAsync() + Environment.NewLine;
                }
            }

            Log?.Info($"{message}{Environment.NewLine}");
        }

        private async Task<HttpResponseMessage> PostAsync(EventHubEvent eventHubEvent)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, _url))
            {
                // The callback runs per request, so the retry gets a fresh token too; a null
                // callback or null token sends no Authorization header.
                var accessToken = _getAccessToken?.Invoke();
                if (accessToken != null)
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                }

                // The body is always an array holding this single event, and default values such
                // as null, zero and false are omitted.
                var eventHubEventJson = JsonConvert.SerializeObject(new[] { eventHubEvent }, JsonSerializerSettings);
                request.Content = new StringContent(eventHubEventJson, Encoding.UTF8, "application/json");

                return await _httpClient.SendAsync(request);
            }
        }
    }
}
