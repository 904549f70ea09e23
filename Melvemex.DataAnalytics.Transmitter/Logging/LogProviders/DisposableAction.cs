/*
 * Runs an optional callback on Dispose, so a using block can trigger cleanup.
 */
using System;

namespace Melvemex.DataAnalytics.Transmitter.Logging.LogProviders
{
    #pragma warning disable CS1591
    internal class DisposableAction : IDisposable
    {
        private readonly Action _onDispose;

        public DisposableAction(Action onDispose = null)
        {
            _onDispose = onDispose;
        }

        public void Dispose()
        {
            // Without a callback disposal does nothing; repeated calls rerun it.
            _onDispose?.Invoke();
        }
    }
    #pragma warning restore CS1591
}
