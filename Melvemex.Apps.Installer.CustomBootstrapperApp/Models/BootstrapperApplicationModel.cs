using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Prism.Mvvm;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Classes;
using Melvemex.Apps.Installer.Helpers.ModelHelper;
using Melvemex.Apps.Installer.InstallerDataAnalytics;
using Melvemex.DataAnalytics.Transmitter;
using Melvemex.DataAnalytics.Transmitter.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using MsiInstallState = Microsoft.Deployment.WindowsInstaller.InstallState;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Models
{
    /// <summary>
    /// Encapsulates all of the model data for the application and provides with additional logic to calculate certain installer variables on demand.
    /// </summary>
    public class BootstrapperApplicationModel : BindableBase
    {               
        #region Private Variables

        /// <summary>
        /// Hwnd of the Installer Window
        /// </summary>
        IntPtr hwnd;

        /// <summary>
        /// Holds the current install state, which is bound to the display.
        /// </summary>
        private InstallState _state;

        /// <summary>
        /// Flag indicating if msi detection is required. It may not be required in some scenarios.
        /// </summary>
        private bool isMsiDetectionRequired = true;

        /// <summary>
        /// Msi package id which should be planned
        /// </summary>
        private string packageToBePlanned = "APPMSI";

        /// <summary>
        /// Helper class for AppsBaseVersions to determine if application closure is required.
        /// </summary>
        private readonly AppsBaseVersions _appsBaseVersions;

        /// <summary>
        /// Path to the bootstrap application cache from WixBundleOriginalSourceFolder
        /// </summary>
        private string originalBundleCachePath = string.Empty;

        /// <summary>
        /// Helper class for Normalizing the Installer.
        /// </summary>
        private readonly InstallerNormalizationHelper _normalizationHelper;

        /// <summary>
        /// Helper class for methods related to the model.
        /// </summary>
        private readonly BAModelHelper _modelHelper;

        /// <summary>
        /// Transmitter client instance for the Installer Data Analytics Transmitter.
        /// </summary>
        private readonly IDataAnalyticsTransmitter _transmitter;

        /// <summary>
        /// List of features found installed in the registry.
        /// </summary>
        private List<string> _featuresInstalled;
        #endregion

        #region Properties

        /// <summary>
        /// Reference to the Bootstrapper Application
        /// </summary>
        public AppsBootstrapperApplication AppsBootstrapperApplication { get; private set; }

        /// <summary>
        /// List of detected Packages from the registry based on upgradecode(old upgradecode or latest)
        /// </summary>
        public List<BundlePackages> DetectedPackages { get; private set; }

        /// <summary>
        /// List of packages found in the registry which only correspond to Msi but no longer exist withing the corresponding bundle.
        /// </summary>
        public List<MsiOnlyPackages> DetectedMsiOnlyPackages { get; private set; }

        /// <summary>
        /// List of Platforms that are not currently installed (i.e, only NEW Platforms) based on user selection.
        /// </summary>
        public List<string> NewPlatforms { get; private set; }

        /// <summary>
        /// List of Platforms that are available for installation. This differs from NewPlatforms as
        /// this will contain even the already installed Platforms as long as they are selected while running update.
        /// </summary>
        public List<string> AvailablePlatforms { get; private set; }

        /// <summary>
        /// Version of the application if already installed
        /// </summary>
        public string InstalledVersion { get; private set; }
        
        /// <summary>
        /// Indicator to determine if the application is already installed.
        /// </summary>
        public bool IsAppAlreadyInstalled { get; private set; }

        /// <summary>
        /// Indicator to determine if the installation is going to be per machine.
        /// </summary>
        public bool IsInstallPerMachine { get; set; }

        /// <summary>
        /// Indicator to determine if the scenario is upgrade.
        /// </summary>
        public bool IsUpgradeScenario { get; private set; }

        /// <summary>
        /// Indicator to determine if the scenario is downgrade.
        /// </summary>
        public bool IsDowngradeScenario { get; private set; }

        /// <summary>
        /// Indicator to determine if the scenario is repair.
        /// </summary>
        public bool IsRepairScenario { get; private set; }

        /// <summary>
        /// Indicator to determine the operation to be performed.
        /// </summary>
        public Operation Operation { get; private set; }

        /// <summary>
        /// Indicator to determine if Autocad is the part of Bundle.
        /// </summary>
        public bool IncludeAutocad { get; private set; }

        /// <summary>
        /// Indicator to determine if Revit is the part of Bundle.
        /// </summary>
        public bool IncludeRevit { get; private set; }

        /// <summary>
        /// The location where the current application is installed.
        /// </summary>
        public string InstalledLocation { get; private set; }

        /// <summary>
        /// Indicator to determine if Revit installation is selected by user.
        /// </summary>
        public bool IsRevitSelected { get; set; }

        /// <summary>
        /// Indicator to determine if Autocad installation is selected by user.
        /// </summary>
        public bool IsAutocadSelected { get; set; }

        /// <summary>
        /// Indicator to determine if bundle requires Acad Revit to be closed to proceed forward.
        /// </summary>
        public bool IsCloseApplicationsRequired { get; private set; }

        /// <summary>
        /// Indicator to determine if Installer has detected a Bundle successfully.
        /// </summary>
        public bool IsRelatedBundleFound { get; private set; }

        /// <summary>
        /// Property to hold the product code of bundle to be processed.
        /// </summary>
        public string DetectedPMBundleToBeProcessed { get; private set; }

        /// <summary>
        /// ExitStatus of Previous Installation Uninstallation
        /// </summary>
        public int PreviousUninstallExitCode { get; set; }

        /// <summary>
        /// Property indicating current installer state.
        /// </summary>
        public InstallState State
        {
            get
            {
                return _state;
            }
            set
            {
                SetProperty(ref _state, value);
            }
        }

        /// <summary>
        /// Indicator to determine if installation was successful.
        /// </summary>
        public int FinalResult { get; set; }

        /// <summary>
        /// Gets Whether it is a silent installation or not.
        /// </summary>
        public bool IsSilentInstallation { get; private set; }

        /// <summary>
        /// Size in bytes of the Msi Installation, as read from BootstrapperApplicationData.xml
        /// </summary>
        public long MsiInstallSize { get; private set; }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="appsBA">Instance of <see cref="BootstrapperApplication"/> class.</param>
        public BootstrapperApplicationModel(AppsBootstrapperApplication appsBA)
        {
            State = InstallState.Initializing;
            IsRelatedBundleFound = false;
            this.AppsBootstrapperApplication = appsBA;

            _modelHelper = new BAModelHelper();

            //Event Subscriptions
            InitializeEvents();

            //Instantiate NormalizationHelper
            _normalizationHelper = new InstallerNormalizationHelper(this);

            _appsBaseVersions = new AppsBaseVersions();

            _featuresInstalled = new List<string>();

            //Instantiate Msi package list.
            NewPlatforms = new List<string>();
            AvailablePlatforms = new List<string>();

            //Instantiate the transmitter instance
            _transmitter = new InstallerDATransmitter(GetBurnVariable("APPCLIENTID"), GetBurnVariable("VERSIONAPP")).InstallerDATransmitterClient;

            //Get Installed Packages based on UpgradeCode(s)
            getInstalledPackages();

            //Get the Msi only packages (these exist from previous releases when there were msi only packages and now there are only bundles)
            getMsiOnlyPackages();

            //Parse Command Line to get the variables
            ParseCommandLineVariables();            

            // The Burn LaunchAction is cast straight to Operation. Later detection handlers may
            // overwrite it with Update or Repair.
            this.Operation = (Operation)appsBA.Command.Action;

            //Initially setting Hwnd to zero
            hwnd = IntPtr.Zero;

            //Initializing existing application directory variable.
            InstalledLocation = string.Empty;
            InstalledVersion = string.Empty;
            // Any display mode other than Full, such as None or Passive, is treated as silent.
            // Silent mode makes DetectComplete plan and apply without the UI.
            IsSilentInstallation = appsBA.Command.Display != Display.Full;

            IsDowngradeScenario = IsRepairScenario = IsUpgradeScenario = IsAppAlreadyInstalled = false;

            //Initialize the install type to true by default (i.e PerUser=0)
            IsInstallPerMachine = GetBurnVariable("PERUSER").Equals("0");

            //Set IncludeAutocad state
            IncludeAutocad = GetBurnVariable("INCLUDEACAD").Equals("true", StringComparison.OrdinalIgnoreCase);
            // The per-platform selection is honoured only when that platform is included in the
            // bundle.
            IsAutocadSelected = IncludeAutocad && GetBurnVariable("INSTALLPLUGINFORACAD").Equals("1");

            //Set IncludeRevit state
            IncludeRevit = GetBurnVariable("INCLUDEREVIT").Equals("true", StringComparison.OrdinalIgnoreCase);
            IsRevitSelected = IncludeRevit && GetBurnVariable("INSTALLADDINFORREVIT").Equals("1");            

            try
            {
                // Any failure while reading the variable leaves the flag false.
                // DetectRelatedBundle or DetectRelatedMsi may still set it to true later.
                IsCloseApplicationsRequired = GetBurnVariable("PLATFORMRESTARTREQD").Equals("yes", StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                IsCloseApplicationsRequired = false;
            }

            MsiInstallSize = _normalizationHelper.getInstallsizeLong();

            // An ARP-resumed run or an uninstall gets no DetectRelatedBundle callback for this
            // bundle, so the installed state is rebuilt from the bundle's own provider key.
            if (this.Operation == Operation.Uninstall || appsBA.Command.Resume == ResumeType.Arp)
            {
                //We need to recalculate manually because related bundle will not be detected in the scenarios uninstall,modify,repair via ARP.
                reCalcVariables();
            }
            else
            {
                // For a normal launch, only a per-machine bundle of the same version launched with
                // Modify is resolved here. Everything else waits for the detect callbacks.
                checkPerMachineRepair();
            }
        }

        #region Event Subscriptions and Handlers

        /// <summary>
        /// Defines the subscriptions
        /// </summary>
        private void InitializeEvents()
        {
            //Detection events subscriptions            
            AppsBootstrapperApplication.DetectRelatedMsiPackage += new EventHandler<DetectRelatedMsiPackageEventArgs>(DetectRelatedMsi);
            AppsBootstrapperApplication.DetectRelatedBundle += new EventHandler<DetectRelatedBundleEventArgs>(DetectRelatedBundle);
            AppsBootstrapperApplication.DetectComplete += new EventHandler<DetectCompleteEventArgs>(DetectComplete);

            //Planning event subscriptions
            AppsBootstrapperApplication.PlanMsiFeature += new EventHandler<PlanMsiFeatureEventArgs>(PlanMsiFeature);            
            AppsBootstrapperApplication.PlanPackageBegin += new EventHandler<PlanPackageBeginEventArgs>(PlanPackageBegin);
            AppsBootstrapperApplication.PlanComplete += new EventHandler<PlanCompleteEventArgs>(PlanComplete);

            //Apply event subscriptions
            AppsBootstrapperApplication.ApplyComplete += new EventHandler<ApplyCompleteEventArgs>(ApplyComplete);

            //Register subscription
            AppsBootstrapperApplication.RegisterComplete += new EventHandler<RegisterCompleteEventArgs>(RegisterComplete);

            //Detect MSI Feature subscription
            AppsBootstrapperApplication.DetectMsiFeature += _modelHelper.DetectMsiFeature;

            //Execute Package subscription
            AppsBootstrapperApplication.ExecutePackageComplete += new EventHandler<ExecutePackageCompleteEventArgs>(ExecutePackageComplete);
        }

        private void ExecutePackageComplete(object sender, ExecutePackageCompleteEventArgs e)
        {
            LogMessage("Execute package complete");
            LogMessage("Status " + e.Status.ToString());
            LogMessage("Operation " + Operation.ToString());
            LogMessage("Package Id " + e.PackageId);
            LogMessage("IsSilentInstallation " + IsSilentInstallation);

            // The previous bundle is removed only after the main MSI succeeds during a silent
            // update. Interactive updates do not go through this path.
            if (e.PackageId.Equals("APPMSI",StringComparison.OrdinalIgnoreCase) && e.Status == 0 && IsSilentInstallation && Operation == Operation.Update)
            {
                LogMessage("MSI package APPMSI sucessfully processed.. Attempting to remove the previous version..");

                LogMessage("Attempting to uninstall previous version...");
                PreviousUninstallExitCode = new InstallerUnregistrationHelper(this).UninstallPreviousBundle();

                LogMessage($"Previous version uninstallation status(exitcode): {PreviousUninstallExitCode}");
            }
        }

        private void getMsiOnlyPackages()
        {
            //Now go get the msi only packages based on detected UpgradeCode
            string msiupgradecode = GetBurnVariable("UPGRADECODEMSI");

            DetectedMsiOnlyPackages = new List<MsiOnlyPackages>();

            try
            {

                foreach (Guid productCode in getProductCodesFromUpgradeCode(msiupgradecode))
                {

                    var candidatePrdCode = productCode.ToString();

                    // Guid.ToString() with no format argument never includes braces, so every code
                    // found here is wrapped as "{…}" before it is compared with the
                    // registry-detected bundle product codes.
                    if (!candidatePrdCode.StartsWith("{") && !candidatePrdCode.EndsWith("}"))
                    {
                        LogMessage($"Normalizing Product Code: {candidatePrdCode}");
                        candidatePrdCode = "{" + candidatePrdCode + "}";
                    }

                    // Product codes that already belong to a detected bundle are skipped, so this
                    // list holds only products installed by a bare MSI with no owning bundle.
                    if (!DetectedPackages.Any(x => x.productcode.Equals(candidatePrdCode,StringComparison.OrdinalIgnoreCase)))
                    {
                        var productInst = new ProductInstallation(candidatePrdCode);

                        if(productInst.IsInstalled)
                        {
                            // The per-user flag is stored as a string: "0" when the product was
                            // advertised per machine, "1" otherwise. This matches the isperuser
                            // values used for BundlePackages.
                            DetectedMsiOnlyPackages.Add(new MsiOnlyPackages(msiupgradecode, candidatePrdCode, productInst.AdvertisedPerMachine ? "0" : "1", productInst.ProductVersion.ToString()));
                        }
                    }
                }

                if (DetectedMsiOnlyPackages.Count > 0)
                {
                    LogMessage($"Following Msi only packages found for UpgradeCode {msiupgradecode}");
                    foreach (var msiOnlyPackage in DetectedMsiOnlyPackages)
                    {
                        LogMessage($"{msiOnlyPackage.msiproductcode}, PerUser {msiOnlyPackage.isperuser}, Version {msiOnlyPackage.version}.");
                    }
                }
                else
                {
                    LogMessage("No Msi only packages found");
                }

            }
            catch (Exception ex)
            {
                LogMessage($"Exception occured while determining the Msi only packages: {ex.Message}");
                if(ex.InnerException != null)
                {
                    LogMessage($"Inner Exception: {ex.InnerException.Message}");
                }
            }

            

        }

        /// <summary>
        /// Gets the list of installed packages.
        /// </summary>
        private void getInstalledPackages()
        {
            DetectedPackages = new List<BundlePackages>();

            //Check for registry - Old bundle name.
            DetectedPackages.AddRange(RegistryHelper.getBundlePackages(GetBurnVariable("OLDAPPNAME")));

            DetectedPackages.AddRange(RegistryHelper.getBundlePackages(GetBurnVariable("BUNDLEUPGRADECODE")));


            if (DetectedPackages.Count > 0)
            {
                LogMessage("Following Packages were detected");
                foreach (BundlePackages package in DetectedPackages)
                {
                    LogMessage($"BundleID: {package.bundleId} , ProductCode: {package.productcode}, Version: {package.version}, PerUser: {package.isperuser}.");

                }
            }
            else
            {
                LogMessage("No packages were detected from the registries");
            }
        }

        private void reCalcVariables()
        {
            LogMessage("Recalculating variables...");
            //Previous installation exists. 
            IsAppAlreadyInstalled = true;
            //Get the Wix BundleProviderKey
            string bundleRegistryKey = GetBurnVariable("WixBundleProviderKey");
            LogMessage($"WixBundleProviderKey is {bundleRegistryKey}");

            calcVariablesFromBundleID(bundleRegistryKey, false);

            // Reaching this point means a previous installation exists, so a plain Install request
            // is turned into Repair. Uninstall and other operations stay as they are.
            Operation = Operation == Operation.Install ? Operation.Repair : Operation;
            LogMessage("Recalculation of variables completed.");
        }   

        private void reCalcSelectedPlatforms(ProductInstallation installedProduct)
        {
            // A product with no features leaves the selections set in the constructor unchanged.
            if(installedProduct.Features.Count() > 0)
            {
                LogMessage($"Found {installedProduct.Features.Count().ToString()} installed features ");

                // SingleOrDefault throws if two features share a name. If the feature is missing,
                // the result is null, because the nullable projection returns its default.
                MsiInstallState? featRevitState = installedProduct.Features.Where(x => x.FeatureName.Equals("FeatureRevit")).Select(x => x.State).SingleOrDefault();

                LogMessage($"FeatureRevit state {(featRevitState.HasValue? featRevitState.ToString() : "Null")} ");

                MsiInstallState? feat20R22State = installedProduct.Features.Where(x => x.FeatureName.Equals("FeatureR20R22")).Select(x => x.State).SingleOrDefault();

                LogMessage($"FeatureR20R22 state {(feat20R22State.HasValue ? feat20R22State.ToString() : "Null")} ");

                MsiInstallState? feat20R23State = installedProduct.Features.Where(x => x.FeatureName.Equals("FeatureR20R23")).Select(x => x.State).SingleOrDefault();
                LogMessage($"FeatureR20R23 state {(feat20R23State.HasValue ? feat20R23State.ToString() : "Null")} ");

                MsiInstallState? featAcadState = installedProduct.Features.Where(x => x.FeatureName.Equals("FeatureAcad")).Select(x => x.State).SingleOrDefault();
                LogMessage($"FeatureAcad state {(featAcadState.HasValue ? featAcadState.ToString() : "Null")} ");

                // Only the Local state counts. Advertised or absent features leave Revit
                // unselected.
                IsRevitSelected = featRevitState.HasValue && featRevitState.Value == MsiInstallState.Local ;

                // AutoCAD counts as selected if any one of the three AutoCAD-related features is
                // installed locally. A feature that is absent or in any state other than Local
                // counts as not selected.
                IsAutocadSelected = (feat20R22State.HasValue && feat20R22State.Value == MsiInstallState.Local) || 
                    (feat20R23State.HasValue && feat20R23State.Value == MsiInstallState.Local) || 
                    (featAcadState.HasValue && featAcadState.Value == MsiInstallState.Local);
            }
        }

        private void checkPerMachineRepair()
        {
            LogMessage("Checking if Per-Machine repair scenario detection required.");

            if(AppsBootstrapperApplication.Command.Action == LaunchAction.Modify && DetectedPackages.Count > 0 && !IsDowngradeScenario)
            {
                // This matches only the entry for the running bundle's own provider key, at
                // exactly this bundle's version, installed per machine ("0"). That is a
                // same-version repair, for example when a different user launches the installer.
                BundlePackages permachinePackage = DetectedPackages.Find(x => x.bundleId.Equals(GetBurnVariable("WixBundleProviderKey"), StringComparison.OrdinalIgnoreCase) && x.version.Equals(GetBurnVariable("VERSIONAPP"), StringComparison.OrdinalIgnoreCase) && x.isperuser.Equals("0") );

                LogMessage("Per-machine package detected..Checking if the installer of the installed bundle is being executed ");

                if (permachinePackage != null)
                {
                    LogMessage("PerMachine repair scenario detected when running installer by another user..Determining parameters from the Msi..");

                    if(!string.IsNullOrWhiteSpace(permachinePackage.productcode))
                    {
                        LogMessage($"MSI package with product code {permachinePackage.productcode} installed as a part of bundle with product code {permachinePackage.bundleId}");
                        //Previous installation exists. 
                        LogMessage("App is already installed.");
                        IsAppAlreadyInstalled = true;
                        detParamsFromMsiProdCode(permachinePackage.productcode);

                        // Inside this branch the action is always Modify, so Operation always
                        // becomes Repair here.
                        Operation = AppsBootstrapperApplication.Command.Action == LaunchAction.Modify ? Operation.Repair : Operation;
                        LogMessage($"Operation new value is {Operation}");
                        LogMessage("No further Msi detection is required..");
                        // Turning this off makes DetectRelatedMsi ignore later callbacks, so the
                        // values taken from the MSI are not overwritten.
                        isMsiDetectionRequired = false;
                        return;
                    }
                }
            }
            else
            {
                LogMessage("No Per-Machine repair scenario detection required.");
            }
        }

        private List<Guid> getProductCodesFromUpgradeCode(string strUpgradeCode)
        {
            LogMessage($"Getting product codes for Upgrade code {strUpgradeCode}.");            

            List <Guid> productCodes = RegistryHelper.GetProductCodes(Guid.Parse(strUpgradeCode));

            LogMessage($"Following product codes found for Upgrade code {strUpgradeCode}.");

            foreach (Guid productcode in productCodes)
            {
                LogMessage(productcode.ToString());
            }

            return productCodes;
        }

        /// <summary>
        /// Parses the command line and sets the burn variables related to MSI.
        /// </summary>
        private void ParseCommandLineVariables()
        {
            LogMessage("Parsing Command line started");

            try
            {
                // Arguments starting with "-" are Burn switches. Only KEY=VALUE tokens are copied
                // into engine variables.
                if (this.AppsBootstrapperApplication != null)
                    foreach (var arg in AppsBootstrapperApplication.Command.GetCommandLineArgs().Where(x => !x.StartsWith("-") && x.Contains("=")).ToList())
                    {
                        // Only the first two pieces are used. For "A=b=c", A is set to "b". An
                        // argument like "A=" sets A to an empty string.
                        var keyvalue = arg.Split('=');
                        try
                        {
                            LogMessage("Attempting to set Variable " + keyvalue[0] + " to " + keyvalue[1]);
                            SetBurnVariable(keyvalue[0], keyvalue[1]);
                            LogMessage("Sucessfully set Variable " + keyvalue[0] + " to " + keyvalue[1]);
                        }
                        catch (Exception ex)
                        {
                            LogMessage("Attempt failed..proceeding to the next value. Error message "+ ex.Message);
                        }
                    }
            }
            catch
            {
            }
            LogMessage("Parsing Command line completed");
        }

        private void calcVariablesFromBundleID(string bundleId, bool msiDetectionReq)
        {
            //Defaulting Msi Product Code to empty in case no package is found.
            string productCode = string.Empty;

            //First get the Msi product code based on the bundle id.
            BundlePackages permachinePackage = DetectedPackages.Find(y => (y.bundleId.Equals(bundleId, StringComparison.OrdinalIgnoreCase) && y.isperuser.Equals("0")));
            if(permachinePackage !=null)
            {
                productCode = permachinePackage.productcode;
            }
            else
            {
                BundlePackages peruserPackage = DetectedPackages.Find(y => (y.bundleId.Equals(bundleId, StringComparison.OrdinalIgnoreCase) && y.isperuser.Equals("1")));
                if (peruserPackage != null)
                {
                    productCode = peruserPackage.productcode;
                }
            }

            // When no product code is found, isMsiDetectionRequired keeps its current value, so
            // related-MSI detection still runs.
            if (!string.IsNullOrWhiteSpace(productCode))
            {
                LogMessage($"MSI package with product code {productCode} installed as a part of bundle with product code {bundleId}");

                //Calculate Installdir, PerUser , Version and Features based on Msi Product code
                detParamsFromMsiProdCode(productCode);                

                //Set the value of the Msi Detection determined based on the parameter
                isMsiDetectionRequired = msiDetectionReq;
            }
            else
            {
                LogMessage($"MSI package could not be determined for bundle with product code {bundleId}");
            }
        }
        /// <summary>
        /// Method to calculate installdir,peruser,version and feature variables from product code
        /// </summary>
        /// <param name="msiprodcode">Msi product code</param>
        private void detParamsFromMsiProdCode(string msiprodcode)
        {
            //Normalize the Product code to check under registry (if required) and check for installed information
            if (!msiprodcode.StartsWith("{") && !msiprodcode.EndsWith("}"))
            {
                LogMessage($"Normalizing Product Code: {msiprodcode}");
                msiprodcode = "{" + msiprodcode + "}";
            }
            // The product code is upper-cased before the lookup, so the registry-style key matches
            // regardless of how the bundle entry stored it.
            ProductInstallation existingApplication = new ProductInstallation(msiprodcode.ToUpperInvariant());

            InstalledVersion = existingApplication.ProductVersion.ToString();
            LogMessage($"App is installed in directory : {existingApplication.InstallLocation}");

            InstalledLocation = existingApplication.InstallLocation;

            //Get the list of Platforms
            if (existingApplication.Features != null)
            {
                // Only features listed in FtrPlatforms are kept. DetectComplete compares these
                // against the available platforms to work out NewPlatforms.
                _featuresInstalled = existingApplication.Features.Select(v => v.FeatureName).Where(f => _modelHelper.FtrPlatforms.Contains(f)).ToList();
            }

            LogMessage("Getting the selected Platforms");
            reCalcSelectedPlatforms(existingApplication);

            // The install scope reported by the installed MSI overrides the PERUSER-based default
            // set in the constructor.
            IsInstallPerMachine = existingApplication.AdvertisedPerMachine;
            LogMessage($"App installed per machine :{IsInstallPerMachine.ToString()}");
        }        
        #endregion

        #region Burn Event Handlers

        private void RegisterComplete(object sender, RegisterCompleteEventArgs e)
        {
            //Need to get bundlecache path here since cache may not be initialized during initialization
            originalBundleCachePath = RegistryHelper.readCUBundleCachePath(GetBurnVariable("WixBundleProviderKey"));

            //Need to correct the registry version here as well since downgrade may not trigger apply
            if(Operation != Operation.Uninstall)
            {
                // This runs at register time, not at apply time, because a downgrade may never
                // reach apply. Uninstall skips it, since the entry is being removed.
                _normalizationHelper.correctSizeInRegistry();
            }
            else
            {
                LogMessage($"Operation is uninstall...no correction in registry size required");
            }
        }

        private void PlanMsiFeature(object sender, PlanMsiFeatureEventArgs e)
        {            
            
            //In Repair scenario, we need to set the state of Certificate Users feature in per user button to local.
            //This is because
            //   Scenario 1 (Plugin is installed as per user and Cert is installed in current user)
            //   Scenario 2 (Plugin is installed as per user and Cert is installed in per machine so there is no change of state)
            //   Scenario 3 (Plugin is installed as per machine and Cert is installed in current user where we also need to uninstall
            //                 the cert from current user since it is installed in per machine.)
            //To handle Scenario 3, we need to enforce Planning on Current User Cert.
            //
            //  Note: This will still allow user to modify the install state (action) to None on the Per-user button by giving options for modifying the Current User Feature
            //        In such a case, cert will be removed. 

            if (e.PackageId.Equals("APPMSI_PERUSER", StringComparison.OrdinalIgnoreCase) && Operation == Operation.Repair && e.FeatureId.Equals("CertificatesCurrentUser",StringComparison.OrdinalIgnoreCase) && GetBurnVariable("CERTINSTALLEDATMACHINELEVEL") == "0")
            {
                LogMessage("Setting state of Feature CertificatesCurrentUser in the APPMSI_PERUSER package to Local.");
                e.State = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.FeatureState.Local;
            }
        }
        
        private void ApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            LogMessage($"Apply completed.");
            FinalResult = e.Status;

            // On install, update or repair the old bundle registration is deleted. On uninstall
            // the bundle cache is removed instead.
            if (Operation != Operation.Uninstall)
            {
                //Deletes the previous bundle registry                
                _normalizationHelper.deleteOldBundleRegistration();
            }
            else
            {
                //Remove the related bundle cache or else the cache will stay in uninstall scenario
                _normalizationHelper.removeBundlePackageCache();

                // Sanitary check only in case of perMachine.. Check if there is any regkey apart from the bundleid.
                if (IsInstallPerMachine)
                {
                    LogMessage($"Sanitary Check... Check if there is a registry entry");
                    // The provider key is upper-cased before removal. The returned messages are
                    // written to the log.
                    LogMessages(InstallerUnregistrationHelper.removeLMBundleReg( GetBurnVariable("WixBundleProviderKey").ToUpperInvariant())); //remove both x86 and native registration
                }
                else
                {
                    LogMessage($"No sanitary check required since mode is PerUser");
                }
            }

            // In silent mode no window drives shutdown, so the dispatcher is stopped here. The
            // statistics call below still runs on this thread.
            if (IsSilentInstallation)
            {
                LogMessage($"Silent installation detected...Shutting down the Dispatcher.");
                Installer.CustomBootstrapperApp.AppsBootstrapperApplication.Dispatcher.InvokeShutdown();
            }

            // A cancelled run sends no final status. Any non-zero apply status is reported as a
            // failure.
            if (this.State != InstallState.Cancelled)
            {
                if (e.Status != 0)
                {
                    SendInfoToDA(Operation, AppInstallationStatus.Failed);
                }
                else
                {
                    SendInfoToDA(Operation, AppInstallationStatus.Finished);
                }
            }
        }

        private void DetectComplete(object sender, DetectCompleteEventArgs e)
        {
            if (IsSilentInstallation )
            {
                LogMessage("Silent installation detected ");
                LogMessage($"Setting BundleOperation to {Operation}");

                // The operation name is upper-cased, for example Update becomes "UPDATE", so it
                // can be used by conditions that read BUNDLEOPERATION.
                SetBurnVariable("BUNDLEOPERATION", Operation.ToString().ToUpperInvariant());

                if (e.Status == 0)
                {
                    LogMessage($"Detection Status is 0...Determining Certificate installation state");
                    // This must run before planning, because PlanMsiFeature reads
                    // CERTINSTALLEDATMACHINELEVEL during the plan.
                    CheckIfCertificateIsInstalledPerMachine();

                    LogMessage($"Starting Plan Action..");
                    PlanAction(AppsBootstrapperApplication.Command.Action);
                }
                else
                {
                    LogMessage($"Detection Status is not 0...Shutting down the Silent Installation");
                    // The run exits with 1603, the Windows Installer code for a fatal error, when
                    // silent detection fails.
                    AppsBootstrapperApplication.Engine.Quit(1603);
                    Installer.CustomBootstrapperApp.AppsBootstrapperApplication.Dispatcher.InvokeShutdown();
                }
            }

            // Repair and uninstall never add platforms. Other operations offer only the platforms
            // not already found among the installed features.
            if(Operation == Operation.Repair || Operation == Operation.Uninstall)
            {
                NewPlatforms.Clear();
            }
            else
            {
                NewPlatforms = _modelHelper.getNewPlatforms(_featuresInstalled);
            }
            AvailablePlatforms = _modelHelper.AvailablePlatforms;
        }

        private void DetectRelatedBundle(object sender, DetectRelatedBundleEventArgs e)
        {
            LogMessage($"Detected Related Bundle with product code {e.ProductCode}");

            //Previous installation exists. 
            LogMessage("App is already installed.");
            IsAppAlreadyInstalled = true;

            calcVariablesFromBundleID(e.ProductCode, false);

            //If there is existing application and planned action is uninstall, then it is due to upgrade in the burn engine
            //We need to burn fail in Acad and Revit while uninstallation.
            if (Operation == Operation.Uninstall)
            {
                // If this bundle is being uninstalled while a related bundle reports Downgrade or
                // None, a newer bundle is removing it as part of its own upgrade.
                // BURNRELATEDUPGRADE marks that case.
                if (e.Operation == RelatedOperation.Downgrade || e.Operation == RelatedOperation.None)
                {
                    LogMessage("Burn Related Upgrade has been detected..Setting BURNRELATEDUPGRADE to 1");
                    LogMessage($"Bundle has been updated to version {GetBurnVariable("WixBundleVersion")} so version {e.Version.ToString()} is being uninstalled.");
                    SetBurnVariable("BURNRELATEDUPGRADE", "1");
                }
            }

            // Get The Version from the msi upgrade code
            string bundleguid = GetBurnVariable("BUNDLEUPGRADECODE");
            if (!string.IsNullOrEmpty(bundleguid) && !string.IsNullOrWhiteSpace(bundleguid))
            {
                LogMessage($"Bundle Upgrade Code is {bundleguid}");
                Version minVersion = _appsBaseVersions.FindVersionByBundleUpgCode(bundleguid);
                if (minVersion != null)
                {
                    LogMessage($"Minimum released version {minVersion.ToString()} found for Bundle id {bundleguid}");
                    LogMessage($"Comparing detected version {e.Version.ToString()} with minimum released version {minVersion.ToString()} for which applications need to be closed before update");
                    // Applications must be closed when the installed version is at or below the
                    // threshold. For example, with installed 2.1.0 and threshold 2.1.0, CompareTo
                    // gives 0, so they must be closed. With 2.1.1 it gives 1, so they need not be.
                    if (e.Version.CompareTo(minVersion) <= 0)
                    {
                        LogMessage($"Detected version {e.Version.ToString()} is lesser than or equal to minimum released version {minVersion.ToString()}. Applications(Acad or Revit) need to be closed if running");
                        IsCloseApplicationsRequired = true;
                    }
                    else
                    {
                        LogMessage($"Detected version {e.Version.ToString()} is greater than the minimum released version {minVersion.ToString()}. Applications(Acad or Revit) need not be closed if running.");
                    }
                }
            }            

            LogMessage("Determining the Operation from the Bundle");

            //And the operation is to be changed to Major upgrade since it is in fact an upgrade
            switch (e.Operation)
            {
                case RelatedOperation.MinorUpdate:
                case RelatedOperation.MajorUpgrade:
                    IsUpgradeScenario = true;
                    // If Perform Operation is Major upgrade then Set the BundleOperation to Update                                             
                    Operation = Operation.Update;
                    break;
                case RelatedOperation.Downgrade:
                    IsDowngradeScenario = true;
                    break;
                case RelatedOperation.Repair:
                    IsRepairScenario = true;
                    Operation = Operation.Repair;
                    break;
            }
            LogMessage($"Operation is {Operation}");

            // This runs after the downgrade flag is set, so a downgrade is never turned into a
            // per-machine repair.
            checkPerMachineRepair();
            if (IsInstallPerMachine)
            {
                // This is set only for per-machine installs. For per-user installs it keeps its
                // previous value.
                DetectedPMBundleToBeProcessed = e.ProductCode;
            }
        }

        private void DetectRelatedMsi(object sender, DetectRelatedMsiPackageEventArgs e)
        {             
            // Once per-machine repair resolution or a per-user MSI hit clears the flag, later
            // related-MSI callbacks are ignored.
            if (isMsiDetectionRequired)
            {
                LogMessage($"Detected Related MSI with product code {e.ProductCode}");
                // Only the main per-machine package id is handled here. Callbacks for other
                // packages, such as APPMSI_PERUSER, are ignored.
                if (e.PackageId == "APPMSI")
                {
                    //Previous installation exists. 
                    LogMessage("App is already installed.");
                    IsAppAlreadyInstalled = true;

                    LogMessage($"App installed per machine :{e.PerMachine.ToString()}");
                    IsInstallPerMachine = e.PerMachine;

                    // A per-user hit stops further detection. A per-machine hit lets later
                    // callbacks overwrite these values.
                    if (!IsInstallPerMachine)
                    {
                        LogMessage("Per user msi package detected. No further Msi Detection required.");
                        isMsiDetectionRequired = false;
                    }
                    
                    // The threshold check is skipped when an earlier step, such as the
                    // related-bundle check, already required the applications to be closed.
                    if (!IsCloseApplicationsRequired)
                    {
                        // Get The Version from the msi upgrade code
                        string upgradecode = GetBurnVariable("UPGRADECODEMSI");
                        Version minVersion = _appsBaseVersions.FindByMsiUpgradeCode(upgradecode);
                        if (minVersion != null)
                        {
                            LogMessage($"Minimum released version {minVersion.ToString()} found for MsiUpgradeCode {upgradecode}");
                            LogMessage($"Comparing detected version {e.Version.ToString()} with minimum released version {minVersion.ToString()} for which applications need to be closed before update");
                            if (e.Version.CompareTo(minVersion) <= 0)
                            {
                                LogMessage($"Detected version {e.Version.ToString()} is lesser than or equal to minimum released version {minVersion.ToString()}. Applications(Acad or Revit) need to be closed if running");
                                IsCloseApplicationsRequired = true;
                            }
                            else
                            {
                                LogMessage($"Detected version {e.Version.ToString()} is greater than the minimum released version {minVersion.ToString()}. Applications(Acad or Revit) need not be closed if running.");
                            }
                        }
                    }

                    string productCode = e.ProductCode;

                    //Normalize the  product code to check under registry (if required) and check for installed information
                    if (!productCode.StartsWith("{") && !productCode.EndsWith("}"))
                    {
                        LogMessage($"Normalizing Product Code: {productCode}");
                        productCode = "{" + productCode + "}";
                    }

                    LogMessage($"Normalized Product Code: {productCode}");
                    ProductInstallation existingApplication = new ProductInstallation(productCode);
                    
                    InstalledVersion = existingApplication.ProductVersion.ToString();
                    InstalledLocation = existingApplication.InstallLocation;

                    //Get the list of Platforms
                    LogMessage("Getting the selected Platforms");
                    reCalcSelectedPlatforms(existingApplication);

                    if (existingApplication.Features != null)
                    {
                       _featuresInstalled = existingApplication.Features.Select(v => v.FeatureName).Where(f => _modelHelper.FtrPlatforms.Contains(f)).ToList();
                    }
                                        

                    //Determine the Operation from the Msi
                    switch (e.Operation)
                    {
                        case RelatedOperation.MinorUpdate:
                        case RelatedOperation.MajorUpgrade:
                            IsUpgradeScenario = true;
                            // If Perform Operation is Major upgrade then Set the BundleOperation to Update                                             
                            Operation = Operation.Update;
                            break;
                        case RelatedOperation.Downgrade:
                            IsDowngradeScenario = true;
                            break;
                        case RelatedOperation.Repair:
                            IsRepairScenario = true;
                            Operation = Operation.Repair;
                            break;
                    }
                    LogMessage($"Operation is {Operation}");                    
                }
            }                     
        }

        private void PlanPackageBegin(object sender, PlanPackageBeginEventArgs e)
        {
            // Every package except the chosen MSI is excluded from the plan, so only one package
            // is ever executed.
            if (!e.PackageId.Equals(packageToBePlanned, StringComparison.OrdinalIgnoreCase))
            {
                LogMessage($"Setting state of package {e.PackageId} to None");
                e.State = RequestState.None;
            }
        }

        private void PlanComplete(object sender, PlanCompleteEventArgs e)
        {
            if (State != InstallState.Cancelled)
            {
                LogMessage($"Plan phase Completed. Starting the Apply.");
                ApplyAction();
            }
            else
            {
                LogMessage($"Cancel has been clicked..not applying");
            }
        }

        #endregion

        /// <summary>
        /// Plan the provided action.
        /// </summary>
        /// <param name="action">LaunchAction to plan</param>
        /// <remarks></remarks>
        public void PlanAction(LaunchAction action)
        {                   
            // This must be called before Engine.Plan, because PlanPackageBegin reads
            // packageToBePlanned while planning. With PERUSER other than "1", the per-machine package
            // stays the default.
            if (GetBurnVariable("PERUSER").Equals("1"))
            {
                // for current user const cert installation message (bacause only current user burn runs with per=1)
                packageToBePlanned = "APPMSI_PERUSER";
            }

            LogMessage($"Msi package to be planned is {packageToBePlanned}");

            LogMessage($"Planning action..{action.ToString()}");
            AppsBootstrapperApplication.Engine.Plan(action);            
        }

        /// <summary>
        /// Perform Apply the planned action.
        /// </summary>
        /// <remarks></remarks>
        public void ApplyAction()
        {
            LogMessage($"Applying action..{Operation}");            
            // Engine.Apply only starts the apply, so the Start status is sent while execution is
            // underway and before ApplyComplete sends the final status.
            AppsBootstrapperApplication.Engine.Apply(hwnd);
            SendInfoToDA(Operation,AppInstallationStatus.Started);
        }

        public void LogMessage(string message)
        {
            AppsBootstrapperApplication.Engine.Log(LogLevel.Standard, message);            
        }

        /// <summary>
        /// Method which sets existing variables
        /// </summary>
        /// <param name="variableName">Variable Name</param>
        /// <param name="value">Value to which the variable has to be set</param>
        public void SetBurnVariable(string variableName, string value)
        {
            LogMessage($"Setting engine variable {variableName} to {value}");

            AppsBootstrapperApplication.Engine.StringVariables[variableName] = value;                        
        }

        /// <summary>
        /// Method which gets existing variables
        /// </summary>
        /// <param name="variableName">Variable Name</param>
        public string GetBurnVariable(string variableName)
        {
            string variablevalue = string.Empty;
            try
            {
                if (AppsBootstrapperApplication.Engine.StringVariables.Contains(variableName))
                {
                    // FormatString expands any [Variable] references inside the stored value. A
                    // variable that is missing or fails to read gives an empty string, never null.
                    variablevalue = AppsBootstrapperApplication.Engine.FormatString(AppsBootstrapperApplication.Engine.StringVariables[variableName]);
                }
            }
            catch(Exception e)
            {
                LogMessage("Retrieving value of variable " + variableName + " ended up in exception with message : " +e.Message);
                
            }
            return variablevalue;
        }

        /// <summary>
        /// Checks if the certificate is already installed at the local machine level.
        /// </summary>
        public void CheckIfCertificateIsInstalledPerMachine()
        {
            // Values written: "0" means per-user and not in the machine TrustedPublisher store;
            // "2" means per-user and found there; "1" means a per-machine install. If the lookup
            // throws, nothing is written.
            if(GetBurnVariable("PERUSER")=="1")
            {
                LogMessage("Checking if certificate is already installed at Local Machine level");

                X509Store storeAtMachine = new X509Store(StoreName.TrustedPublisher, StoreLocation.LocalMachine);

                storeAtMachine.Open(OpenFlags.ReadOnly);
                try
                {
                    var certthumbprint = GetBurnVariable("CERTTHUMBPRINT");

                    LogMessage("The certificate thumbprint is " + certthumbprint);


                    // Determine if Certificate is present at machine level and is valid
                    if (storeAtMachine.Certificates.Find(X509FindType.FindByThumbprint, certthumbprint, false).Count > 0)
                    // If certificate is installed at computer level, no need to check current user store.
                    {
                        LogMessage("Installed Melvemex certificate found at Local Machine level in TrustedPublishers folder");
                        LogMessage("Setting CERTINSTALLEDATMACHINELEVEL to 2, to not install or modify the certificate.");
                        SetBurnVariable("CERTINSTALLEDATMACHINELEVEL", "2");
                    }
                    else
                    {
                        LogMessage("No Melvemex certificate is installed at the Local Machine Level in TrustedPublishers folder");
                        //  certificate is not installed at computer level.
                        SetBurnVariable("CERTINSTALLEDATMACHINELEVEL", "0");
                    }
                }
                catch(Exception e)
                {
                    LogMessage("Exception occured while determining presence of melvemex certificate at Local Machine level: "+ e.Message);
                }
                finally
                {
                    storeAtMachine.Close();
                }
            }
            else
            {
                SetBurnVariable("CERTINSTALLEDATMACHINELEVEL", "1");
                LogMessage("Installation is perMachine. Existence of certificate check not required");
            }
        
        }

        /// <summary>
        /// Method to list down the string messages input in a list.
        /// </summary>
        /// <param name="messages">List of string messages that will be logged.</param>
        public void LogMessages(List<string> messages)
        {
            foreach (string message in messages)
            {
                LogMessage(message);
            }
        }

        /// <summary>
        /// Method to invoke the methods which are suppose to send data to Data Analytics
        /// </summary>
        public void SendInfoToDA(Operation instoperation, AppInstallationStatus appinstallstatus)
        {
            LogMessage("Attempting to sending information to DataAnalytics");
            try
            {

                // The operation is mapped to the statistics type by enum name. Names with no match
                // are reported as Unknown.
                if (!Enum.TryParse(instoperation.ToString(), out AppInstallationType instType))
                {
                    instType = AppInstallationType.Unknown;
                }
                
                LogMessage("Sending status " + appinstallstatus.ToString() + " with following parameters to DataAnalytics");
                LogMessage("AppClientId         : " + GetBurnVariable("APPCLIENTID"));
                LogMessage("AppVersion          : " + GetBurnVariable("VERSIONAPP")); 
                LogMessage("InstallationType    : " + instType.ToString());                
                LogMessage("InstallationStatus  : " + appinstallstatus.ToString());

                // Without a client id nothing is sent. Send failures are logged and never stop the
                // install.
                if (!string.IsNullOrWhiteSpace(GetBurnVariable("APPCLIENTID")))
                {
                    //Prepare the model and send the data.
                    _transmitter.Send(new AppInstallerEventModel(instType,appinstallstatus));
                    LogMessage("Attempt to send information to DataAnalytics...Successfull");
                }
                else
                {
                    LogMessage("AppClientId is null or empty, not sending any info to Data Analytics");

                }
            }
            catch (Exception ex)
            {
                LogMessage("Exception occured while attempting to send information to DataAnalytics with error message " + ex.Message);
            }
        }
    }
}
