/*
 * Checks that every property name in a JSON object, including names inside nested objects, is
 * snake_case. If any fail, it throws one exception that lists each offending dotted path, prefixed
 * with the type name. GetInvalidPropertyNames builds the paths recursively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Melvemex.DataAnalytics.Transmitter
{
    internal class ModelValidator
    {
        /// <summary>
        /// Lowercase letter runs joined by single underscores, with an optional leading @: user_id
        /// passes, while userId and item_1 fail.
        /// </summary>
        private const string SnakeCaseRegex = "^@?[a-z]+(_[a-z]+)*$";

        private static readonly Regex Regex = new Regex(SnakeCaseRegex);
        
        public void ValidatePropertyNames(string typeName, JObject jObject)
        {
            List<string> invalidProperties = GetInvalidPropertyNames(jObject, null);

            if (invalidProperties.Any())
            {
                // Example: typeName Order and {"userId":1,"meta":{"badKey":2}} yield
                // "Order.userId, Order.meta.badKey".
                throw new DataAnalyticsInvalidObjectException($"Properties should be snake_case: {string.Join(", ", invalidProperties.Select(item => $"{typeName}{Type.Delimiter}{item}"))}", typeName, invalidProperties);
            }
        }

        private static List<string> GetInvalidPropertyNames(JObject jObject, string propertyPath)
        {
            var allProperties = jObject.Properties().ToList();

            IEnumerable<string> currentLevelPropertyPaths = allProperties
                .Where(item => !Regex.IsMatch(item.Name))
                .Select(item => ConcatenatePropertyPath(propertyPath, item.Name));

            // Only JObject values are descended into, even under an invalid name; arrays are not
            // visited.
            IEnumerable<string> childPropertyPaths = allProperties
                .Where(property => property.Value is JObject)
                .SelectMany(property => GetInvalidPropertyNames((JObject) property.Value, ConcatenatePropertyPath(propertyPath, property.Name)));

            return currentLevelPropertyPaths
                .Concat(childPropertyPaths)
                .ToList();
        }

        /// <summary>
        /// A null path marks the top level, so no leading dot.
        /// </summary>
        private static string ConcatenatePropertyPath(string propertyPath, string propertyName) => propertyPath == null 
                ? propertyName 
                : propertyPath + Type.Delimiter + propertyName;
    }
}
