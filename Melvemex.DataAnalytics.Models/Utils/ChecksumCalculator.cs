using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

using Newtonsoft.Json;

using Melvemex.DataAnalytics.Models.Common;

namespace Melvemex.DataAnalytics.Models.Utils
{
    /// <summary>
    /// Event checksum calculator class.
    /// </summary>
    public class ChecksumCalculator
    {
        /// <summary>
        /// Json serialization settings.
        /// </summary>
        private static readonly JsonSerializerSettings JsonSerializerSettings = new JsonSerializerSettings
        {
            Formatting = Formatting.None,
            // to avoid null values as the order of properties is maintained when a new property is added
            DefaultValueHandling = DefaultValueHandling.Ignore, 
            ContractResolver = new OrderedContractResolver()
        };

        /// <summary>Checksum version 1.</summary>
        public const int ChecksumVersion1 = 1;

        /// <summary>
        /// Splits the version prefix from the hash, e.g. "1$&lt;base64&gt;".
        /// </summary>
        private const char FieldSeparator = '$';

        /// <summary>Calculates the checksum for a specific message</summary>
        /// <param name="eventHubEvent">Event Hub Event to calculate the checksum with.</param>
        /// <param name="version">The version of the checksum to calculate.</param>
        public static string Calculate(EventHubEvent eventHubEvent, int version = ChecksumVersion1)
        {
            // Both the event and its metadata are required, since the checksum lives in the
            // metadata.
            if (eventHubEvent?.Metadata == null)
            {
                throw new ArgumentNullException(nameof(eventHubEvent), "Event Hub object or its Metadata should not be null");
            }

            var existingChecksum = eventHubEvent.Metadata.Checksum;
            // The stored checksum is part of the serialized input, so hashing an event that
            // already has one could never be reproduced by Validate.
            if(!string.IsNullOrWhiteSpace(existingChecksum))
            {
                throw new ArgumentException($"Event already has a checksum: '{existingChecksum}'", nameof(eventHubEvent));
            }

            if(version == ChecksumVersion1)
            {
                // Properties are sorted by name and default values are omitted, so the same event
                // gives the same text regardless of declaration order or unset fields.
                var json = JsonConvert.SerializeObject(eventHubEvent, JsonSerializerSettings);

                using(var hasher = SHA256.Create())
                {
                    // The salt is appended after the JSON; any change to it invalidates all
                    // existing checksums.
                    var hash = hasher.ComputeHash(Encoding.UTF8.GetBytes(json + "CHECKSUM_SALT_PLACEHOLDER"));
                    var hashString = Convert.ToBase64String(hash);

                    // Version first so that GetChecksumVersion can pick the matching algorithm
                    // when validating.
                    return $"{version}{FieldSeparator}{hashString}";
                }
            }
            else
            {
                // Only version 1 exists; a new version needs its own branch here.
                throw new NotSupportedException($"Version {version} is not supported");
            }
        }

        /// <summary>
        /// Validates an event hub event.
        /// </summary>
        /// <param name="eventHubEvent">Event Hub Event to ensure validity from.</param>
        public static void EnsureIsValid(EventHubEvent eventHubEvent)
        {
            if (!Validate(eventHubEvent, out var actualChecksum))
            {
                // Metadata is not null-checked here; a null event fails earlier, inside Validate.
                throw new Exception($"Event has invalid checksum, '{eventHubEvent?.Metadata.Checksum}' instead of '{actualChecksum}'");
            }
        }

        /// <summary>
        /// Validates an event hub event.
        /// </summary>
        /// <param name="eventHubEvent">Event Hub Events to validate.</param>
        public static bool Validate(EventHubEvent eventHubEvent)
        {
            return Validate(eventHubEvent, out var actualChecksum);
        }

        /// <summary>
        /// Validates an event hub event.
        /// </summary>
        /// <param name="eventHubEvent">Event Hub Event to ensure validity from.</param>
        /// <param name="actualChecksum">Gets the actual calculated checksum.</param>
        public static bool Validate(EventHubEvent eventHubEvent, out string actualChecksum)
        {
            // Stays null if an exception is thrown before calculation.
            actualChecksum = null;

            var eventHubEventChecksum = eventHubEvent.Metadata.Checksum;
            if(string.IsNullOrWhiteSpace(eventHubEventChecksum))
            {
                // An event without a checksum is rejected rather than reported as invalid.
                throw new ArgumentException($"Event does not have a checksum: '{eventHubEventChecksum}'", nameof(eventHubEvent));
            }

            // Cleared because Calculate requires no checksum and the hash was made without one.
            eventHubEvent.Metadata.Checksum = null;
            try
            {
                var version = GetChecksumVersion(eventHubEventChecksum);
                actualChecksum = Calculate(eventHubEvent, version);
                return actualChecksum == eventHubEventChecksum;
            }
            finally
            {
                // Restores the original value even when parsing or calculation throws, so the
                // caller's event is left unchanged.
                eventHubEvent.Metadata.Checksum = eventHubEventChecksum;
            }
        }

        /// <summary>Gets the version of a checksum value.</summary>
        /// <param name="checksum">Value from which the version should be obtained</param>
        private static int GetChecksumVersion(string checksum)
        {
            // Reads the text before the first '$'; a null or non-numeric prefix is rejected.
            if(!int.TryParse(checksum?.Split(FieldSeparator).FirstOrDefault(), out var version))
            {
                throw new ArgumentException($"Invalid checksum '{checksum}'", nameof(checksum));
            }

            return version;
        }
    }
}
