using System.Diagnostics;
using System.IO;

namespace Melvemex.Logger
{
    public static class LogFile
    {
        /// <summary>
        /// Writes the add-in's trace entries (AddInLogger) to the log file from the given level
        /// up; the file's folder is created when missing.
        /// </summary>
        public static void Configure(string logFilePath, Level level)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(logFilePath));
            Trace.Listeners.Add(new TextWriterTraceListener(logFilePath) { Filter = new EventTypeFilter(level == Level.Info ? SourceLevels.Information : SourceLevels.Error) });
            Trace.AutoFlush = true;
        }
    }
}
