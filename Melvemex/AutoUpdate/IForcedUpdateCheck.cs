namespace Melvemex.AutoUpdate
{
	// Forces a new check whatever the current state.
	internal interface IForcedUpdateCheck
	{
		void ForceCheck();
	}
}
