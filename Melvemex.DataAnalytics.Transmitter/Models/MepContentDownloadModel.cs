using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    /// Represents an asset sourced from the mep content database without an active session.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public sealed class MepContentDownloadModel : MepContentDownloadBaseModel
    {
    }
}
