using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    /// Coordinates are whole numbers, so fractional positions cannot be held here.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class LocationModel
    {
        /// <summary>
        /// X coordinates
        /// </summary>
        public int X { get; set; }

        /// <summary>
        /// Y coordinates
        /// </summary>
        public int Y { get; set; }

        /// <summary>
        /// Z coordinates
        /// </summary>
        public int Z { get; set; }
    }
}
