using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    /// Represents an asset sourced from the mep content database with an active session.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public sealed class MepContentPliDownloadModel : MepContentDownloadBaseModel
    {
        /// <summary>
        /// StsUserId GUID (reliable way how to decide if already existing user downloads the file or a new user)
        /// </summary>
        public string StsUserId { get; set; }

        /// <summary>
        /// Determines whether a user is internal or partner user
        /// </summary>
        public bool IsInternalUser { get; set; }
    }
}
