/*
 * Opens a fixed web address in the default browser, but only when the registry lists a handler for
 * HTTP under HKEY_CLASSES_ROOT. Both obsolete overloads ignore their arguments and end at the
 * parameterless method.
 */
using System;
using System.Diagnostics;

namespace Melvemex.Apps.PresentationFramework.Diagnostics
{
    /// <summary>
    /// Presentation abstraction for Process-related operations.
    /// </summary>
    public class DiagnosticsService : IDiagnosticsService
    {
        [System.Obsolete]
        public bool BrowseUrl(string url, string browser)
        {
            return BrowseUrl();
        }

        public bool BrowseUrl()
        {
            bool bRes = false;

            // Only start when a default (Windows) browser is registered.
            string registryPath = @"HTTP\shell\open\command";
            // The default value of this key holds the open command, and a missing key makes the ?.
            // chain give null, which skips the launch.
            string registryValue =
                (string)Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(registryPath)?.GetValue("");
            if (!string.IsNullOrEmpty(registryValue))
            {
                // True only when Process.Start reports that it started a process.
                bRes = Process.Start("https://www.product.example/") != null;
            }
            return bRes;
        }

        [System.Obsolete]
        public bool BrowseUrl(string url, string browser, IntPtr hwndParent)
        {
            return BrowseUrl(url, browser);
        }
    }
}
