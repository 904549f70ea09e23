using System;
using System.IO;
using System.Linq;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Models;
using Microsoft.Win32;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Classes
{
    /// <summary>
    /// Normalizes what the engine leaves behind: the install size of the bundle registration, the
    /// registrations of previous bundles and their package cache.
    /// </summary>
    public class InstallerNormalizationHelper
    {
        private readonly BootstrapperApplicationModel _model;

        public InstallerNormalizationHelper(BootstrapperApplicationModel model)
        {
            _model = model;
        }

        /// <summary>
        /// Installed size in bytes of the APPMSI package, as given in BootstrapperApplicationData.xml; 0 when
        /// it cannot be read.
        /// </summary>
        public long getInstallsizeLong()
        {
            long installSize = 0;
            try
            {
                PackageInfo msiPackage = BundleInfoLoader.Load().Packages.First(x => "APPMSI".Equals(x.Id, StringComparison.OrdinalIgnoreCase));
                installSize = long.Parse(msiPackage.InstalledSize);
            }
            catch (Exception ex)
            {
                _model.LogMessage($"Install size could not be determined: {ex.Message}");
            }
            return installSize;
        }

        /// <summary>
        /// The engine registers the size of every package of the bundle, of which only one MSI is installed;
        /// sets EstimatedSize (in KB) of the bundle registration to the size of that MSI.
        /// </summary>
        public void correctSizeInRegistry()
        {
            string bundleRegPath = $@"{RegistryHelper.RegistrationPath}\{_model.GetBurnVariable("WixBundleProviderKey")}";
            RegistryHive hive = _model.IsInstallPerMachine ? RegistryHive.LocalMachine : RegistryHive.CurrentUser;
            try
            {
                using (RegistryKey bundleReg = RegistryHelper.GetRegistryKey(bundleRegPath, hive, true))
                {
                    if (bundleReg == null)
                    {
                        _model.LogMessage($"Bundle registration {hive}\\{bundleRegPath} not found..no correction in registry size");
                        return;
                    }
                    int estimatedSize = (int)(_model.MsiInstallSize / 1024);
                    bundleReg.SetValue("EstimatedSize", estimatedSize, RegistryValueKind.DWord);
                    _model.LogMessage($"EstimatedSize of {hive}\\{bundleRegPath} set to {estimatedSize} KB");
                }
            }
            catch (Exception ex)
            {
                _model.LogMessage($"Correcting the size in the registry failed : {ex.Message}");
            }
        }

        /// <summary>
        /// Deletes the Add/Remove Programs registrations of the detected bundles other than this one.
        /// </summary>
        public void deleteOldBundleRegistration()
        {
            string currentBundle = _model.GetBurnVariable("WixBundleProviderKey");
            foreach (BundlePackages package in _model.DetectedPackages.Where(x => !x.bundleId.Equals(currentBundle, StringComparison.OrdinalIgnoreCase)))
            {
                RegistryHive hive = package.isperuser.Equals("1") ? RegistryHive.CurrentUser : RegistryHive.LocalMachine;
                try
                {
                    using (RegistryKey regRoot = RegistryHelper.GetRegistryKey(RegistryHelper.RegistrationPath, hive, true))
                    {
                        if (regRoot == null || !regRoot.GetSubKeyNames().Contains(package.bundleId, StringComparer.OrdinalIgnoreCase))
                            continue;
                        regRoot.DeleteSubKeyTree(package.bundleId);
                        _model.LogMessage($"Deleted the old bundle registration {hive}\\{RegistryHelper.RegistrationPath}\\{package.bundleId}");
                    }
                }
                catch (Exception ex)
                {
                    _model.LogMessage($"Deleting the old bundle registration {package.bundleId} failed : {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Deletes the package cache folders left behind by the detected bundles, per user and per machine.
        /// </summary>
        public void removeBundlePackageCache()
        {
            foreach (string bundleId in _model.DetectedPackages.Select(x => x.bundleId).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                foreach (Environment.SpecialFolder root in new[] { Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolder.CommonApplicationData })
                {
                    string cachePath = Path.Combine(Environment.GetFolderPath(root), "Package Cache", bundleId);
                    if (Directory.Exists(cachePath))
                        _model.LogMessages(NativeMethodsHelper.DeleteDirectory(cachePath));
                }
            }
        }
    }
}
