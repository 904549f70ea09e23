namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Models
{
    /// <summary>
    /// State of the installer; Cancelled makes the engine callbacks return Result.Cancel.
    /// </summary>
    public enum InstallState
    {
        Initializing,
        Applying,
        Cancelled
    }
}
