/*
 * Extension wrappers that pass constructor and method lookups by exact parameter types on to
 * reflection.
 */
using System;
using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Logging.LogProviders
{
    internal static class TypeExtensions
    {
        internal static ConstructorInfo GetConstructorPortable(this Type type, params Type[] types)
        {
            return type.GetConstructor(types);
        }
        internal static MethodInfo GetMethod(this Type type, string name, params Type[] types)
        {
            // This binds to the instance Type.GetMethod, not to this extension, because instance
            // methods win overload resolution.
            return type.GetMethod(name, types);
        }
    }
}
