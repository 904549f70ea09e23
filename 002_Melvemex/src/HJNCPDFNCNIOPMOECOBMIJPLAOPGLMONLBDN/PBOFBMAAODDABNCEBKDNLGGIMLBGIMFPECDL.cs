using System;

namespace HJNCPDFNCNIOPMOECOBMIJPLAOPGLMONLBDN
{
	// Thrown when the main assembly lacks an attribute the update checker needs.
	public sealed class PBOFBMAAODDABNCEBKDNLGGIMLBGIMFPECDL : Exception
	{
		public PBOFBMAAODDABNCEBKDNLGGIMLBGIMFPECDL(string message)
			: base(message)
		{
		}
	}
}
