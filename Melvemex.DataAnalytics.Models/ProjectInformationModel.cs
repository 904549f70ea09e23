/*
 * Project information record: BaseModel plus client, platform, project id and a list of
 * parameters.
 */
using Melvemex.Elasticsearch.Ecs;

using Newtonsoft.Json;

using Melvemex.DataAnalytics.Models.Common;

using System.Collections.Generic;

namespace Melvemex.DataAnalytics.Models
{
    /// <summary>
    /// Derives from BaseModel, not AppEventModel, so it has no language or localization fields.
    /// </summary>
    public class ProjectInformationModel : BaseModel
    {
        [JsonProperty("client")]
        public ClientModel Client { get; set; }

        [JsonProperty("platform")]
        public PlatformModel Platform { get; set; }

        [JsonProperty("project_id")]
        public string ProjectId { get; set; }

        [JsonProperty("parameters")]
        public IList<ParameterModel> Parameters { get; set; }
    }
}
