using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;

namespace FamilyLoading {
    /// <summary>
    /// Fetches family files from the web API address of the registered user settings. A family
    /// is at BASE/KEY.../FAMILYNAME.rfa, the keys being what selects the file; it is saved under
    /// the same relative path in the temporary folder. Returns the local path.
    /// </summary>
    public static class DownloadManager {
        public static string DownloadJunctionBoxFamily(int id, bool hosted, string familyName) {
            return Download(familyName, id, hosted);
        }
        public static string DownloadMountingPlateFamily(int mountingPlateId, string familyName) {
            return Download(familyName, mountingPlateId);
        }
        public static string DownloadSpoutFamily(int id, string familyName) {
            return Download(familyName, id);
        }
        internal static string Download(string familyName, params object[] keys) {
            var settings = SwiRaC.Infrastructure.ServiceRegistry.Instance.Resolve<Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services.UserSettings>(Melvemex.StringTable.Get(1642));
            string[] segments = keys.Select(key => Convert.ToString(key, CultureInfo.InvariantCulture)).Concat(new[] { familyName + ".rfa" }).ToArray();
            string localPath = Path.Combine(new[] { Path.GetTempPath(), "Families" }.Concat(segments).ToArray());
            Directory.CreateDirectory(Path.GetDirectoryName(localPath));
            using (WebClient client = new WebClient()) {
                client.DownloadFile(settings.WebApiBaseUrl.TrimEnd('/') + "/" + string.Join("/", segments.Select(Uri.EscapeDataString)), localPath);
            }
            return localPath;
        }
    }
}
