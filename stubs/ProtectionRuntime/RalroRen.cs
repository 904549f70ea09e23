// Stands in for the protection runtime's initialiser and string store as the RalroRen code names them
// (ModuleInitializer.Startup, StringTable.Entries); both hand on to Runtime and StringStore.
using ProtectionRuntime;

namespace RalroRen
{
    public static class ModuleInitializer
    {
        public static class Startup
        {
            public static void Run()
            {
                Runtime.Shared.EnsureInitialized();
            }
        }
    }

    public static class StringTable
    {
        public static StringStore Entries
        {
            get { return StringStore.Shared; }
        }
    }
}
