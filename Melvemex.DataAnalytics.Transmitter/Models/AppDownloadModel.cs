using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    /// A download that also records which client started it. Client may be null.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public sealed class AppDownloadModel : DownloadModel
    {
        /// <summary>
        /// Details about the client which initiated the download.
        /// </summary>
        /// <requirement>8272</requirement>
        public ClientModel Client { get; set; }
    }
}
