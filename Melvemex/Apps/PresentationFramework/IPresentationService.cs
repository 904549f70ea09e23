namespace Melvemex.Apps.PresentationFramework
{
    /// <summary>
    /// Presentation abstraction for Window-related operations.
    /// </summary>
    public interface IPresentationService
    {
    }
}
