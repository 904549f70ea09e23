/*
 * Holds one per-machine bundle registration. The constructor fixes the product code and version.
 * The upgrade code and quiet uninstall string stay settable afterwards, as an object initializer
 * does.
 */
namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Classes
{
    /// <summary>
    /// Per-machine bundle registration as found under the HKLM uninstall key.
    /// </summary>
    public class BundleHKLMRegistration
    {
        public string BundleProductCode { get; private set; }
        public string BundleVersion { get; private set; }
        public string BundleUpgradeCode { get; set; }
        public string QuietUninstallString { get; set; }

        public BundleHKLMRegistration(string bundleProductCode, string bundleVersion)
        {
            this.BundleProductCode = bundleProductCode;
            this.BundleVersion = bundleVersion;
        }

        public override string ToString()
        {
            // A null upgrade code interpolates as empty text, so the result still formats.
            return $"{BundleUpgradeCode} (bundle {BundleProductCode}, version {BundleVersion})";
        }
    }
}
