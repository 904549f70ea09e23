using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Melvemex.Apps.Installer.InstallerDataAnalytics;
using Melvemex.DataAnalytics.Transmitter;
using Melvemex.DataAnalytics.Transmitter.Models;
using Xunit;

namespace Melvemex.Tests.Analytics
{
    public class TransmitterTests
    {
        private const string Url = "http://collector.test/api/DataIngestionTrigger";

        private static readonly ClientModel Client = new ClientModel { Id = "client-7", Version = new VersionModel(new Version(1, 2, 3, 4)) };

        [Fact]
        public void ClientSidePostsProjectInformationAsOneEventArray()
        {
            var handler = new RecordingHandler();
            // The client-side constructor takes the handler, so the post is recorded and never
            // leaves the process.
            var transmitter = new DataAnalyticsTransmitter(Url, Client, new PlatformModel(PlatformNameModel.Revit) { Version = "2022" }, httpMessageHandler: handler);

            transmitter.Send(new ProjectInformationModel { ProjectId = "p-1", Parameters = new List<ParameterModel> { new ParameterModel { Name = "Level", Value = "3" } } });

            var request = handler.Received;
            Assert.Equal("POST", request.Method);
            Assert.Equal(Url, request.Url);
            // The client side sends no bearer token.
            Assert.Null(request.Authorization);
            var eventHubEvent = request.SingleEvent();
            Assert.Equal("data_analytics_project-information", eventHubEvent.Metadata.IndexName);
            // The IP address belongs to server-side metadata, so the client side leaves it null.
            Assert.Null(eventHubEvent.Metadata.IpAddress);
            var body = eventHubEvent.Body;
            Assert.Equal("client-7", (string)body.SelectToken("client.id"));
            Assert.Equal(4, (int)body.SelectToken("client.version.revision"));
            Assert.Equal("Revit", (string)body.SelectToken("platform.name"));
            Assert.Equal("p-1", (string)body["project_id"]);
            Assert.Equal("Level", (string)body.SelectToken("parameters[0].name"));
            // event.id must be 32 lowercase hex characters.
            Assert.Matches("^[0-9a-f]{32}$", (string)body.SelectToken("event.id"));
        }

        [Theory]
        [InlineData("app", "data_analytics_app-downloads")]
        [InlineData("mepcontent", "data_analytics_mepcontent-downloads")]
        public void ServerSideDownloadCarriesTokenIpAndIndex(string kind, string index)
        {
            // The server-side constructor takes no handler, so a real loopback listener has to
            // receive the post.
            using (var collector = new LoopbackCollector())
            {
                // The token callback becomes the "Bearer tok-1" header, and the IP callback
                // becomes the metadata IP address.
                var transmitter = new DataAnalyticsTransmitter(collector.Url, () => "192.0.2.7", () => "tok-1");
                switch (kind)
                {
                    case "app": transmitter.Send(new AppDownloadModel { FileName = "Setup.exe", Client = Client }); break;
                    default: transmitter.Send(new MepContentDownloadModel { FileName = "Setup.exe" }); break;
                }

                var request = collector.Receive();
                Assert.Equal("POST", request.Method);
                Assert.Equal("Bearer tok-1", request.Authorization);
                var eventHubEvent = request.SingleEvent();
                Assert.Equal(index, eventHubEvent.Metadata.IndexName);
                Assert.Equal("192.0.2.7", eventHubEvent.Metadata.IpAddress);
            }
        }

        [Fact]
        public void PliDownloadPutsStsUserIdAndInternalIntoMetadataOnly()
        {
            using (var collector = new LoopbackCollector())
            {
                new DataAnalyticsTransmitter(collector.Url, () => "192.0.2.7", () => "tok-1").Send(new MepContentPliDownloadModel
                {
                    StsUserId = "sts-42",
                    IsInternalUser = true,
                    LanguageCode = "fr",
                    WidgetId = "w-1",
                    Article = new MepContentArticleModel { ArticleNumber = "A-1", Category = "Valves" }
                });

                var eventHubEvent = collector.Receive().SingleEvent();
                Assert.Equal("data_analytics_mepcontent-downloads", eventHubEvent.Metadata.IndexName);
                Assert.Equal("sts-42", eventHubEvent.Metadata.StsUserId);
                Assert.True(eventHubEvent.Metadata.Internal);
                var body = eventHubEvent.Body;
                // StsUserId may appear only in metadata, so the whole serialized body text is
                // searched for it.
                Assert.DoesNotContain("sts-42", body.ToString());
                Assert.Equal("fr", (string)body["language"]);
                Assert.Equal("w-1", (string)body["widget_id"]);
                Assert.Equal("Valves", (string)body.SelectToken("article.category"));
            }
        }

        /// <summary>
        /// The extension is what follows the last dot, so "setup.tar.gz" gives "setup.tar" and
        /// "gz". A name without a dot gives an empty extension, and a null file name gives null for
        /// both.
        /// </summary>
        [Theory]
        [InlineData("setup.tar.gz", "setup.tar", "gz")]
        [InlineData("readme", "readme", "")]
        [InlineData(null, null, null)]
        public void DownloadFileNameIsSplitIntoNameAndExtension(string fileName, string name, string extension)
        {
            using (var collector = new LoopbackCollector())
            {
                new DataAnalyticsTransmitter(collector.Url, () => "192.0.2.7", () => "tok-1").Send(new AppDownloadModel { FileName = fileName });

                var body = collector.Receive().SingleEvent().Body;
                Assert.Equal(name, (string)body.SelectToken("file.name"));
                Assert.Equal(extension, (string)body.SelectToken("file.extension"));
            }
        }

        [Theory]
        [InlineData("download to client side", "Server side model")]
        [InlineData("project information to server side", "Client side model")]
        public void ModelOfTheOtherSideIsRefused(string send, string message)
        {
            var handler = new RecordingHandler();
            var clientSide = new DataAnalyticsTransmitter(Url, Client, httpMessageHandler: handler);
            var serverSide = new DataAnalyticsTransmitter(Url, () => "192.0.2.7", () => "tok-1");

            // Each side refuses the other side's model with an ArgumentException whose message
            // starts with the kind of model.
            var ex = Assert.Throws<ArgumentException>(() =>
            {
                switch (send)
                {
                    case "download to client side": clientSide.Send(new AppDownloadModel { FileName = "Setup.exe" }); break;
                    default: serverSide.Send(new ProjectInformationModel()); break;
                }
            });
            Assert.StartsWith(message, ex.Message);
        }

        [Fact]
        public void InstallerTransmitterIsClientSide()
        {
            // The installer's transmitter is client side, so a server-side download model is
            // refused.
            var installer = new InstallerDATransmitter("installer-client", "3.1.0.7");

            var ex = Assert.Throws<ArgumentException>(() => installer.InstallerDATransmitterClient.Send(new AppDownloadModel { FileName = "Setup.exe" }));
            Assert.StartsWith("Server side model", ex.Message);
        }

        /// <summary>
        /// A member with an explicit snake_case JSON name is merged into the body next to the
        /// download fields.
        /// </summary>
        public sealed class SnakeDownload : DownloadModel
        {
            [JsonProperty("order_ref")]
            public string OrderRef { get; set; } = "o-9";
        }

        /// <summary>
        /// Without JsonProperty, OrderRef keeps its C# name, which is not snake case, so the model
        /// is refused.
        /// </summary>
        public sealed class CamelDownload : DownloadModel
        {
            public string OrderRef { get; set; } = "o-9";
        }

        /// <summary>
        /// The name that is not snake case sits one level down. The error path joins the type, the
        /// parent's JSON name and the member: NestedDownload.order.OrderRef.
        /// </summary>
        public sealed class NestedDownload : DownloadModel
        {
            [JsonProperty("order")]
            public CamelDownload Order { get; set; } = new CamelDownload();
        }

        [Fact]
        public void SnakeCaseExternalPropertyIsMergedIntoBody()
        {
            // Models declared in this test go straight through the internal factory with the
            // server-side setup.
            var eventHubEvent = TransmitterInternals.CreateServerSideEvent(new SnakeDownload { FileName = "a.zip" }, "idx");

            Assert.Equal("o-9", (string)eventHubEvent.Body["order_ref"]);
            Assert.Equal("zip", (string)eventHubEvent.Body.SelectToken("file.extension"));
        }

        [Theory]
        [InlineData(typeof(CamelDownload), "CamelDownload.OrderRef")]
        [InlineData(typeof(NestedDownload), "NestedDownload.order.OrderRef")]
        public void ExternalPropertyNotInSnakeCaseIsRefused(Type modelType, string path)
        {
            var model = (DownloadModel)Activator.CreateInstance(modelType);

            var ex = Assert.ThrowsAny<ArgumentException>(() => TransmitterInternals.CreateServerSideEvent(model, "idx"));
            // ParamName carries the model's type name.
            Assert.Equal(modelType.Name, ex.ParamName);
            Assert.Contains(path, ex.Message);
        }
    }
}
