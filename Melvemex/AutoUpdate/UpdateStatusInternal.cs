namespace Melvemex.AutoUpdate
{
	// The update checker's state.
	internal enum UpdateStatusInternal
	{
		NotChecked,
		CheckNotCompleted,
		NoUpdateAvailable,
		UpdateAvailable,
		UpdateMandatory,
		SkipThisVersion,
		RemindMeInProgress,
		CommunicationException
	}
}
