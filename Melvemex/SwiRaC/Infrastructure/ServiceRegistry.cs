using System;
using System.Collections.Generic;

namespace SwiRaC.Infrastructure
{
    /// <summary>
    /// The add-in's service registry: one instance per key and service type.
    /// </summary>
    public sealed class ServiceRegistry
    {
        private readonly Dictionary<Tuple<string, Type>, object> services = new Dictionary<Tuple<string, Type>, object>();

        public static ServiceRegistry Instance { get; } = new ServiceRegistry();

        /// <summary>Registers the instance, replacing one registered before under the same key and type.</summary>
        public void Register(string key, Type serviceType, object instance)
        {
            services[Tuple.Create(key, serviceType)] = instance;
        }

        /// <summary>Throws KeyNotFoundException when nothing is registered under the key and type.</summary>
        public T Resolve<T>(string key)
        {
            return (T)services[Tuple.Create(key, typeof(T))];
        }

        public void Unregister(string key, Type serviceType)
        {
            services.Remove(Tuple.Create(key, serviceType));
        }
    }
}
