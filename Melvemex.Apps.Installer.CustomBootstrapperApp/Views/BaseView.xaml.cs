using System.Windows;
using Melvemex.Apps.Installer.CustomBootstrapperApp.ViewModels;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Views {
    public partial class BaseView : Window {
        /// <summary>
        /// Loads the XAML and ends the run when the window closes; the window hosts the
        /// "AppsRegions" region for all views.
        /// </summary>
        public BaseView() {
            InitializeComponent();
            Closed += (s, e) => ((BaseViewModel)DataContext).OnWindowClosed.Execute(null);
        }
    }
}
