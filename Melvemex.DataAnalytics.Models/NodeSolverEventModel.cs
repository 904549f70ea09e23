/*
 * Application event carrying a solution id and a list of elements.
 */
using Melvemex.DataAnalytics.Models.Common;

using Newtonsoft.Json;

using System.Collections.Generic;

namespace Melvemex.DataAnalytics.Models
{
    public class NodeSolverEventModel : AppEventModel
    {
        [JsonProperty("solution_id")]
        public string SolutionId { get; set; }

        /// <summary>
        /// Plural property but singular JSON key "element"; it holds a list.
        /// </summary>
        [JsonProperty("element")]
        public IList<ElementModel> Elements { get; set; }
    }
}
