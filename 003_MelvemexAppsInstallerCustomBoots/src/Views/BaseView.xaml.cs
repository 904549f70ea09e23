using System.Windows;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Views {
    public partial class BaseView : Window {
        /// <summary>
        /// Code-behind only loads the XAML; the window hosts the "AppsRegions" region for all
        /// views.
        /// </summary>
        public BaseView() => InitializeComponent();
    }
}
