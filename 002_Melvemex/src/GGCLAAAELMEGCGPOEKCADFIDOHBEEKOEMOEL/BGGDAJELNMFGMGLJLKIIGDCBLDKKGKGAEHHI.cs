using System;

namespace GGCLAAAELMEGCGPOEKCADFIDOHBEEKOEMOEL
{
	// The result of one update check; CommunicationException is set when the check failed.
	internal sealed class BGGDAJELNMFGMGLJLKIIGDCBLDKKGKGAEHHI
	{
		internal Exception CommunicationException { get; set; }

		internal bool IsUpdateAvailable { get; set; }

		internal bool IsMandatory { get; set; }
	}
}
