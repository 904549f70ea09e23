using System.Security.Principal;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Classes
{
    public static class UacHelper
    {
        /// <summary>
        /// True when the process runs with administrator rights; under UAC an administrator's process holds
        /// them only once elevated.
        /// </summary>
        public static bool IsProcessElevated
        {
            get
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
        }
    }
}
