namespace Melvemex.AutoUpdate
{
	// The update checker as a service.
	public interface IUpdateChecker
	{
	}
}
