namespace Melvemex.AutoUpdate
{
	// What a check-or-show call did.
	public enum UpdateStatus
	{
		Handled,
		Mandatory,
		CheckInProgress
	}
}
