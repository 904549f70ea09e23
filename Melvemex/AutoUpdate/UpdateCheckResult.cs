using System;

namespace Melvemex.AutoUpdate
{
	// The result of one update check; CommunicationException is set when the check failed.
	internal sealed class UpdateCheckResult
	{
		internal Exception CommunicationException { get; set; }

		internal bool IsUpdateAvailable { get; set; }

		internal bool IsMandatory { get; set; }
	}
}
