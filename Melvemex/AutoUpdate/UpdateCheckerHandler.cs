using System.Net.Http;

namespace Melvemex.AutoUpdate
{
	// A handler bound to the update checker that hands each request on to the inner handler.
	internal sealed class UpdateCheckerHandler : DelegatingHandler
	{
		private readonly UpdateChecker owner;

		internal UpdateCheckerHandler(UpdateChecker owner, HttpMessageHandler innerHandler)
			: base(innerHandler)
		{
			this.owner = owner;
		}
	}
}
