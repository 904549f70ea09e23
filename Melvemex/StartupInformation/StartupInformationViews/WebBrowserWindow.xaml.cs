/*
 * Code-behind for a WPF window that only loads its XAML-defined content.
 */
using System.Windows;

namespace StartupInformation.StartupInformationViews
{
	public partial class WebBrowserWindow : Window
	{
		public WebBrowserWindow()
		{
			InitializeComponent();
		}
	}
}
