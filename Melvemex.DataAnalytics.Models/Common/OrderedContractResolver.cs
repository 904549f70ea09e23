using Newtonsoft.Json.Serialization;

using System.Collections.Generic;
using System.Linq;

namespace Melvemex.DataAnalytics.Models.Common
{
    /// <summary>
    /// Utility class to creates naturally ordered properties.
    /// </summary>
    /// <seealso cref="Newtonsoft.Json.Serialization.DefaultContractResolver" />
    internal class OrderedContractResolver : DefaultContractResolver
    {
        /// <summary>Creates properties for the given <see cref="T:Newtonsoft.Json.Serialization.JsonContract" />.</summary>
        /// <param name="type">The type to create properties for.</param>
        /// <param name="memberSerialization">The member serialization mode for the type.</param>
        protected override IList<JsonProperty> CreateProperties(
            System.Type type,
            Newtonsoft.Json.MemberSerialization memberSerialization)
        {
            return base.CreateProperties(type, memberSerialization)
                .OrderBy(property => property.PropertyName)
                .ToList();
        }
    }
}
