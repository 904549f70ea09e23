using System;

namespace Melvemex.DataAnalytics.Transmitter.Logging
{
    /// <summary>
    /// Provides a mechanism to set the <see cref="ILogProvider"/> this library logs through.
    /// </summary>
    public static class LogProvider
    {
        private static ILogProvider _currentLogProvider;

        /// <summary>
        /// Sets the current log provider. With none set, nothing is logged.
        /// </summary>
        /// <param name="logProvider">The log provider.</param>
        public static void SetCurrentLogProvider(ILogProvider logProvider)
        {
            _currentLogProvider = logProvider;
        }

        /// <summary>
        /// Gets a logger with the specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>An instance of <see cref="ILog"/></returns>
        internal static ILog GetLogger(string name)
        {
            return new LoggerExecutionWrapper(_currentLogProvider?.GetLogger(name));
        }
    }

    /// <summary>
    /// Writes through the logger of the current provider; logs nothing when there is none.
    /// </summary>
    internal class LoggerExecutionWrapper : ILog
    {
        private readonly Logger _logger;

        internal LoggerExecutionWrapper(Logger logger)
        {
            _logger = logger;
        }

        public bool Log(LogLevel logLevel, Func<string> messageFunc, Exception exception = null, params object[] formatParameters)
        {
            return _logger != null && _logger(logLevel, messageFunc, exception, formatParameters);
        }
    }

    /// <summary>
    /// Extension methods for the <see cref="ILog"/> interface.
    /// </summary>
    internal static class LogExtensions
    {
        public static void Info(this ILog logger, string message)
        {
            logger.Log(LogLevel.Info, () => message);
        }

        public static void ErrorException(this ILog logger, string message, Exception exception)
        {
            logger.Log(LogLevel.Error, () => message, exception);
        }
    }
}
