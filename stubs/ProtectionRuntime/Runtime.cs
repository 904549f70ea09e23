// Stands in for the protection runtime's initialiser that protected code calls before it runs.
// The stand-in has nothing to prepare, so every call may come any number of times and does nothing.
namespace ProtectionRuntime
{
    public sealed class Runtime
    {
        public static readonly Runtime Shared = new Runtime();

        public void EnsureInitialized()
        {
        }
    }
}
