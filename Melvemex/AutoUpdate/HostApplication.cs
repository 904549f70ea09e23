using System;

namespace Melvemex.AutoUpdate
{
	// The host application; its main window owns the update dialogs.
	public sealed class HostApplication
	{
		public HostApplication(IntPtr mainWindowHandle)
		{
			MainWindowHandle = mainWindowHandle;
		}

		public IntPtr MainWindowHandle { get; }
	}
}
