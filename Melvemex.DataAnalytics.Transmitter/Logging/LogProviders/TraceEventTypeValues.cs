/*
 * Finds System.Diagnostics.TraceEventType by reflection in the assembly that defines Uri, then
 * caches the integer values of five of its members.
 */
using System;

namespace Melvemex.DataAnalytics.Transmitter.Logging.LogProviders
{
    internal static class TraceEventTypeValues
    {
        internal static readonly System.Type Type;
        internal static readonly int Verbose;
        internal static readonly int Information;
        internal static readonly int Warning;
        internal static readonly int Error;
        internal static readonly int Critical;

        static TraceEventTypeValues()
        {
            Type = typeof(Uri).Assembly.GetType("System.Diagnostics.TraceEventType");
            if (Type == null)
            {
                // If the type is not found, Type stays null and all five values stay zero.
                return;
            }

            Verbose = (int)Enum.Parse(Type, "Verbose");
            Information = (int)Enum.Parse(Type, "Information");
            Warning = (int)Enum.Parse(Type, "Warning");
            Error = (int)Enum.Parse(Type, "Error");
            Critical = (int)Enum.Parse(Type, "Critical");
        }
    }
}
