using System.Reflection;
using System.Runtime.Serialization;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    ///     Used by <see cref="PlatformModel" />.
    /// </summary>
    /// <requirement>8295</requirement>
    [Obfuscation(Exclude = true)]
    public enum PlatformNameModel
    {
        /// <summary>
        /// Autocad
        /// </summary>
        [EnumMember(Value = "AutoCad")]
        Cad = 0,

        /// <summary>
        /// Revit
        /// </summary>
        [EnumMember(Value = "Revit")]
        Revit = 1
    }
}
