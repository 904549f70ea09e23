using System.Windows.Media;

namespace Melvemex.AddIn
{
    /// <summary>
    /// Branding for one localization: names, logos and icons shown in the ribbon and the windows.
    /// </summary>
    public class BrandingLocalization
    {
        public string LocalizationKey { get; set; }

        public string ApplicationName { get; set; }

        public string RibbonAppName { get; set; }

        public ImageSource Logo { get; set; }

        public System.Drawing.Image RibbonLogo { get; set; }

        public System.Drawing.Image RibbonIcon { get; set; }

        public ImageSource ApplicationIcon { get; set; }
    }
}
