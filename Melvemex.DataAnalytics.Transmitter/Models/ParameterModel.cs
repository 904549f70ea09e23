using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    /// Every field is text, including Guid and Value, so nothing is parsed or checked here. Value
    /// holds the parameter's string form whatever its Type.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public sealed class ParameterModel
    {
        /// <summary>
        /// Parameter name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Parameter type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Parameter guid.
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Element ID.
        /// </summary>
        public string ElementId { get; set; }

        /// <summary>
        /// Parameter value.
        /// </summary>
        /// <requirement>7893</requirement>
        public string Value { get; set; }
    }
}
