using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Models
{
    /// <summary>
    /// Operation performed by the installer. The values equal those of <see cref="LaunchAction"/>, so the
    /// two are cast into each other; Update has no LaunchAction counterpart and is set by detection.
    /// </summary>
    public enum Operation
    {
        Unknown = (int)LaunchAction.Unknown,
        Help = (int)LaunchAction.Help,
        Layout = (int)LaunchAction.Layout,
        Uninstall = (int)LaunchAction.Uninstall,
        Cache = (int)LaunchAction.Cache,
        Install = (int)LaunchAction.Install,
        Modify = (int)LaunchAction.Modify,
        Repair = (int)LaunchAction.Repair,
        UpdateReplace = (int)LaunchAction.UpdateReplace,
        UpdateReplaceEmbedded = (int)LaunchAction.UpdateReplaceEmbedded,
        Update = 10
    }
}
