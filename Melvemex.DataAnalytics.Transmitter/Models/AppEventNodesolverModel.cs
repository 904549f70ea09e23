using System.Collections.Generic;
using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    /// Represents nodesolver app usage.
    /// </summary>
    /// <requirement>8230</requirement>
    [Obfuscation(Exclude = true)]
    public class AppEventNodesolverModel : AppEventModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AppEventNodesolverModel"/> class.
        /// </summary>
        public AppEventNodesolverModel()
            : base(AppEventType.Nodesolver)
        {
        }

        /// <summary>
        /// List of elements that was placed within the solution
        /// </summary>
        public IList<ElementModel> Elements { get; set; }

        /// <summary>
        /// Nodesolver solution ID
        /// </summary>
        /// <requirement>8266</requirement>
        public string SolutionId { get; set; }
    }
}
