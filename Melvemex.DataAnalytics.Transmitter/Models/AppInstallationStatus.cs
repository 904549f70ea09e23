using System.Reflection;
using System.Runtime.Serialization;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    ///     Defines the status of the installation process.
    /// </summary>
    /// <requirement>7880</requirement>
    [Obfuscation(Exclude = true)]
    public enum AppInstallationStatus
    {
        /// <summary>
        /// Installation process was started.
        /// </summary>
        [EnumMember(Value = "Started")]
        Started = 0,

        /// <summary>
        /// Installation finished successufully.
        /// </summary>
        [EnumMember(Value = "Finished")]
        Finished = 1,

        /// <summary>
        /// Installation process was cancelled.
        /// </summary>
        [EnumMember(Value = "Cancelled")]
        Cancelled = 2,

        /// <summary>
        /// Installation process was failed.
        /// </summary>
        [EnumMember(Value = "Failed")]
        Failed = 3
    }
}
