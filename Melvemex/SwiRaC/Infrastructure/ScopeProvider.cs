/*
 * Abstract base that initializes runtime support, then lets subclasses open disposable per-object
 * scopes.
 */
using System;
namespace SwiRaC.Infrastructure
{
    public abstract class ScopeProvider
    {
        protected ScopeProvider()
        {
            // Base constructors run first, so subclass constructors see this initialization done.
            RuntimeSupport.Instance.EnsureInitialized();
        }

        public abstract IDisposable BeginScope(object obj);
    }
}
