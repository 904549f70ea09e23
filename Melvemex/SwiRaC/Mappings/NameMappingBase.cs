using System.Collections.Specialized;

namespace SwiRaC.Mappings
{
    /// <summary>
    /// A table from original names to mapped names, kept in the order they were added.
    /// </summary>
    public abstract class NameMappingBase
    {
        public OrderedDictionary Mappings { get; } = new OrderedDictionary();
    }
}
