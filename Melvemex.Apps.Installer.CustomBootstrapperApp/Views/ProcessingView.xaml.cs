using System.Windows.Controls;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Views {
    public partial class ProcessingView : UserControl {
        /// <summary>
        /// Code-behind only loads the XAML; its view model starts the bundle operation.
        /// </summary>
        public ProcessingView() => InitializeComponent();
    }
}
