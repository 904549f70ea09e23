/*
 * Code-behind for the message control, which only loads its XAML.
 */
using System.Windows.Controls;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Views {
    public partial class GeneralMessageView : UserControl {
        public GeneralMessageView() => InitializeComponent();
    }
}
