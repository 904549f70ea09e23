using System.Windows.Controls;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Views {
    public partial class ProcessAbortedView : UserControl {
        /// <summary>
        /// Code-behind only loads the XAML; shown after a cancel or a refused elevation.
        /// </summary>
        public ProcessAbortedView() => InitializeComponent();
    }
}
