using System.Windows;

namespace HCCLAPKLDEIPOLGOAEIDMBNECPAFDCBGOAOH
{
	public partial class BCEGIBOMLABFHKKCIPNFMCMFNAFFGJALMAID : Window
	{
		/// <summary>
		/// Hosts a Windows Forms web browser control inside a WPF window.
		/// </summary>
		public BCEGIBOMLABFHKKCIPNFMCMFNAFFGJALMAID()
		{
			InitializeComponent();
		}
	}
}
