// Stands in for the protection runtime's initialisers and string store as the SwiRaC code names them
// (PluginContext, AddinRuntime, RuntimeSetup, RuntimeSupport, StringTable); all hand on to Runtime and StringStore.
using ProtectionRuntime;

namespace SwiRaC
{
    public static class StringTable
    {
        public static StringStore Instance
        {
            get { return StringStore.Shared; }
        }

        public static StringStore Default
        {
            get { return StringStore.Shared; }
        }
    }

    public static class PluginContext
    {
        public static Runtime Current
        {
            get { return Runtime.Shared; }
        }
    }

    public static class RuntimeSetup
    {
        public static Runtime Current
        {
            get { return Runtime.Shared; }
        }
    }

    public static class RuntimeSupport
    {
        public static Runtime Instance
        {
            get { return Runtime.Shared; }
        }
    }

    public sealed class AddinRuntime
    {
        public static readonly AddinRuntime Instance = new AddinRuntime();

        public void Initialize()
        {
            Runtime.Shared.EnsureInitialized();
        }
    }
}
