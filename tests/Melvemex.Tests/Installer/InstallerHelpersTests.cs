/*
 * Tests the installer helpers against real per-user registry keys, a generated bootstrapper data
 * file and a temporary folder tree. The registry tests build their keys through CreateUserKey
 * before calling RegistryHelper. They remove the returned key tree in a finally block, so a
 * failing assertion still cleans up. The install size test writes the XML beside the assembly of
 * InstallerNormalizationHelper, reads it through two readers and then deletes it. DeleteDirectory
 * is run on a folder that holds a file and a subfolder with a file.
 */
using System;
using System.IO;
using System.Linq;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Classes;
using Microsoft.Win32;
using Xunit;

namespace Melvemex.Tests.Installer
{
    /// <summary>
    /// The registry tests write under HKCU (Mono keeps it in ~/.mono/registry) and delete what they created. The install size
    /// test writes BootstrapperApplicationData.xml beside the application, so it shares a collection with the runs that read it.
    /// </summary>
    [Collection("Installer output folder")]
    public class InstallerHelpersTests
    {
        [Fact]
        public void GetBundlePackages_ReadsTheBundlesRegisteredPerUserForTheIdentifier()
        {
            // A fresh upper-case GUID gives each run its own subkey under SOFTWARE\Melvemex, so
            // values left by other runs cannot be counted.
            string identifier = Guid.NewGuid().ToString().ToUpperInvariant();
            string bundleId = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            string bareBundleId = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            // The returned path is the outermost key this call created. Deleting it at the end
            // also removes the key made just below, since both bundle keys sit under the same
            // identifier key.
            string created = CreateUserKey($@"SOFTWARE\Melvemex\{identifier}\{bundleId}", key =>
            {
                key.SetValue("ProductCode", "{0F1E2D3C-4B5A-6978-8796-A5B4C3D2E1F0}");
                key.SetValue("Version", "2.1.0.4");
                key.SetValue("ProductName", "Test App");
            });
            // A bundle key with no values at all; the assertions show what the helper reports when
            // every value is missing.
            CreateUserKey($@"SOFTWARE\Melvemex\{identifier}\{bareBundleId}", key => { });
            try
            {
                var packages = RegistryHelper.getBundlePackages(identifier);

                // Both subkeys count as packages, the value-less one included.
                Assert.Equal(2, packages.Count);
                var package = packages.Single(x => x.bundleId.Equals(bundleId, StringComparison.OrdinalIgnoreCase));
                // isperuser is "1" though no such value was written; the test expects it for keys
                // read from the current user's hive.
                Assert.Equal(new[] { "{0F1E2D3C-4B5A-6978-8796-A5B4C3D2E1F0}", "1", "2.1.0.4", "Test App" }, new[] { package.productcode, package.isperuser, package.version, package.productname });
                var bare = packages.Single(x => x.bundleId.Equals(bareBundleId, StringComparison.OrdinalIgnoreCase));
                // Missing values come back as empty strings, not null.
                Assert.Equal(new[] { "", "1", "", "" }, new[] { bare.productcode, bare.isperuser, bare.version, bare.productname });
                // An empty identifier yields an empty list even while bundle keys exist under
                // SOFTWARE\Melvemex.
                Assert.Empty(RegistryHelper.getBundlePackages(string.Empty));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(created);
            }
        }

        [Fact]
        public void GetProductCodes_UnpacksTheProductsRegisteredUnderThePackedUpgradeCode()
        {
            // Windows Installer's packed forms of {12345678-9ABC-DEF0-1234-56789ABCDEF0} and {0F1E2D3C-4B5A-6978-8796-A5B4C3D2E1F0}.
            string created = CreateUserKey(@"Software\Microsoft\Installer\UpgradeCodes\87654321CBA90FED21436587A9CBED0F", key =>
            {
                // Value name in the packed product-code form; its data is not looked at.
                key.SetValue("C3D2E1F0A5B4879678695A4B3C2D1E0F", string.Empty);
                // A value name that does not unpack to a GUID; the single expected result shows it
                // is skipped rather than thrown on.
                key.SetValue("NotAPackedGuid", string.Empty);
            });
            try
            {
                Assert.Equal(new[] { new Guid("0F1E2D3C-4B5A-6978-8796-A5B4C3D2E1F0") }, RegistryHelper.GetProductCodes(new Guid("12345678-9ABC-DEF0-1234-56789ABCDEF0")));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(created);
            }
        }

        [Fact]
        public void GetInstallsizeLong_GivesTheAppMsiInstalledSizeInBytes()
        {
            // The helper reads the data file from its own assembly's folder, so the test writes it
            // there.
            string dataFile = Path.Combine(Path.GetDirectoryName(typeof(InstallerNormalizationHelper).Assembly.Location), "BootstrapperApplicationData.xml");
            // Two MSI packages are listed. The expected 13107200 is the APPMSI entry alone: not
            // the first entry (1024) and not the sum (13108224).
            File.WriteAllText(dataFile,
                "<BootstrapperApplicationData xmlns=\"http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData\">" +
                "<WixBundleProperties DisplayName=\"Test App\" PerMachine=\"yes\" />" +
                "<WixPackageProperties Package=\"APPMSI_PERUSER\" InstalledSize=\"1024\" PackageType=\"Msi\" />" +
                "<WixPackageProperties Package=\"APPMSI\" InstalledSize=\"13107200\" PackageType=\"Msi\" />" +
                "<WixPayloadProperties Payload=\"Logo.png\" />" +
                "</BootstrapperApplicationData>");
            try
            {
                // A null constructor argument is enough for getInstallsizeLong.
                Assert.Equal(13107200L, new InstallerNormalizationHelper(null).getInstallsizeLong());
                // BundleInfoLoader reads the same file and takes DisplayName from
                // WixBundleProperties.
                Assert.Equal("Test App", BundleInfoLoader.Load().BundleAttributes.DisplayName);
            }
            finally
            {
                // The file is removed so later tests in the shared collection do not find it.
                File.Delete(dataFile);
            }
        }

        [Fact]
        public void DeleteDirectory_RemovesTheFolderWithItsContent()
        {
            string cache = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(cache, "sub"));
            File.WriteAllText(Path.Combine(cache, "setup.exe"), "x");
            File.WriteAllText(Path.Combine(cache, "sub", "app.msi"), "x");

            // The test requires a non-empty return value and then checks on disk that the whole
            // tree is gone.
            Assert.NotEmpty(NativeMethodsHelper.DeleteDirectory(cache));

            Assert.False(Directory.Exists(cache));
        }

        /// <summary>
        /// Creates HKCU\path and returns the outermost key that did not exist yet, for the cleanup.
        /// </summary>
        private static string CreateUserKey(string path, Action<RegistryKey> fill)
        {
            // Example: "A\B\C" splits into three parts, giving the prefixes "A", "A\B" and
            // "A\B\C".
            string[] parts = path.Split('\\');
            // Picks the first prefix that does not exist yet. If all of them already exist, the
            // full path itself is returned, so cleanup deletes only the leaf.
            string created = Enumerable.Range(1, parts.Length).Select(i => string.Join("\\", parts.Take(i))).First(p =>
            {
                // OpenSubKey returns null for a missing key; the using block disposes the handle
                // when one is found.
                using (RegistryKey existing = Registry.CurrentUser.OpenSubKey(p))
                    return existing == null || p == path;
            });
            // CreateSubKey makes every missing level at once and opens the key writable for fill.
            // It must run after the probe above, or every prefix would already exist.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
                fill(key);
            return created;
        }
    }
}
