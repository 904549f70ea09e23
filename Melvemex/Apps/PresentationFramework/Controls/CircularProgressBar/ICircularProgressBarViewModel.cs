namespace Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar
{
    /// <summary>
    /// Circular progress bar view model.
    /// </summary>
    public interface ICircularProgressBarViewModel
    {
    }
}
