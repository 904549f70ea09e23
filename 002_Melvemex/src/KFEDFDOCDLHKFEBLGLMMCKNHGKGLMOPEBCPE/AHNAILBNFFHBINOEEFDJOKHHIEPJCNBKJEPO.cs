using System.Net.Http;

namespace KFEDFDOCDLHKFEBLGLMMCKNHGKGLMOPEBCPE
{
	// A handler bound to the update checker that hands each request on to the inner handler.
	internal sealed class AHNAILBNFFHBINOEEFDJOKHHIEPJCNBKJEPO : DelegatingHandler
	{
		private readonly KHPAEOHDIFHPMENHDLFLPGNPHJIBCHCDMLAL owner;

		internal AHNAILBNFFHBINOEEFDJOKHHIEPJCNBKJEPO(KHPAEOHDIFHPMENHDLFLPGNPHJIBCHCDMLAL owner, HttpMessageHandler innerHandler)
			: base(innerHandler)
		{
			this.owner = owner;
		}
	}
}
