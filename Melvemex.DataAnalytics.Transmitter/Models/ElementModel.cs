using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    /// One placed element: where it went and which article it was. Either part may be null.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class ElementModel
    {
        /// <summary>
        /// Dropping location
        /// </summary>
        /// <requirement>8263</requirement>
        public LocationModel Location { get; set; }

        /// <summary>
        /// Used article
        /// </summary>
        /// <requirement>8263</requirement>
        public ArticleModel Article { get; set; }
    }
}
