using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    [Obfuscation(Exclude = true)]
    public sealed class PlatformModel
    {
        /// <summary>
        /// Name is validated and then fixed for the life of the object. Version is free text and is
        /// not checked.
        /// </summary>
        public PlatformModel(PlatformNameModel name)
        {
            name.ValidateEnumValue();
            Name = name;
        }

        /// <summary>
        /// Name of a plugin we are extending.
        /// </summary>
        /// <requirement>8295</requirement>
        public PlatformNameModel Name { get; }

        /// <summary>
        /// Version of a plugin Melvemex saber is being installed to.
        /// </summary>
        /// <requirement>8296</requirement>
        public string Version { get; set; }
    }
}
