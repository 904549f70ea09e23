using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Melvemex.DataAnalytics.Transmitter
{
    public static class EnumExtensions
    {
        // Returns the value as defined in an enum's EnumMember attribute, or null if no value has been defined
        public static string GetEnumMemberAttributeValue<T>(this T enumValue) where T : Enum
        {
            // The member is looked up by name, so a combined flags value or an undefined value
            // finds no member and yields null.
            var memberInfo = typeof(T).GetMember(enumValue.ToString()).FirstOrDefault();
            var enumMemberAttribute = memberInfo?.GetCustomAttributes(false).OfType<EnumMemberAttribute>().FirstOrDefault();
            return enumMemberAttribute?.Value;
        }

        // Checks that an enum value is one of the allowed values
        public static void ValidateEnumValue<T>(this T enumValue) where T : Enum
        {
            // Catches values cast from integers that match no named member, which the type system
            // allows.
            if (!Enum.IsDefined(typeof(T), enumValue))
            {
                throw new InvalidEnumArgumentException($"'{enumValue}' is not a valid value for {typeof(T)}");
            }
        }
    }
}
