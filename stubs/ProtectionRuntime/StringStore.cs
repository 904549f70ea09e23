// Stands in for the protection runtime's string store: the hidden strings that the protected code fetches by number.
// The stand-in keeps no strings and decodes nothing; every lookup gives back the id's decimal text.
using System.Globalization;

namespace ProtectionRuntime
{
    public sealed class StringStore
    {
        public static readonly StringStore Shared = new StringStore();

        public string Get(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
