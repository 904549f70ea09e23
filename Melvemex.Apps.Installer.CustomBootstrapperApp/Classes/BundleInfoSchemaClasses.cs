/*
 * Reads BootstrapperApplicationData.xml from the executing assembly's folder and turns it into
 * BundleInfo, BundleAttributes and PackageInfo objects using XmlSerializer. The element names and
 * the root namespace in the attributes must match the file exactly, or those parts are skipped or
 * deserialization fails.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;


namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Classes
{
    //http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData

    public class BundleAttributes
    {
        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }
    }

    [XmlRoot("BootstrapperApplicationData", Namespace = "http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData", IsNullable = false)]
    public class BundleInfo
    {
        [XmlElement("WixBundleProperties")]
        public BundleAttributes BundleAttributes { get; set; }

        /// <summary>
        /// Each WixPackageProperties element becomes one PackageInfo. XmlSerializer fills a
        /// collection property with a private setter by adding to the instance its getter returns,
        /// so the constructor must create that collection first.
        /// </summary>
        [XmlElement("WixPackageProperties")]
        public Collection<PackageInfo> Packages { get; private set; }
        public BundleInfo()
        {
            Packages = new Collection<PackageInfo>();
        }
    }
    public class BundleInfoLoader
    {
        /// <summary>
        /// Reads the file again on every call, with no caching. FileMode.Open throws
        /// FileNotFoundException if the file is absent, and Deserialize throws
        /// InvalidOperationException for malformed XML or a wrong root element.
        /// </summary>
        public static BundleInfo Load()
        {
            string fileLocation = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "BootstrapperApplicationData.xml");

            XmlSerializer xmlSer = new XmlSerializer(typeof(BundleInfo));
            BundleInfo ret;

            using (FileStream fileStrm = new FileStream(fileLocation, FileMode.Open))
            {
                XmlReader rdr = XmlReader.Create(fileStrm);
                ret = (BundleInfo)xmlSer.Deserialize(rdr);
            }

            return ret;
        }


    }
}
