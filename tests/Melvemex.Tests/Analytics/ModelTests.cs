using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Melvemex.Elasticsearch.Ecs;
using Melvemex.DataAnalytics.Transmitter.Models;
using Xunit;

namespace Melvemex.Tests.Analytics
{
    public class ModelTests
    {
        [Theory]
        [InlineData("platform")]
        [InlineData("event type")]
        [InlineData("installation type")]
        [InlineData("installation status")]
        public void UndefinedEnumValueIsRefused(string value)
        {
            // Each case builds one model from a value outside its enum, and its constructor must
            // throw InvalidEnumArgumentException.
            Assert.Throws<InvalidEnumArgumentException>(() =>
            {
                switch (value)
                {
                    case "platform": return new PlatformModel((PlatformNameModel)99);
                    case "event type": return new AppEventModel((AppEventType)99);
                    case "installation type": return new AppInstallerEventModel((AppInstallationType)99, AppInstallationStatus.Started);
                    // The cast to object gives the differing model types a common return type, so
                    // the lambda binds to the Func<object> overload of Assert.Throws.
                    default: return (object)new AppInstallerEventModel(AppInstallationType.Install, (AppInstallationStatus)99);
                }
            });
        }

        /// <summary>
        /// App events are mapped as EventHubFactory maps them; their enrichment needs Windows (WindowsIdentity), so the
        /// mapped body is checked here without the host part.
        /// </summary>
        [Theory]
        [InlineData("start", "event.action", "AppStart")]
        [InlineData("placer", "event.action", "Placer", "element.article.article_number", "A-1", "element.location.y", "2")]
        [InlineData("nodesolver", "event.action", "Nodesolver", "element[1].location.z", "6", "solution_id", "s-1")]
        [InlineData("installer", "event.action", "Installer", "installer.installation_type", "Update", "installer.installation_status", "Finished", "installer.bundle_name", "Bundle")]
        public void AppEventIsMappedToItsBody(string kind, params string[] pathsAndValues)
        {
            AppEventModel model;
            switch (kind)
            {
                case "start": model = new AppEventModel(AppEventType.Start); break;
                case "placer": model = new AppEventPlacerModel { Element = Element(1, 2, 3) }; break;
                case "nodesolver": model = new AppEventNodesolverModel { SolutionId = "s-1", Elements = new List<ElementModel> { Element(1, 2, 3), Element(4, 5, 6) } }; break;
                default: model = new AppInstallerEventModel(AppInstallationType.Update, AppInstallationStatus.Finished) { BundleName = "Bundle" }; break;
            }
            // ProjectId is set after construction for every kind and must come out as project_id.
            model.ProjectId = "p-1";

            var baseModel = TransmitterInternals.NewModelMapper().Map<BaseModel>(model);
            // Default values are ignored, so members the model leaves unset are left out of the
            // body.
            var body = JObject.FromObject(baseModel, JsonSerializer.Create(new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore }));

            // pathsAndValues alternates JSON path and expected value, so it must have even length.
            // For example, "element[1].location.z" is "6" because the second element is Element(4,
            // 5, 6).
            for (int i = 0; i < pathsAndValues.Length; i += 2)
            {
                // The string cast lets numeric tokens compare as text, so location.y 2 matches
                // "2".
                Assert.Equal(pathsAndValues[i + 1], (string)body.SelectToken(pathsAndValues[i]));
            }
            Assert.Equal("p-1", (string)body["project_id"]);
        }

        private static ElementModel Element(int x, int y, int z) => new ElementModel
        {
            Location = new LocationModel { X = x, Y = y, Z = z },
            Article = new ArticleModel { ArticleNumber = "A-1", Manufacturer = "M" }
        };
    }
}
