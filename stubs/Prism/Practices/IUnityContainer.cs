// Stand-in for Unity 4's Microsoft.Practices.Unity IUnityContainer and ResolverOverride: the container shape 003 and the bootstrapper use.
using System;

namespace Microsoft.Practices.Unity
{
    public interface IUnityContainer
    {
        IUnityContainer RegisterType(Type from, Type to, string name);

        IUnityContainer RegisterInstance(Type t, string name, object instance);

        object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides);
    }

    // No caller makes an override; the type is here for Resolve's signature.
    public abstract class ResolverOverride
    {
    }
}
