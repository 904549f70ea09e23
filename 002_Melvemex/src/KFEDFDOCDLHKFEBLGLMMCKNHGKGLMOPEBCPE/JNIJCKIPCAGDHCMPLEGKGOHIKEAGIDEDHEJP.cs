using System;

namespace KFEDFDOCDLHKFEBLGLMMCKNHGKGLMOPEBCPE
{
	// The host application; its main window owns the update dialogs.
	public sealed class JNIJCKIPCAGDHCMPLEGKGOHIKEAGIDEDHEJP
	{
		public JNIJCKIPCAGDHCMPLEGKGOHIKEAGIDEDHEJP(IntPtr mainWindowHandle)
		{
			MainWindowHandle = mainWindowHandle;
		}

		public IntPtr MainWindowHandle { get; }
	}
}
