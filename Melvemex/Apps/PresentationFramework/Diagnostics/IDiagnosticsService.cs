namespace Melvemex.Apps.PresentationFramework.Diagnostics
{
    /// <summary>
    /// Presentation abstraction for Process-related operations.
    /// </summary>
    public interface IDiagnosticsService
    {
    }
}
