// Stand-in for Prism 6's Prism.Unity.UnityExtensions: registers a view for navigation under its name.
using Microsoft.Practices.Unity;

namespace Prism.Unity
{
    public static class UnityExtensions
    {
        public static IUnityContainer RegisterTypeForNavigation<T>(this IUnityContainer container, string name = null)
        {
            return container.RegisterType(typeof(object), typeof(T), name ?? typeof(T).Name);
        }
    }
}
