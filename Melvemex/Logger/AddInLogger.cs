using System.Diagnostics;

namespace Melvemex.Logger
{
    /// <summary>
    /// Writes the add-in's log entries to the trace listeners.
    /// </summary>
    public class AddInLogger
    {
        public static AddInLogger Instance { get; } = new AddInLogger();

        public void Error(string source, LogMessages message, string details)
        {
            Trace.TraceError("{0}: {1}: {2}", source, message, details);
        }
    }
}
