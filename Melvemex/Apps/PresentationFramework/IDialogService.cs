namespace Melvemex.Apps.PresentationFramework
{
    /// <summary>
    /// Presentation abstraction for dialogs.
    /// </summary>
    public interface IDialogService
    {
    }
}
