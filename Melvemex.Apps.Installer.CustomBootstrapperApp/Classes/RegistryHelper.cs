using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Classes
{
    /// <summary>
    /// Registry lookups of bundle registrations and of the MSI products related to an upgrade code.
    /// </summary>
    public static class RegistryHelper
    {
        /// <summary>
        /// Add/Remove Programs registration path, relative to a hive root.
        /// </summary>
        public const string RegistrationPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        /// <summary>
        /// Key under which the application registers its bundle packages, one subkey per bundle id, in HKLM
        /// when installed per machine and in HKCU when installed per user.
        /// </summary>
        private const string AppRegistrationPath = @"SOFTWARE\Melvemex";

        /// <summary>
        /// Windows Installer registration of upgrade codes, per machine and per user; the key and value names
        /// are packed GUIDs.
        /// </summary>
        private const string LMUpgradeCodesPath = @"SOFTWARE\Classes\Installer\UpgradeCodes";
        private const string CUUpgradeCodesPath = @"Software\Microsoft\Installer\UpgradeCodes";

        private static readonly RegistryView[] RegistryViews = { RegistryView.Registry64, RegistryView.Registry32 };

        /// <summary>
        /// Gets the bundle packages registered for an application identifier (old application name or bundle
        /// upgrade code); per-machine ones have isperuser "0", per-user ones "1".
        /// </summary>
        public static List<BundlePackages> getBundlePackages(string identifier)
        {
            List<BundlePackages> packages = new List<BundlePackages>();
            if (string.IsNullOrWhiteSpace(identifier))
                return packages;

            foreach (RegistryHive hive in new[] { RegistryHive.LocalMachine, RegistryHive.CurrentUser })
            {
                foreach (RegistryView view in RegistryViews)
                {
                    using (RegistryKey appKey = openSubKey(hive, view, $@"{AppRegistrationPath}\{identifier}"))
                    {
                        if (appKey == null)
                            continue;
                        foreach (string bundleId in appKey.GetSubKeyNames().Where(x => !packages.Any(y => y.bundleId.Equals(x, StringComparison.OrdinalIgnoreCase))))
                        {
                            using (RegistryKey bundleKey = appKey.OpenSubKey(bundleId))
                            {
                                packages.Add(new BundlePackages(bundleId, readString(bundleKey, "ProductCode"), hive == RegistryHive.LocalMachine ? "0" : "1", readString(bundleKey, "Version"), readString(bundleKey, "ProductName")));
                            }
                        }
                    }
                }
            }
            return packages;
        }

        /// <summary>
        /// Gets the product codes of the installed MSI products related to an upgrade code.
        /// </summary>
        public static List<Guid> GetProductCodes(Guid upgradeCode)
        {
            List<Guid> productCodes = new List<Guid>();
            foreach (var location in new[] { (RegistryHive.LocalMachine, LMUpgradeCodesPath), (RegistryHive.CurrentUser, CUUpgradeCodesPath) })
            {
                using (RegistryKey upgradeKey = openSubKey(location.Item1, RegistryView.Registry64, $@"{location.Item2}\{packGuid(upgradeCode)}"))
                {
                    if (upgradeKey == null)
                        continue;
                    foreach (string packedProductCode in upgradeKey.GetValueNames().Where(x => x.Length == 32 && x.All(Uri.IsHexDigit)))
                    {
                        Guid productCode = unpackGuid(packedProductCode);
                        if (!productCodes.Contains(productCode))
                            productCodes.Add(productCode);
                    }
                }
            }
            return productCodes;
        }

        /// <summary>
        /// Reads the cached bundle path of a per-user bundle registration; null when absent.
        /// </summary>
        public static string readCUBundleCachePath(string bundleProviderKey)
        {
            return getRegistryKeyValue(RegistryHive.CurrentUser, $@"{RegistrationPath}\{bundleProviderKey}", "BundleCachePath");
        }

        /// <summary>
        /// Gets the per-machine bundle registrations, in both registry views, whose BundleUpgradeCode holds the
        /// given upgrade code (in braces).
        /// </summary>
        public static List<BundleHKLMRegistration> getPMBundleProductCodesFrmUpgCode(string bundleUpgradeCodeInBraces)
        {
            List<BundleHKLMRegistration> registrations = new List<BundleHKLMRegistration>();
            foreach (RegistryView view in RegistryViews)
            {
                using (RegistryKey uninstallKey = openSubKey(RegistryHive.LocalMachine, view, RegistrationPath))
                {
                    if (uninstallKey == null)
                        continue;
                    foreach (string bundleProductCode in uninstallKey.GetSubKeyNames().Where(x => !registrations.Any(y => y.BundleProductCode.Equals(x, StringComparison.OrdinalIgnoreCase))))
                    {
                        using (RegistryKey bundleKey = uninstallKey.OpenSubKey(bundleProductCode))
                        {
                            if (bundleKey?.GetValue("BundleUpgradeCode") is string[] upgradeCodes && upgradeCodes.Contains(bundleUpgradeCodeInBraces, StringComparer.OrdinalIgnoreCase))
                            {
                                registrations.Add(new BundleHKLMRegistration(bundleProductCode, readString(bundleKey, "BundleVersion"))
                                {
                                    BundleUpgradeCode = bundleUpgradeCodeInBraces,
                                    QuietUninstallString = readString(bundleKey, "QuietUninstallString")
                                });
                            }
                        }
                    }
                }
            }
            return registrations;
        }

        /// <summary>
        /// Reads a string value; null when the key or the value is absent.
        /// </summary>
        public static string getRegistryKeyValue(RegistryHive hive, string subKeyPath, string valueName)
        {
            using (RegistryKey key = GetRegistryKey(subKeyPath, hive, false))
            {
                return key?.GetValue(valueName) as string;
            }
        }

        /// <summary>
        /// Opens a key in the view of the running process, where the engine writes the bundle registration;
        /// null when absent. The caller disposes it.
        /// </summary>
        public static RegistryKey GetRegistryKey(string subKeyPath, RegistryHive hive, bool writable)
        {
            return openSubKey(hive, RegistryView.Default, subKeyPath, writable);
        }

        private static RegistryKey openSubKey(RegistryHive hive, RegistryView view, string subKeyPath, bool writable = false)
        {
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, view))
            {
                return baseKey.OpenSubKey(subKeyPath, writable);
            }
        }

        private static string readString(RegistryKey key, string valueName)
        {
            return Convert.ToString(key?.GetValue(valueName, string.Empty));
        }

        /// <summary>
        /// Windows Installer's packed form of a GUID: the hex digits of each byte of the little-endian byte
        /// order swapped, e.g. {26A34750-966E-...} becomes "05743A62E669...".
        /// </summary>
        private static string packGuid(Guid guid)
        {
            return string.Concat(guid.ToByteArray().Select(b => ((byte)(b << 4 | b >> 4)).ToString("X2")));
        }

        private static Guid unpackGuid(string packedGuid)
        {
            return new Guid(Enumerable.Range(0, 16).Select(i => Convert.ToByte(new string(new[] { packedGuid[2 * i + 1], packedGuid[2 * i] }), 16)).ToArray());
        }
    }
}
