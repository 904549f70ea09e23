// Stand-in for CommonServiceLocator 1.x's Microsoft.Practices.ServiceLocation ServiceLocator and IServiceLocator: hands on to CommonServiceLocator 2's current locator.
using System;

namespace Microsoft.Practices.ServiceLocation
{
    public interface IServiceLocator
    {
        TService GetInstance<TService>();

        object GetInstance(Type serviceType, string key);
    }

    public static class ServiceLocator
    {
        public static IServiceLocator Current
        {
            // Each read wraps CommonServiceLocator 2's locator in a new adapter; 1.x returns the
            // provider's locator itself.
            get { return new Locator(CommonServiceLocator.ServiceLocator.Current); }
        }

        private class Locator : IServiceLocator
        {
            private readonly CommonServiceLocator.IServiceLocator _locator;

            public Locator(CommonServiceLocator.IServiceLocator locator)
            {
                _locator = locator;
            }

            public TService GetInstance<TService>()
            {
                return _locator.GetInstance<TService>();
            }

            public object GetInstance(Type serviceType, string key)
            {
                return _locator.GetInstance(serviceType, key);
            }
        }
    }
}
