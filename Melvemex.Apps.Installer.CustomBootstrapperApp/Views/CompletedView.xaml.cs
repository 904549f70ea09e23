/*
 * Code-behind for the completed-step control, which only loads its XAML.
 */
using System.Windows.Controls;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Views {
    public partial class CompletedView : UserControl {
        public CompletedView() => InitializeComponent();
    }
}
