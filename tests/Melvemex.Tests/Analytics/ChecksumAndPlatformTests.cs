using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Melvemex.Apps.Installer.Helpers.ModelHelper;
using Melvemex.DataAnalytics.Models;
using Melvemex.DataAnalytics.Models.Utils;
using Xunit;

namespace Melvemex.Tests.Analytics
{
    public class ChecksumAndPlatformTests
    {
        private static EventHubEvent NewEvent() => new EventHubEvent
        {
            Body = JObject.Parse("{\"project_id\":\"p-1\",\"event\":{\"id\":\"abc\"}}"),
            Metadata = new MetadataModel { IndexName = "data_analytics_project-information", TransmitterVersion = "1.0.6" }
        };

        [Fact]
        public void CalculatedChecksumValidatesUntilTheEventChanges()
        {
            var eventHubEvent = NewEvent();
            var checksum = ChecksumCalculator.Calculate(eventHubEvent);
            eventHubEvent.Metadata.Checksum = checksum;

            Assert.StartsWith("1$", checksum);
            Assert.True(ChecksumCalculator.Validate(eventHubEvent));
            Assert.Equal(checksum, eventHubEvent.Metadata.Checksum);

            eventHubEvent.Body["project_id"] = "p-2";
            Assert.False(ChecksumCalculator.Validate(eventHubEvent, out var actual));
            Assert.NotEqual(checksum, actual);
            Assert.Throws<Exception>(() => ChecksumCalculator.EnsureIsValid(eventHubEvent));
        }

        [Fact]
        public void CalculateRefusesAnEventThatHasAChecksum()
        {
            var eventHubEvent = NewEvent();
            eventHubEvent.Metadata.Checksum = "1$x";

            Assert.Throws<ArgumentException>(() => ChecksumCalculator.Calculate(eventHubEvent));
        }

        [Fact]
        public void ValidateRefusesAnEventWithoutChecksum()
        {
            Assert.Throws<ArgumentException>(() => ChecksumCalculator.Validate(NewEvent()));
        }

        [Theory]
        [InlineData(new[] { "FeatureAcad" }, new[] { "FeatureRevit", "FeatureR20R23" })]
        [InlineData(new string[0], new string[0])]
        public void BAModelHelperKeepsOfferedPlatformsAndReturnsNewOnes(string[] installed, string[] expectedNew)
        {
            var helper = new BAModelHelper();
            foreach (var feature in new[] { "FeatureRevit", "FeatureDocs", "FeatureAcad", "FeatureR20R23", "FeatureRevit" })
            {
                helper.DetectMsiFeature(this, new DetectMsiFeatureEventArgs("MainPackage", feature, FeatureState.Absent));
            }

            Assert.Equal(new[] { "FeatureAcad", "FeatureR20R23", "FeatureRevit" }, helper.AvailablePlatforms.OrderBy(p => p));
            Assert.Equal(expectedNew.OrderBy(p => p), helper.getNewPlatforms(new List<string>(installed)).OrderBy(p => p));
        }
    }
}
