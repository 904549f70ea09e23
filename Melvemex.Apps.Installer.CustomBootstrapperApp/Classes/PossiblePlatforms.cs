namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Classes
{
    /// <summary>
    /// Platforms the bundle can install for.
    /// </summary>
    public enum PossiblePlatforms
    {
        Acad,
        Revit
    }
}
