using System.Collections.Specialized;

namespace SwiRaC.Localization
{
    /// <summary>
    /// A table of texts looked up by key, kept in the order they were added.
    /// </summary>
    public abstract class LanguageDictionary
    {
        public OrderedDictionary Entries { get; } = new OrderedDictionary();
    }
}
