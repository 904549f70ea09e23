using System.Windows;

namespace Melvemex.AutoUpdate
{
	// The update checker's user-interface settings: how it tells the user something.
	public sealed class UpdateConfiguration
	{
		public MessageBoxResult ShowMessage(string text, string caption, MessageBoxButton button, MessageBoxImage image)
		{
			return MessageBox.Show(text, caption, button, image);
		}
	}
}
