using System;

namespace Melvemex.AutoUpdate
{
	// Thrown when the main assembly lacks an attribute the update checker needs.
	public sealed class MissingAssemblyAttributeException : Exception
	{
		public MissingAssemblyAttributeException(string message)
			: base(message)
		{
		}
	}
}
