/*
 * A window whose code-behind only loads its XAML, and PresentationService gives it a
 * MessageBoxViewModel as DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melvemex.Apps.PresentationFramework
{
    /// <summary>
    /// Interaction logic for MessageBoxWithHyperlink.xaml
    /// </summary>
    public partial class MessageBoxWithHyperlink : Window
    {
        public MessageBoxWithHyperlink()
        {
            InitializeComponent();
        }
    }
}
