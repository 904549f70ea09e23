namespace KFEDFDOCDLHKFEBLGLMMCKNHGKGLMOPEBCPE
{
	// The update checker as a service.
	public interface EECOINFFHGBNKINKEJEMJCECFEDHPCOOHDDD
	{
	}
}
