using System.Xml.Serialization;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Classes
{
    /// <summary>
    /// One WixPackageProperties entry of BootstrapperApplicationData.xml.
    /// </summary>
    public class PackageInfo
    {
        [XmlAttribute("Package")]
        public string Id { get; set; }

        /// <summary>
        /// Installed size of the package in bytes.
        /// </summary>
        [XmlAttribute("InstalledSize")]
        public string InstalledSize { get; set; }
    }
}
