// Stand-in for Unity 4's Microsoft.Practices.Unity.UnityContainer: hands every call on to the Unity 5 container.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Unity
{
    public class UnityContainer : IUnityContainer
    {
        private readonly global::Unity.IUnityContainer _container = new global::Unity.UnityContainer();

        public UnityContainer()
        {
            global::Unity.UnityContainerExtensions.RegisterInstance(_container, typeof(IUnityContainer), null, this);
        }

        public IUnityContainer RegisterType(Type from, Type to, string name)
        {
            global::Unity.UnityContainerExtensions.RegisterType(_container, from, to, name);
            return this;
        }

        public IUnityContainer RegisterInstance(Type t, string name, object instance)
        {
            global::Unity.UnityContainerExtensions.RegisterInstance(_container, t, name, instance);
            return this;
        }

        public object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides)
        {
            // Drops resolverOverrides; Unity 4 applies them while building the object.
            return _container.Resolve(t, name);
        }

        internal IEnumerable<object> ResolveAll(Type t)
        {
            return global::Unity.UnityContainerExtensions.ResolveAll(_container, t);
        }
    }
}
