/*
 * Argument exception whose parameter name is the offending type name; it carries the list of
 * property names it concerns, stored as given.
 */
using System;
using System.Collections.Generic;

namespace Melvemex.DataAnalytics.Transmitter
{
    internal class DataAnalyticsInvalidObjectException : ArgumentException
    {
        public List<string> PropertyNames { get; }

        public DataAnalyticsInvalidObjectException(string message, string typeName, List<string> propertyNames) : base(message, typeName)
        {
            PropertyNames = propertyNames;
        }
    }
}
