/*
 * Removes earlier per-machine installations of this bundle. The constructor gathers the bundle
 * product codes to remove from three sources: HKLM registrations found by the bundle upgrade code,
 * per-machine packages the model detected, and the model's pending per-machine bundle. It then
 * drops blank codes and the running bundle's own provider key. For each remaining code,
 * UninstallPreviousBundle looks for a quiet uninstall command in HKLM, then in a user hive's
 * registration, then by building one from a file in a package cache folder. It runs that command
 * elevated and, on success, deletes that user's registration and the executable's folder. Progress
 * and most failures are written to the model's log rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Models;
using Microsoft.Win32;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Classes
{
    public class InstallerUnregistrationHelper
    {
        /// <summary>
        /// Supplies the Burn variables, the detected packages and the log that every method here
        /// uses.
        /// </summary>
        private readonly BootstrapperApplicationModel _model;
        /// <summary>
        /// Computed once in the constructor, so packages the model detects later are not picked up.
        /// </summary>
        private readonly List<BundleHKLMRegistration> _oldPMBundlePrdCodes;

        public InstallerUnregistrationHelper(BootstrapperApplicationModel model)
        {
            _model = model;
            _oldPMBundlePrdCodes = getOldPerMachineBundlePrdCodes();
        }

        /// <summary>
        /// Adds up the exit codes of the processes it runs. For example, codes 0 and 1603 return
        /// 1603. A bundle with no command found adds nothing, so a result of 0 means no run failed,
        /// not that every bundle was removed.
        /// </summary>
        public int UninstallPreviousBundle()
        {
            int exitCode = 0;
            foreach (var registration in _oldPMBundlePrdCodes)
            {
                _model.LogMessage($"Removing per machine bundle {registration.BundleProductCode} corresponding to version {registration.BundleVersion}");

                // The first search skips user hives holding an OLDAPPNAME application key, and the
                // fallback skips those holding a BUNDLEUPGRADECODE key. A hit is the
                // RegistrationPath key of the first matching hive, opened writable so the bundle's
                // subtree can be deleted below.
                RegistryKey prevBundleRegHKeyUsers = getPrevPMBndlRegFromHkeyUsers(registration.BundleProductCode, _model.GetBurnVariable("OLDAPPNAME"));

                if (prevBundleRegHKeyUsers == null)
                    prevBundleRegHKeyUsers = getPrevPMBndlRegFromHkeyUsers(registration.BundleProductCode, _model.GetBurnVariable("BUNDLEUPGRADECODE"));

                try
                {
                    // A command already read from the HKLM registration is used as is. Only a
                    // missing one goes through the HKLM, user hive and package cache fallback
                    // chain.
                    string quietUninstallString = registration.QuietUninstallString;

                    if (String.IsNullOrEmpty(quietUninstallString))
                        quietUninstallString = getQuietUninstallString(prevBundleRegHKeyUsers, registration.BundleProductCode);

                    if (!String.IsNullOrWhiteSpace(quietUninstallString))
                    {
                        int uninstallExitCode = ExecuteUninstallProcess(quietUninstallString);
                        exitCode += uninstallExitCode;

                        if (uninstallExitCode == 0)
                        {
                            if (prevBundleRegHKeyUsers != null)
                            {
                                // This cleanup happens only after a zero exit code and only when a
                                // user hive registration was found. A bundle known only from HKLM
                                // leaves both the key and the folder alone here.
                                prevBundleRegHKeyUsers.DeleteSubKeyTree(registration.BundleProductCode);
                                // Takes the executable's folder. For example,
                                // "C:\ProgramData\Package Cache\{code}\setup.exe" gives
                                // "C:\ProgramData\Package Cache\{code}", which is then deleted.
                                FileInfo fileinfo = new FileInfo(getUninstallExecutable(quietUninstallString));
                                _model.LogMessages(NativeMethodsHelper.DeleteDirectory(fileinfo.DirectoryName));
                            }
                        }
                        else
                            _model.LogMessage("Execution of uninstallation process ended with a non zero exit code.");
                    }
                    else
                        _model.LogMessage("QuietUninstallString could not be found...");
                }
                catch(Exception ex)
                {
                    _model.LogMessage($"Exception occured while trying to uninstall bundle upgrade code {registration}. Exception message:{ex.Message}");
                }
                finally
                {
                    // The writable key opened for this bundle is released on every path, including
                    // when the uninstall throws.
                    prevBundleRegHKeyUsers?.Dispose();
                }
            }
            return exitCode;
        }

        /// <summary>
        /// Tries three sources in order and stops at the first non-blank result. It returns null
        /// when all three fail or when any of them throws.
        /// </summary>
        private string getQuietUninstallString(RegistryKey prevBundleRegHKeyUsers, string pmbundleprdcode)
        {
            string quietUninstallStr = null;

            _model.LogMessage("Attempting to get the QuietUninstallString from HKLM");

            try
            {
                quietUninstallStr = readLMQuietUninstallString(pmbundleprdcode);

                if (String.IsNullOrWhiteSpace(quietUninstallStr))
                {
                    _model.LogMessage("QuietUninstallString could not be retrieved from HKLM..Trying to get it from HKEY_USERS");

                    // A null prevBundleRegHKeyUsers makes this lookup fail inside its own try,
                    // which gives null and moves on to building the command from the package
                    // cache.
                    quietUninstallStr = getQuietUninstallStrFromHkeyUsers(prevBundleRegHKeyUsers, pmbundleprdcode);

                    if (String.IsNullOrWhiteSpace(quietUninstallStr))
                    {
                        _model.LogMessage("QuietUninstallString could not be retrieved from HKEY_USERS..Trying to formulate it");
                        _model.LogMessage($"Formulating QuietUninstallString from Product Bundle code: {pmbundleprdcode}");

                        quietUninstallStr = formulateQuietUninstallStringFromPrdCode(pmbundleprdcode);

                        if (!String.IsNullOrWhiteSpace(quietUninstallStr))
                            _model.LogMessage($"Formulated QuietUninstallString: {quietUninstallStr}");
                        else
                            _model.LogMessage("QuietUninstallString could not be formulated");
                    }
                    else
                        _model.LogMessage($"QuietUninstallString: {quietUninstallStr}");
                }
                else
                    _model.LogMessage($"QuietUninstallString: {quietUninstallStr}");
            }
            catch (Exception ex)
            {
                _model.LogMessage("QuietUninstall string could not be found...Error msg:" + ex.Message);
            }

            return quietUninstallStr;
        }
        /// <summary>
        /// Returns the process exit code, or an error code when the process cannot be started.
        /// </summary>
        private int ExecuteUninstallProcess(string quietUninstallStr)
        {
            // Starts at 1 so that an exception other than Win32Exception, thrown before the
            // process runs, still counts as a failure.
            int exitcode = 1;
            try
            {
                _model.LogMessage("Begin execution of uninstallation of previous bundle version");

                // Example: "\"C:\Cache\setup.exe\" /uninstall /quiet" splits into the quoted path,
                // "uninstall" and "quiet". The arguments are rebuilt as "/uninstall /quiet" and
                // become "-uninstall -quiet -burn.related.upgrade PERUSER=0" at the next replace.
                // The replace turns every '/' in the arguments into '-'.
                string[] uninstArgs = quietUninstallStr.Split(new string[] { " /" }, StringSplitOptions.RemoveEmptyEntries);

                ProcessStartInfo ps = new ProcessStartInfo();

                ps.FileName = uninstArgs[0];

                for (int i = 1; i < uninstArgs.Length; i++)
                    ps.Arguments += " /" + uninstArgs[i];

                ps.Arguments = ps.Arguments.TrimStart(' ').Replace('/', '-')+" -burn.related.upgrade"+" PERUSER=0";

                _model.LogMessage($"Filename: {ps.FileName}");
                _model.LogMessage($"Arguments: {ps.Arguments}");

                ps.CreateNoWindow = true;
                // Shell execution with the "runas" verb asks Windows to start the process
                // elevated, which can show a UAC prompt. If the user declines, Start throws a
                // Win32Exception with native code 1223.
                ps.UseShellExecute = true;
                ps.Verb = "runas";
                using (Process p = new Process())
                {
                    p.StartInfo = ps;
                    p.EnableRaisingEvents = true;

                    _model.LogMessage("Starting process..and waiting for it to exit");
                    p.Start();

                    // Waits at most 200,000 ms, which is 200 seconds.
                    p.WaitForExit(200000);

                    _model.LogMessage("Process completed.");

                    exitcode = p.ExitCode;
                }
            }
            catch (Exception ex)
            {
                _model.LogMessage($"Exception occured while uninstalling the previous version: {ex.Message}");
                if (ex.InnerException != null)
                    _model.LogMessage($"Inner Exception message: {ex.InnerException.Message}");

                // The native Win32 error code becomes the result, so a declined elevation (1223)
                // is counted into UninstallPreviousBundle's sum.
                if (ex is Win32Exception)
                    exitcode = (ex as Win32Exception).NativeErrorCode;

            }
            return exitcode;
        }

        /// <summary>
        /// The interpolation wraps the variable in braces, so "ABC" is looked up as "{ABC}". Codes
        /// from the detected packages and the pending bundle are added only when not already
        /// present, compared case-insensitively, and with no HKLM uninstall string.
        /// </summary>
        private List<BundleHKLMRegistration> getOldPerMachineBundlePrdCodes()
        {
            _model.LogMessage("Getting old Per Machine bundle Product codes.");
            List<BundleHKLMRegistration> bundleIds = RegistryHelper.getPMBundleProductCodesFrmUpgCode($"{{{_model.GetBurnVariable("BUNDLEUPGRADECODE")}}}");

            try
            {
                bundleIds.AddRange(_model.DetectedPackages.Where(x => x.isperuser.Equals("0") && !bundleIds.Any(y => y.BundleProductCode.Equals(x.bundleId, StringComparison.OrdinalIgnoreCase))).Select(x => new BundleHKLMRegistration(x.bundleId, x.version)).ToList());

                // The pending bundle is appended even when its code is empty. The filter that
                // follows removes blank codes.
                if (!bundleIds.Any(x => x.BundleProductCode.Equals(_model.DetectedPMBundleToBeProcessed, StringComparison.OrdinalIgnoreCase)))
                    bundleIds.Add(new BundleHKLMRegistration(_model.DetectedPMBundleToBeProcessed, string.Empty));

                // Removing WixBundleProviderKey keeps the running bundle from uninstalling itself.
                // For example, with 4 codes collected, one blank and one equal to the provider
                // key, the log reports "Found 2 invalid bundles".
                var validbundles = bundleIds.Where(x => !string.IsNullOrWhiteSpace(x.BundleProductCode) && !x.BundleProductCode.Equals(_model.GetBurnVariable("WixBundleProviderKey"), StringComparison.OrdinalIgnoreCase)).ToList();

                if (validbundles.Count > 0)
                {
                    _model.LogMessage("Found " + Convert.ToString(bundleIds.Count - validbundles.Count) + " invalid bundles");
                    _model.LogMessage("Following valid bundles will be uninstalled:");
                    validbundles.ForEach(b => _model.LogMessage(b.BundleProductCode + " " + b.BundleVersion));
                }
                else
                    _model.LogMessage("No valid bundle found");

                bundleIds = validbundles;
            }
            catch (Exception ex)
            {

            }
            return bundleIds;

        }

        /// <summary>
        /// A null parent key or a missing subkey throws inside the try, which returns null. The
        /// prefix check adds a trailing separator, so a sibling folder such as "{code}-x" does not
        /// pass. GetFullPath resolves ".." segments before the comparison.
        /// </summary>
        private string getQuietUninstallStrFromHkeyUsers(RegistryKey prevBundleRegHKeyUsers, string pmbundleprdcode)
        {
            string quietUninstallStr = null;
            try
            {
                using (RegistryKey prevBundleReg = prevBundleRegHKeyUsers.OpenSubKey(pmbundleprdcode))
                    quietUninstallStr = (string)(prevBundleReg.GetValue("QuietUninstallString"));

                // Its user can write this value, so it is run elevated only when it starts the bundle cached per machine.
                if (!Path.GetFullPath(getUninstallExecutable(quietUninstallStr)).StartsWith(getPerMachineBundleCache(pmbundleprdcode) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                {
                    _model.LogMessage($"QuietUninstallString from HKEY_USERS does not start the bundle in the per machine package cache: {quietUninstallStr}");
                    quietUninstallStr = null;
                }
            }
            catch (Exception ex)
            {

            }
            return quietUninstallStr;
        }

        /// <summary>
        /// Guid.Parse throws if UPGRADECODEMSI is not a GUID. That call sits outside this method's
        /// try and is caught by getQuietUninstallString.
        /// </summary>
        private string formulateQuietUninstallStringFromPrdCode(string bundlePrdCode)
        {
            List<string> msiprodcodes = RegistryHelper.GetProductCodes(Guid.Parse(_model.GetBurnVariable("UPGRADECODEMSI"))).Select(x=>x.ToString()).ToList();

            _model.LogMessage("Following Msi product codes found :");
            _model.LogMessages(msiprodcodes);


            string quietUninstallStr = null;
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(getPerMachineBundleCache(bundlePrdCode));

                if (!dirInfo.Exists)
                {
                    // Searches the folder above the current user's profile, falling back to
                    // C:\Users. Each user folder with this bundle's cache directory replaces
                    // dirInfo, and the loop stops at the first one for which
                    // checkMsiPackageExistenceInDirectory returns false.
                    DirectoryInfo usersfolder = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));

                    if (usersfolder == null)
                        usersfolder = new DirectoryInfo(@"C:\Users");

                    foreach (var directory in usersfolder.GetDirectories())
                    {
                        try
                        {
                            if (Directory.Exists(Path.Combine(directory.FullName, "AppData\\Local\\Package Cache", bundlePrdCode)))
                            {
                                dirInfo = new DirectoryInfo(Path.Combine(directory.FullName, @"AppData\Local\Package Cache", bundlePrdCode));
                                if (!checkMsiPackageExistenceInDirectory(dirInfo, msiprodcodes))
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }

                // A dirInfo that does not exist makes GetFiles throw DirectoryNotFoundException,
                // which is logged and gives null. Files are matched by the APPNAME prefix first
                // and OLDAPPNAME second, and the first match found is used.
                string prevInstFile = dirInfo.GetFiles(_model.GetBurnVariable("APPNAME") + "*").FirstOrDefault()?.FullName;

                if (String.IsNullOrEmpty(prevInstFile))
                    prevInstFile = dirInfo.GetFiles(_model.GetBurnVariable("OLDAPPNAME") + "*").FirstOrDefault()?.FullName;

                if (!String.IsNullOrWhiteSpace(prevInstFile))
                {
                    // Example: "C:\ProgramData\Package Cache\{code}\Setup.exe" gives
                    // "\"C:\ProgramData\Package Cache\{code}\Setup.exe\" /uninstall /quiet".
                    // ExecuteUninstallProcess later rewrites this into dash-style arguments.
                    quietUninstallStr = "\"" + prevInstFile + "\" /uninstall /quiet";
                    _model.LogMessage($"QuietUninstallString: {quietUninstallStr}");
                }
            }
            catch (Exception ex)
            {
                _model.LogMessage($"Exception occured while trying to formulate the QuietUninstallString: {ex.Message}");
            }
            return quietUninstallStr;
        }

        /// <summary>
        /// Walks the user hives in the 64-bit view and skips their "_Classes" companions. Only a
        /// hive without the application key named by appIdentifier is checked for this bundle's
        /// registration, and the first hit wins. The writable key returned must be disposed by the
        /// caller, and null is returned when nothing is found.
        /// </summary>
        private RegistryKey getPrevPMBndlRegFromHkeyUsers(string bundlePrdCode, string appIdentifier)
        {
            RegistryKey prevBundleRegHKeyUsers = null;
            try
            {
                using (RegistryKey usersBaseKey = RegistryKey.OpenBaseKey(RegistryHive.Users, RegistryView.Registry64))
                {
                    foreach (string subkeyname in usersBaseKey.GetSubKeyNames().Where(x => !x.EndsWith("classes", StringComparison.OrdinalIgnoreCase)))
                    {
                        _model.LogMessage($"Searching in : {subkeyname}");
                        
                        RegistryKey appKey = usersBaseKey.OpenSubKey($@"{subkeyname}\SOFTWARE\Melvemex\{appIdentifier}");
                        appKey?.Dispose();

                        if (appKey == null)
                        {
                            prevBundleRegHKeyUsers = usersBaseKey.OpenSubKey($@"{subkeyname}\{RegistryHelper.RegistrationPath}\{bundlePrdCode.ToLowerInvariant()}");

                            if (prevBundleRegHKeyUsers != null)
                            {
                                prevBundleRegHKeyUsers.Dispose();
                                prevBundleRegHKeyUsers = usersBaseKey.OpenSubKey($@"{subkeyname}\{RegistryHelper.RegistrationPath}\", true);
                                _model.LogMessage($"Found in : {subkeyname}");
                                break;
                            }
                        }
                    }
                    usersBaseKey.Dispose();
                }
            }
            catch (Exception ex)
            {
                _model.LogMessage($"Exception occured while getting HKEY_USERS registries: {ex.Message}");
                if (ex.InnerException != null)
                    _model.LogMessage($"Inner Exception: {ex.InnerException.Message}");
            }

            return prevBundleRegHKeyUsers;
        }

        /// <summary>
        /// Reads QuietUninstallString from HKLM under RegistrationPath\{code} and turns any
        /// exception into null, so a missing key simply moves the caller on to the user hives.
        /// </summary>
        private string readLMQuietUninstallString(string bundleProductCode)
        {
            string quietUninstallStr = null;

            try
            {
                quietUninstallStr = RegistryHelper.getRegistryKeyValue(RegistryHive.LocalMachine, RegistryHelper.RegistrationPath + $@"\{bundleProductCode}", "QuietUninstallString");

            }
            catch (Exception ex)
            {

            }
            return quietUninstallStr;
        }

        /// <summary>
        /// The executable of an uninstall string, without the quotes around it.
        /// </summary>
        private static string getUninstallExecutable(string quietUninstallStr)
        {
            // Example: "\"C:\Cache\setup.exe\" /uninstall" gives "C:\Cache\setup.exe". An empty or
            // null string throws, and both callers catch that.
            return quietUninstallStr.Split(new string[] { " /" }, StringSplitOptions.RemoveEmptyEntries).ElementAt(0).Trim('"');
        }

        /// <summary>
        /// The folder of Burn's per machine package cache that holds the bundle.
        /// </summary>
        private static string getPerMachineBundleCache(string bundlePrdCode)
        {
            // With PROGRAMDATA set to "C:\ProgramData", this gives "C:\ProgramData\Package
            // Cache\{code}". If the variable is unset, Path.Combine throws ArgumentNullException.
            return Path.Combine(Environment.GetEnvironmentVariable("PROGRAMDATA"), "Package Cache", bundlePrdCode);
        }

        /// <summary>
        /// Returns true when any direct subfolder name starts with one of the product codes,
        /// ignoring case. An unreadable folder logs the error and returns false.
        /// </summary>
        private bool checkMsiPackageExistenceInDirectory(DirectoryInfo dirInfo, List<string> msiprodcodes)
        {
            try
            {
                List<string> msiprod = dirInfo.GetDirectories("*", SearchOption.TopDirectoryOnly).Where(x => msiprodcodes.Any(y => x.Name.StartsWith(y, StringComparison.OrdinalIgnoreCase))).Select(x => x.FullName).ToList();

                bool msipackexists = msiprod.Count() > 0;

                if (msipackexists)
                {
                    _model.LogMessage("Related Msi(s) found in the directory " + dirInfo.FullName);
                    _model.LogMessages(msiprod);
                }
                else
                    _model.LogMessage("No related msi found in the directory " + dirInfo.FullName);

                return msipackexists;
            }
            catch (Exception ex)
            {
                _model.LogMessage("Exception occured while trying to fetch msis from the directory " + dirInfo.FullName + ". Exception message: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Static, and returns its log lines instead of writing them, so it can run without a
        /// model. A missing subkey or root key throws, and that is reported as a failure line in
        /// the returned list.
        /// </summary>
        public static List<string> removeLMBundleReg(string bundleProductCode)
        {
            List<string> logMessages = new List<string>();

            logMessages.Add("Removing the HKLM Bundle Registries which were added during Bundle Registration");

            try
            {
                logMessages.Add($"Deleting the key {"HKLM"+RegistryHelper.RegistrationPath}");
                RegistryKey regRoot = RegistryHelper.GetRegistryKey(RegistryHelper.RegistrationPath, RegistryHive.LocalMachine, true);
                regRoot.DeleteSubKeyTree(bundleProductCode);
                regRoot.Dispose();
                logMessages.Add("Deletion of Bundle registries completed.");
            }
            catch (Exception ex)
            {
                logMessages.Add($"Removing the HKLM Bundle Registries failed : {ex.Message}");
                if (ex.InnerException != null)
                    logMessages.Add($"Inner exception : {ex.InnerException.Message}");
            }
            return logMessages;
        }
    }
}
