// Stands in for the protection runtime's initialiser and string store as the FamilyLoading code names them
// (RuntimeInitializer, StringTable); both hand on to Runtime and StringStore.
using ProtectionRuntime;

namespace FamilyLoading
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
}
