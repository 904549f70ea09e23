using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    /// Article fields shared by placed and downloaded articles. All are optional text, and nothing
    /// is checked here. Gln and Gtin are kept as strings, so leading zeros stay as given.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public abstract class ArticleBaseModel
    {
        /// <summary>
        /// Manufacturer name
        /// </summary>
        /// <requirement>7894</requirement>
        public string Manufacturer { get; set; }

        /// <summary>
        /// Manufacturer GLN
        /// </summary>
        public string Gln { get; set; }

        /// <summary>
        /// Article number
        /// </summary>
        /// <requirement>7875</requirement>
        public string ArticleNumber { get; set; }

        /// <summary>
        /// Global Trade Item number
        /// </summary>
        public string Gtin { get; set; }

        /// <summary>
        /// Article description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Article type
        /// </summary>
        /// <requirement>7876</requirement>
        public string Type { get; set; }

        /// <summary>
        /// Article series
        /// </summary>
        public string Series { get; set; }

        /// <summary>
        /// Product line
        /// </summary>
        /// <requirement>8219</requirement>
        public string ProductLine { get; set; }
    }
}
