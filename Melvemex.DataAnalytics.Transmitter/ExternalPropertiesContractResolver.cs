/*
 * Contract resolver that serializes only properties declared on types outside the
 * Transmitter.Models namespace and its sub-namespaces.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Melvemex.DataAnalytics.Transmitter.Models;

namespace Melvemex.DataAnalytics.Transmitter
{
    internal class ExternalPropertiesContractResolver : DefaultContractResolver
    {
        private static readonly string NameSpace = typeof(EntityModel).Namespace;

        protected override IList<JsonProperty> CreateProperties(System.Type type, MemberSerialization memberSerialization)
        {
            // Properties inherited from Transmitter.Models types are dropped as well, and so are
            // properties of a type in the global namespace, whose Namespace is null.
            var properties = base.CreateProperties(type, memberSerialization);

            // only serialize properties that are not part of Transmitter/Models
            return properties.Where(property => property.DeclaringType.Namespace?.StartsWith(NameSpace) == false).ToList();
        }
    }
}
