using System;
using System.Net.Http;
using Melvemex.AutoUpdate;

namespace KFEDFDOCDLHKFEBLGLMMCKNHGKGLMOPEBCPE
{
	// The update checker as a service: the main-assembly-deleted event, a handler bound to the
	// checker and the check-or-show call.
	public interface EECOINFFHGBNKINKEJEMJCECFEDHPCOOHDDD
	{
		void BDIBPNANOGELMPDCBOABODOCMGFKAHAEENFK(EventHandler value);

		void IDDPLIILBGJPGMPDOAHCAKAKOLJIDEOCBBEA(EventHandler value);

		DelegatingHandler MPNMPFMDGGJDADGJGDFNAOEBHOGAJGIJFOIH(HttpMessageHandler innerHandler);

		UpdateStatus OONAANDJLFCAOLJEJNBKCPFOLNEONLAPJAGE();
	}
}
