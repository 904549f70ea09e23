using System.Collections.Specialized;

namespace SwiRaC
{
    /// <summary>
    /// A list of names looked up by name, kept in the order they were added.
    /// </summary>
    public abstract class PluginItemList
    {
        public OrderedDictionary Entries { get; } = new OrderedDictionary();
    }
}
