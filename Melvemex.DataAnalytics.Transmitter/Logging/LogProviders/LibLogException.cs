using System;

namespace Melvemex.DataAnalytics.Transmitter.Logging.LogProviders
{
    #pragma warning disable CS1591
    /// <summary>
    /// Exception type for the logging layer. It only passes a message and an optional inner
    /// exception to the base and adds no state of its own.
    /// </summary>
    public class LibLogException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LibLogException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public LibLogException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LibLogException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public LibLogException(string message, Exception inner) : base(message, inner)
        {
        }
    }
    #pragma warning restore CS1591
}
