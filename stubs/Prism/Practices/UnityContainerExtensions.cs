// Stand-in for Unity 4's Microsoft.Practices.Unity.UnityContainerExtensions: the generic Resolve.
namespace Microsoft.Practices.Unity
{
    public static class UnityContainerExtensions
    {
        public static T Resolve<T>(this IUnityContainer container, params ResolverOverride[] overrides)
        {
            return (T)container.Resolve(typeof(T), null, overrides);
        }
    }
}
