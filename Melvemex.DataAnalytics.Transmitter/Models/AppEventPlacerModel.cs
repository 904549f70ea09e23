using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    /// Represents placer app usage.
    /// </summary>
    /// <requirement>8229</requirement>
    [Obfuscation(Exclude = true)]
    public class AppEventPlacerModel : AppEventModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AppEventPlacerModel"/> class.
        /// </summary>
        public AppEventPlacerModel()
            : base(AppEventType.Placer)
        {
        }

        /// <summary>
        /// Placed element
        /// </summary>
        /// <requirement>8266</requirement>
        public ElementModel Element { get; set; }
    }
}
