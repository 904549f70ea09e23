/*
 * Holds one shared ResourceDictionary for branding styles. It starts empty from the static
 * constructor, and any caller can replace it through the setter.
 */
using System.Windows;

namespace Melvemex.Apps.PresentationFramework.Styles
{
    public static class BrandingStyles
    {
        private static ResourceDictionary _resourceDictionary;

        public static ResourceDictionary ResourceDictionary
        {
            get => _resourceDictionary;
            set { _resourceDictionary = value; }
        }

        static BrandingStyles()
        {
            _resourceDictionary = new ResourceDictionary();
        }
    }
}
