/*
 * Per-message metadata: target index name, sender IP address, user id, internal flag, transmitter
 * version and checksum.
 */
using System.Reflection;

using Newtonsoft.Json;

using Melvemex.DataAnalytics.Models.Common;

namespace Melvemex.DataAnalytics.Models
{
    [Obfuscation(Exclude = true)]
    public class MetadataModel
    {
        [JsonProperty("IndexName")]
        public string IndexName { get; set; }

        [JsonProperty("IpAddress")]
        public string IpAddress { get; set; }

        [JsonProperty("StsUserId")]
        public string StsUserId { get; set; }

        /// <summary>
        /// Nullable, so a message without the flag stays null rather than false.
        /// </summary>
        [JsonProperty("Internal")]
        public bool? Internal { get; set; }

        [JsonProperty("TransmitterVersion")]
        public string TransmitterVersion { get; set; }

        /// <summary>
        /// Holds the version, a '$' and a Base64 hash, as ChecksumCalculator builds it, for example
        /// "1$" followed by the hash.
        /// </summary>
        [JsonProperty("Checksum")]
        public string Checksum { get; set; }
    }
}
