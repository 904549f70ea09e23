using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    /// Adds Category and Group to the shared article fields for mep content downloads.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public sealed class MepContentArticleModel : ArticleBaseModel
    {
        /// <summary>
        /// Article category
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Article category group
        /// </summary>
        public string Group { get; set; }
    }
}
