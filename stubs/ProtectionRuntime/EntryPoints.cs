// Stands in for the runtime initialiser, the string store and the language-aware text lookup as the Melvemex code
// names them (RuntimeInitializer, StringTable, LocalizedText). All hand on to Runtime and StringStore.
using System.Globalization;
using ProtectionRuntime;

namespace Melvemex
{
    public static class RuntimeInitializer
    {
        public static void EnsureInitialized()
        {
            Runtime.Shared.EnsureInitialized();
        }
    }

    public static class StringTable
    {
        public static string Get(int id)
        {
            return StringStore.Shared.Get(id);
        }
    }

    public static class LocalizedText
    {
        public static CultureInfo LanguageCurrent
        {
            get { return CultureInfo.CurrentUICulture; }
        }

        public static string Get(int id)
        {
            return StringStore.Shared.Get(id);
        }

        // The stand-in holds no texts per language, so the language does not change the result.
        public static string Get(CultureInfo language, int id)
        {
            return StringStore.Shared.Get(id);
        }
    }
}
