/*
 * Checks AppsBaseVersions lookups in both directions: a bundle upgrade code gives that bundle's
 * close-apps threshold, and an MSI upgrade code gives the threshold of the bundle holding that
 * MSI. A code of the wrong kind, or an empty code, gives null.
 */
using System;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Classes;
using Xunit;

namespace Melvemex.Tests.Installer
{
    public class AppsBaseVersionsTests
    {
        [Theory]
        [InlineData("46AA930B-9863-42C4-A65B-499C142CD55C", "1.3.0.3")]
        [InlineData("26A34750-966E-4B4C-8B9E-2C2DA3949D6D", null)] // an MSI upgrade code is no bundle code
        public void FindVersionByBundleUpgCode_GivesTheBundlesCloseAppsThreshold(string bundleUpgradeCode, string expected)
        {
            // A null expectation is compared as null, so a lookup that returns any Version for an
            // unknown code fails.
            Assert.Equal(expected == null ? null : new Version(expected), new AppsBaseVersions().FindVersionByBundleUpgCode(bundleUpgradeCode));
        }

        [Theory]
        [InlineData("{7143870E-C56E-433E-87CD-15F6BACFEA22}", "11.15.0.1237")]
        [InlineData("46AA930B-9863-42C4-A65B-499C142CD55C", null)] // a bundle upgrade code is no MSI code
        [InlineData("", null)] // UPGRADECODEMSI unset
        public void FindByMsiUpgradeCode_GivesTheThresholdOfTheBundleHoldingTheMsi(string msiUpgradeCode, string expected)
        {
            // The MSI code is given with braces; a bundle code or an empty string must find
            // nothing.
            Assert.Equal(expected == null ? null : new Version(expected), new AppsBaseVersions().FindByMsiUpgradeCode(msiUpgradeCode));
        }
    }
}
