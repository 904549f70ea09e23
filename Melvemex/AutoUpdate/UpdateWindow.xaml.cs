using System;
using System.Diagnostics;
using System.Windows;

namespace Melvemex.AutoUpdate
{
	// The update dialog; for a mandatory update it offers only the update itself.
	internal partial class UpdateWindow : Window
	{
		private readonly string downloadUrl;

		internal UpdateWindow(string appsName, Version installedVersion, Version availableVersion, string downloadUrl, bool mandatory)
		{
			InitializeComponent();
			this.downloadUrl = downloadUrl;
			Title = appsName;
			MessageText.Text = string.Format("{0} {1} is available (installed: {2}).", appsName, availableVersion, installedVersion);
			if (mandatory)
			{
				SkipButton.Visibility = Visibility.Collapsed;
				RemindButton.Visibility = Visibility.Collapsed;
			}
		}

		private void OnUpdate(object sender, RoutedEventArgs e)
		{
			Process.Start(downloadUrl);
			Close();
		}

		private void OnSkip(object sender, RoutedEventArgs e)
		{
			UpdateEngine.SkipThisVersion = true;
			Close();
		}

		private void OnRemindLater(object sender, RoutedEventArgs e)
		{
			UpdateEngine.RemindMeLater = true;
			Close();
		}
	}
}
