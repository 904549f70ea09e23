/*
 * Code-behind for the install control, which only loads its XAML.
 */
using System.Windows.Controls;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Views {
    public partial class InstallView : UserControl {
        public InstallView() => InitializeComponent();
    }
}
