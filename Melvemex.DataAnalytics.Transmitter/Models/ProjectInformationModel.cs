using System.Collections.Generic;
using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    /// A snapshot of project parameters. Parameters may be null or empty, and ProjectId is not
    /// checked.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public sealed class ProjectInformationModel : EntityModel
    {
        /// <summary>
        /// Id of the project.
        /// </summary>
        public string ProjectId { get; set; }

        /// <summary>
        /// List of project parameters.
        /// </summary>
        public IList<ParameterModel> Parameters { get; set; }
    }
}
