namespace Melvemex.Apps.PresentationFramework
{
    /// <summary>
    /// Common base of the presentation services.
    /// </summary>
    public abstract class PresentationServiceBase
    {
    }
}
