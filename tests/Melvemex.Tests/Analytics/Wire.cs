/*
 * Test helpers that capture what the analytics transmitter sends over HTTP and check its wire
 * format. A request reaches either RecordingHandler, which sits inside HttpClient, or
 * LoopbackCollector, which is a real HttpListener on a free loopback port. Either way the request
 * is copied into a RecordedRequest, whose SingleEvent parses the body and validates it.
 * TransmitterInternals uses reflection to build the transmitter's non-public mapper and event
 * factory, so tests can call them directly. Both receivers wait at most ten seconds and then throw
 * TimeoutException.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Newtonsoft.Json.Linq;
using Melvemex.DataAnalytics.Models;
using Melvemex.DataAnalytics.Models.Utils;
using Melvemex.DataAnalytics.Transmitter;
using Melvemex.DataAnalytics.Transmitter.Models;
using Xunit;

namespace Melvemex.Tests.Analytics
{
    /// <summary>
    /// Holds the method, URL, Authorization header and body of one request as plain strings, so
    /// both receivers produce the same record.
    /// </summary>
    internal sealed class RecordedRequest
    {
        public string Method, Url, Authorization, Content;

        /// <summary>Asserts the wire shape (a one-element array of Body and UserProperties with a valid checksum) and returns the event.</summary>
        public EventHubEvent SingleEvent()
        {
            var array = JArray.Parse(Content);
            var item = (JObject)Assert.Single(array);
            // Compares the names in order, so an extra property or a swapped order fails the test,
            // not just a missing property.
            Assert.Equal(new[] { "Body", "UserProperties" }, item.Properties().Select(p => p.Name));
            var eventHubEvent = item.ToObject<EventHubEvent>();
            // Validate runs on the deserialized event, so any field that changed after the
            // checksum was computed makes this assertion fail.
            Assert.True(ChecksumCalculator.Validate(eventHubEvent));
            return eventHubEvent;
        }
    }

    /// <summary>Handed to the client-side constructor; records the one request and answers 200.</summary>
    internal sealed class RecordingHandler : HttpMessageHandler
    {
        /// <summary>
        /// Completes once, with the first request; any later request is ignored.
        /// </summary>
        private readonly TaskCompletionSource<RecordedRequest> _received = new TaskCompletionSource<RecordedRequest>();

        /// <summary>
        /// Blocks the test thread for up to 10000 ms until a request arrives, then returns the same
        /// record on every read.
        /// </summary>
        public RecordedRequest Received => _received.Task.Wait(10000) ? _received.Task.Result : throw new TimeoutException("nothing posted");

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // TrySetResult, not SetResult, so a second send does not throw; the body is read
            // before the 200 is returned.
            _received.TrySetResult(new RecordedRequest
            {
                Method = request.Method.Method,
                Url = request.RequestUri.AbsoluteUri,
                Authorization = request.Headers.Authorization?.ToString(),
                Content = await request.Content.ReadAsStringAsync()
            });
            // Sets RequestMessage so the response refers back to the request it answers.
            return new HttpResponseMessage(HttpStatusCode.OK) { RequestMessage = request };
        }
    }

    /// <summary>A loopback listener for the server-side constructor, which takes no handler.</summary>
    internal sealed class LoopbackCollector : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public string Url { get; }

        public LoopbackCollector()
        {
            // Port 0 makes the OS choose a free loopback port; the probe is stopped right away so
            // HttpListener can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener prefixes must end in a slash; the sender posts to this exact URL.
            Url = $"http://127.0.0.1:{port}/ingest/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
        }

        public RecordedRequest Receive()
        {
            var getContext = _listener.GetContextAsync();
            // Waits 10000 ms for one incoming request; only one request is taken per Receive call.
            if (!getContext.Wait(10000))
            {
                throw new TimeoutException("nothing posted");
            }
            var context = getContext.Result;
            using (var reader = new StreamReader(context.Request.InputStream))
            {
                var request = new RecordedRequest
                {
                    Method = context.Request.HttpMethod,
                    Url = context.Request.Url.AbsoluteUri,
                    Authorization = context.Request.Headers["Authorization"],
                    Content = reader.ReadToEnd()
                };
                // Closing the response sends the 200 back, so the sender's post completes before
                // the test goes on.
                context.Response.StatusCode = 200;
                context.Response.Close();
                return request;
            }
        }

        /// <summary>
        /// Closes the listener and frees the port; a pending Receive wait then ends.
        /// </summary>
        public void Dispose() => _listener.Close();
    }

    /// <summary>Reaches the transmitter's internal mapper and event factory, for the parts the public API cannot reach under Mono.</summary>
    internal static class TransmitterInternals
    {
        private static readonly Assembly Assembly = typeof(DataAnalyticsTransmitter).Assembly;

        /// <summary>
        /// The true argument lets Activator call a non-public parameterless constructor of the
        /// internal mapper type.
        /// </summary>
        public static IMapper NewModelMapper() => (IMapper)Activator.CreateInstance(Assembly.GetType("Melvemex.DataAnalytics.Transmitter.ModelMapper"), true);

        /// <summary>EventHubFactory.Create as the server-side constructor sets it up: IP callback, enricher without client or platform.</summary>
        public static EventHubEvent CreateServerSideEvent(EntityModel model, string index)
        {
            var enricher = Activator.CreateInstance(Assembly.GetType("Melvemex.DataAnalytics.Transmitter.EventEnricher"), new object[] { null, null, null, null });
            var factoryType = Assembly.GetType("Melvemex.DataAnalytics.Transmitter.EventHubFactory");
            // The factory's non-public constructor gets a callback that always returns the same
            // fixed IP, so the expected address is known in assertions.
            var factory = Activator.CreateInstance(factoryType, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { (Func<string>)(() => "192.0.2.7"), enricher }, null);
            try
            {
                return (EventHubEvent)factoryType.GetMethod("Create", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(factory, new object[] { model, index });
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the inner exception with its original stack, so tests see the factory's
                // real exception rather than the reflection wrapper; the throw that follows only
                // satisfies the compiler.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
