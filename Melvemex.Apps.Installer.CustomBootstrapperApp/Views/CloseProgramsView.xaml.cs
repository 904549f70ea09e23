using System.Windows.Controls;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Views {
    public partial class CloseProgramsView : UserControl {
        /// <summary>
        /// Code-behind only loads the XAML; shown while Revit or AutoCAD must be closed first.
        /// </summary>
        public CloseProgramsView() => InitializeComponent();
    }
}
