/*
 * Carries one MSI product's upgrade code, product code, per-user flag and version as strings, all
 * set once by the constructor and read-only afterwards.
 */
namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Classes
{
    public class MsiOnlyPackages
    {
        public string msiupgradecode { get; private set; }
        public string msiproductcode { get; private set; }
        public string isperuser { get; private set; }
        public string version { get; private set; }

        /// <summary>
        /// Arguments are stored exactly as given, without parsing or null checks.
        /// </summary>
        public MsiOnlyPackages(string Msiupgradecode, string Msiproductcode, string Isperuser, string Version)
        {
            this.msiupgradecode = Msiupgradecode;
            this.msiproductcode = Msiproductcode;
            this.isperuser = Isperuser;
            this.version = Version;
        }
    }
}
