using System;

namespace Melvemex.DataAnalytics.Transmitter.Logging
{
    /// <summary>
    /// Represents a way to get a <see cref="ILog"/>
    /// </summary>
    public interface ILogProvider
    {
        /// <summary>
        /// Gets the specified named logger.
        /// </summary>
        /// <param name="name">Name of the logger.</param>
        /// <returns>The logger reference.</returns>
        Logger GetLogger(string name);

        /// <summary>
        /// Opens a nested diagnostics context. Not supported in EntLib logging.
        /// </summary>
        /// <param name="message">The message to add to the diagnostics context.</param>
        /// <returns>A disposable that when disposed removes the message from the context.</returns>
        IDisposable OpenNestedContext(string message);

        /// <summary>
        /// Opens a mapped diagnostics context. Not supported in EntLib logging.
        /// </summary>
        /// <param name="key">A key.</param>
        /// <param name="value">A value.</param>
        /// <param name="destructure">Determine the destructoring rules to be used to capture the object</param>
        /// <returns>A disposable that when disposed removes the map from the context.</returns>
        IDisposable OpenMappedContext(string key, object value, bool destructure = false);
    }

    /// <summary>
    /// Log levels - taken from Common.Logging.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Levels rise with severity, from Trace at 0 to Fatal at 5, so a higher value always means
        /// a more severe level. Inserting a member in the middle would shift every later value.
        /// </summary>
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        /// <summary>
        /// Add any new level after Fatal so that existing numeric values stay the same.
        /// </summary>
        Fatal,
    }

    /// <summary>
    /// The log message writer
    /// </summary>
    /// <param name="logLevel">The log level for this log.</param>
    /// <param name="messageFunc">The function to provide a message string.</param>
    /// <param name="exception">An optional exception.</param>
    /// <param name="formatParameters">The format string arguments.</param>
    public delegate bool Logger(LogLevel logLevel, Func<string> messageFunc, Exception exception = null, params object[] formatParameters);
}
