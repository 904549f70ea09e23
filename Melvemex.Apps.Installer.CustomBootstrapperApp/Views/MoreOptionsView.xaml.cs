/*
 * Code-behind for the options control, which only loads its XAML.
 */
using System.Windows.Controls;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Views {
    public partial class MoreOptionsView : UserControl {
        public MoreOptionsView() => InitializeComponent();
    }
}
