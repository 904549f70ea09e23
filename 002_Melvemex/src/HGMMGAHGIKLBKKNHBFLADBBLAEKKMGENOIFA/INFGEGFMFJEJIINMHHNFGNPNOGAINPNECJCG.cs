using System.Windows;

namespace HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA
{
	// The update checker's user-interface settings: how it tells the user something.
	public sealed class INFGEGFMFJEJIINMHHNFGNPNOGAINPNECJCG
	{
		public MessageBoxResult LLHPCKIFFBEOEFDBBDIBMANMHPOBCDFLPLBN(string text, string caption, MessageBoxButton button, MessageBoxImage image)
		{
			return MessageBox.Show(text, caption, button, image);
		}
	}
}
