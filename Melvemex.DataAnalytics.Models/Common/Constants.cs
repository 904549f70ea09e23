/*
 * Holds shared constant values, grouped in nested static classes such as Tags.
 */
namespace Melvemex.DataAnalytics.Models.Common
{
    public static class Constants
    {
        public static class Tags
        {
            public const string Internal = "internal";
        }
    }
}
