/*
 * Holds one detected bundle package as five strings (bundle id, product code, per-user flag,
 * version and product name), set once through the constructor and read-only afterwards.
 */
using Microsoft.Win32;
using System;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Classes
{
    public class BundlePackages
    {
        public string bundleId { get; private set; }
        public string productcode { get; private set; }
        /// <summary>
        /// Kept as text. InstallerUnregistrationHelper treats a package as per machine only when
        /// this is exactly "0", so a value such as "false" does not count as per machine.
        /// </summary>
        public string isperuser { get; private set; }
        public string version { get; private set; }
        public string productname { get; private set; }

        public BundlePackages(string BundleId, string Productcode, string Isperuser, string Version, string ProductName)
        {
            this.bundleId = BundleId;
            this.productcode = Productcode;
            this.isperuser = Isperuser;
            this.version = Version;
            this.productname = ProductName;
        }
    }
}
