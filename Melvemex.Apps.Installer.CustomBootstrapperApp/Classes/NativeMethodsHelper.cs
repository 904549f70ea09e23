using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Classes
{
    public static class NativeMethodsHelper
    {
        private const int MOVEFILE_DELAY_UNTIL_REBOOT = 0x4;

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool MoveFileEx(string lpExistingFileName, string lpNewFileName, int dwFlags);

        /// <summary>
        /// Deletes a directory with all its content. What cannot be deleted now (e.g. a file still locked by
        /// the exiting bundle) is scheduled for deletion at the next reboot. Returns the log messages.
        /// </summary>
        public static List<string> DeleteDirectory(string directoryPath)
        {
            List<string> logMessages = new List<string>();
            logMessages.Add($"Deleting the directory {directoryPath}");
            try
            {
                Directory.Delete(directoryPath, true);
                logMessages.Add("Deletion of the directory completed.");
            }
            catch (Exception ex)
            {
                logMessages.Add($"Deleting the directory failed : {ex.Message}");
                if (!Directory.Exists(directoryPath))
                    return logMessages;

                // Files first, then the directories from the deepest up, as they must be empty when deleted.
                IEnumerable<string> leftovers = Directory.GetFiles(directoryPath, "*", SearchOption.AllDirectories)
                    .Concat(Directory.GetDirectories(directoryPath, "*", SearchOption.AllDirectories).OrderByDescending(x => x.Length))
                    .Concat(new[] { directoryPath });
                foreach (string path in leftovers)
                {
                    try
                    {
                        if (MoveFileEx(path, null, MOVEFILE_DELAY_UNTIL_REBOOT))
                            logMessages.Add($"Scheduled for deletion at reboot : {path}");
                        else
                            logMessages.Add($"Scheduling deletion at reboot failed with error {Marshal.GetLastWin32Error()} : {path}");
                    }
                    catch (Exception nativeEx)
                    {
                        logMessages.Add($"Scheduling deletion at reboot failed : {nativeEx.Message}");
                        break;
                    }
                }
            }
            return logMessages;
        }
    }
}
