using System.Reflection;
using System.Runtime.Serialization;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    ///     Defines the type of the installation process.
    /// </summary>
    /// <requirement>7880</requirement>
    [Obfuscation(Exclude = true)]
    public enum AppInstallationType
    {
        /// <summary>
        /// App was installed.
        /// </summary>
        [EnumMember(Value = "Install")]
        Install = 0,

        /// <summary>
        /// App was updated (version change).
        /// </summary>
        [EnumMember(Value = "Update")]
        Update = 1,

        /// <summary>
        /// App was repaired.
        /// </summary>
        [EnumMember(Value = "Repair")]
        Repair = 2,

        /// <summary>
        /// App was uninstalled.
        /// </summary>
        [EnumMember(Value = "Uninstall")]
        Uninstall = 3,

        /// <summary>
        /// Installation type could not be determined.
        /// </summary>
        [EnumMember(Value = "Unknown")]
        Unknown = 4
    }
}
