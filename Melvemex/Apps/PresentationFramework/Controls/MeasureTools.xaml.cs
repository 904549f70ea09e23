/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content.
 */
namespace Melvemex.Apps.PresentationFramework.Controls
{
    using System.Windows.Controls;

    public partial class MeasureTools : UserControl
    {
        public MeasureTools()
        {
            InitializeComponent();
        }
    }
}
