using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    /// Identifies the sending client. Id is kept as text and not parsed, and Version may be null.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public sealed class ClientModel
    {
        /// <summary>
        /// Client ID (Azure AD)
        /// </summary>
        /// <requirement>8237</requirement>
        public string Id { get; set; }

        /// <summary>
        /// Version of the client
        /// </summary>
        /// <requirement>8239</requirement>
        public VersionModel Version { get; set; }
    }
}
