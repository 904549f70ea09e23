using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    /// Shared by mep content downloads made with and without a session. MepContentClient is plain
    /// text, unlike the ClientModel used for app downloads. Inside this class, the name System
    /// refers to the property, so namespace references need global::System.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public abstract class MepContentDownloadBaseModel : DownloadModel
    {
        /// <summary>
        /// Article details
        /// </summary>
        /// <requirement>8162</requirement>
        public MepContentArticleModel Article { get; set; }

        /// <summary>
        /// Article system
        /// </summary>
        /// <requirement>8162</requirement>
        public string System { get; set; }

        /// <summary>
        /// Current language code
        /// </summary>
        public string LanguageCode { get; set; }

        /// <summary>
        /// Current localization
        /// </summary>
        public string Localization { get; set; }

        /// <summary>
        /// Details about the mep content version which initiated the download.
        /// </summary>
        /// <requirement>8272</requirement>
        public string MepContentClient { get; set; }

        /// <summary>
        /// Unique ID of the widget from which is the dowload requested
        /// </summary>
        public string WidgetId { get; set; }
    }
}
