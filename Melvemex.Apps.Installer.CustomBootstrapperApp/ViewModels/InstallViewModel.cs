/*
 * Backs the install screen, seeded from the shared bootstrapper model: install folder, button
 * text, size text and scope. It subscribes to the scope relay that MoreOptionsViewModel publishes
 * on Apply, so the folder and scope follow changes made there. ProcessInstallation first writes
 * the chosen folder, platform flags and scope into burn variables. Only then does it navigate to
 * CloseProgramsView or ProcessingView, so the next step sees the user's choices.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Classes;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Models;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.ViewModels
{
    public class InstallViewModel : BindableBase, INavigationAware
    {
        private string _installDir;
        private bool _bShieldVisibility;
        private IEventAggregator _ea;

        public string FolderNameSuffix { get; private set; }
        public string InstallSizeText { get; private set; }
        public string InstButtonText { get; private set; }
        public bool IsFreshInstall { get; private set; }
        public bool InstallDirTBEnabled { get; private set; }
        /// <summary>
        /// True means per-machine scope. UpdateBurnVariables reads this property, not the model, to
        /// choose the PERUSER, ALLUSERS and MSIINSTALLPERUSER values.
        /// </summary>
        public bool bShieldVisibility
        {
            get { return _bShieldVisibility; }
            set
            {
                SetProperty(ref _bShieldVisibility, value);
            }
        }

        public ICommand BrowseFolder { get; private set; }
        public ICommand NavigateToUri { get; private set; }

        public ICommand ProcessInstallation { get; private set; }
        public GenericViewModel GenericViewModel { get; private set; }
        public string InstallDir
        {
            get { return _installDir; }
            set
            {
                SetProperty(ref _installDir, value);
            }
        }


        private BootstrapperApplicationModel _model;

        public InstallViewModel()
        {
            _ea = ServiceLocator.Current.GetInstance<IEventAggregator>();
            _model = AppsBootstrapperApplication.BootstrapperApplicationModel;
            GenericViewModel = new GenericViewModel(_model);
            // setShieldVisibilityValue runs when the options page applies its changes and passes
            // the chosen per-machine flag.
            _ea.GetEvent<EventAggregatorInstallScopeRelay>().Subscribe(setShieldVisibilityValue);

            IsFreshInstall = !_model.IsAppAlreadyInstalled;
            // canBrowse is evaluated against the model, so browsing is disabled whenever the app
            // is already installed.
            BrowseFolder = new DelegateCommand(browseFolder, canBrowse);
            NavigateToUri = new DelegateCommand<object>(execNavigateToUri);
            ProcessInstallation = new DelegateCommand(processInstallation);
            bShieldVisibility = _model.IsInstallPerMachine;
            // Starting folder for a fresh install; for an installed app it is overwritten below.
            InstallDir = _model.GetBurnVariable("INSTALLDIRAPP");
            InstButtonText = _model.Operation.ToString();
            // For example, APPNAME "Tool" gives "MEPcontent\Tool", which is appended to the
            // scope's base folder.
            FolderNameSuffix = $"MEPcontent\\{_model.GetBurnVariable("APPNAME")}";
            // MsiInstallSize is in bytes. For example, 52428800 becomes "50", giving "Installation
            // will install approx. 50 MB to:".
            InstallSizeText = determineInstallSizeText(getInstallationsizeString(_model.MsiInstallSize));
            InstallDirTBEnabled = !_model.IsAppAlreadyInstalled;
            // An installed app keeps its recorded location. If none is recorded, the path is
            // rebuilt from the scope: per-machine uses %ProgramW6432%, per-user uses roaming
            // AppData, each followed by FolderNameSuffix.
            if (_model.IsAppAlreadyInstalled)
            {
                if (string.IsNullOrWhiteSpace(_model.InstalledLocation))
                {
                    _model.LogMessage("App is installed but install directory is empty. Trying to determine it based on whether app was installed as PerUser or PerMachine");
                    InstallDir = _model.IsInstallPerMachine ? Path.Combine(Environment.ExpandEnvironmentVariables("%ProgramW6432%"), FolderNameSuffix) : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), FolderNameSuffix);
                    _model.LogMessage($"Determined install directory is {InstallDir}");
                }
                else
                {
                    InstallDir = _model.InstalledLocation;
                }
            }


        }

        #region Events

        /// <summary>
        /// Fills three placeholders. Uninstall gives "Uninstallation will uninstall approx. N MB
        /// from:". Every other operation, Update and Repair included, gives "Installation will
        /// install approx. N MB to:".
        /// </summary>
        private string determineInstallSizeText(string strInstallSize)
        {
            string installationText = $"$ation will # approx. {strInstallSize} MB %:";
            if (_model.Operation == Operation.Uninstall)
            {
                installationText = installationText.Replace("$", _model.Operation.ToString()).Replace("#", _model.Operation.ToString().ToLowerInvariant()).Replace("%","from");
            }
            else
            {
                installationText = installationText.Replace("$", "Install").Replace("#", "install").Replace("%", "to");
            }
            return installationText;
        }

        private void eventAggNav(string obj)
        {
            GenericViewModel.NavigateToRegion(obj);
        }

        private void processInstallation()
        {
            // Must run before navigation so the burn variables hold the current folder and scope
            // when the next view starts processing.
            UpdateBurnVariables();
            if (GenericViewModel.NavigationToCloseProgsRegionRequired())
            {
                GenericViewModel.NavigateToRegion("CloseProgramsView");
            }
            else
            {
                GenericViewModel.NavigateToRegion("ProcessingView");
            }
        }

        /// <summary>
        /// The folder is reset to the new scope's default only when the scope actually changes.
        /// Re-applying the same scope keeps a folder picked with Browse. The chained assignment
        /// updates the model and the bound property together.
        /// </summary>
        private void setShieldVisibilityValue(bool isPerMachine)
        {
            if (_model.IsInstallPerMachine != isPerMachine)
            {
                InstallDir = isPerMachine ? Path.Combine(Environment.ExpandEnvironmentVariables("%ProgramW6432%"), FolderNameSuffix) : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), FolderNameSuffix);
            }
            _model.IsInstallPerMachine = bShieldVisibility = isPerMachine;
        }

        /// <summary>
        /// Rounds to two decimals: 1572864 bytes gives 1.5. ToString uses the current culture, so
        /// the decimal separator can vary.
        /// </summary>
        private string getInstallationsizeString(long installSize)
        {
            return Math.Round(installSize / (1024.0 * 1024.0), 2).ToString();
        }

        private bool canBrowse()
        {
            return !_model.IsAppAlreadyInstalled;
        }

        private void execNavigateToUri(object uri)
        {
            // Starts a process from the parameter's string form; a null parameter throws here.
            Process.Start(uri.ToString());
        }

        /// <summary>
        /// The new-folder button is hidden, so only existing folders can be chosen. Cancelling the
        /// dialog leaves InstallDir unchanged.
        /// </summary>
        private void browseFolder()
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.ShowNewFolderButton = false;
            folderBrowserDialog.Description = "Choose folder...";
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                InstallDir = folderBrowserDialog.SelectedPath;
            }
        }

        #endregion

        #region INavigationAware
        public void OnNavigatedTo(NavigationContext navigationContext)
        {  
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse this instance on later navigations. The constructor
            // therefore runs once, and scope changes arrive through the event rather than a
            // rebuild.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        #endregion
        /// <summary>
        /// Platform flags are written as "1" or "0" from the model's selections. Scope maps to
        /// three variables: per-machine sets PERUSER 0, ALLUSERS 1 and MSIINSTALLPERUSER to a
        /// single space; per-user sets 1, 2 and 1. The values are read back for the log, and the
        /// certificate check runs last.
        /// </summary>
        private void UpdateBurnVariables()
        {
            _model.LogMessage("Updating burn variables..");
            _model.SetBurnVariable("INSTALLDIRAPP", InstallDir);
            if (_model.IsRevitSelected)
            {
                _model.SetBurnVariable("INSTALLADDINFORREVIT", "1");
            }
            else
            {
                _model.SetBurnVariable("INSTALLADDINFORREVIT", "0");
            }
            if (_model.IsAutocadSelected)
            {
                _model.SetBurnVariable("INSTALLPLUGINFORACAD", "1");
            }
            else
            {
                _model.SetBurnVariable("INSTALLPLUGINFORACAD", "0");
            }
            _model.SetBurnVariable("BUNDLEOPERATION", _model.Operation.ToString().ToUpperInvariant()); //Strictly used for logging to the file
            if (bShieldVisibility)
            {
                _model.SetBurnVariable("PERUSER", "0");
                _model.SetBurnVariable("ALLUSERS", "1");
                _model.SetBurnVariable("MSIINSTALLPERUSER", " ");
            }
            else
            {
                _model.SetBurnVariable("PERUSER", "1");
                _model.SetBurnVariable("ALLUSERS", "2");
                _model.SetBurnVariable("MSIINSTALLPERUSER", "1");
            }
            _model.LogMessage($"INSTALLDIRAPP set to {_model.GetBurnVariable("INSTALLDIRAPP")}");
            _model.LogMessage($"PERUSER set to {_model.GetBurnVariable("PERUSER")}");
            _model.LogMessage($"ALLUSERS set to {_model.GetBurnVariable("ALLUSERS")}");
            _model.LogMessage($"MSIINSTALLPERUSER set to {_model.GetBurnVariable("MSIINSTALLPERUSER")}");
            _model.LogMessage("Determining the CERTINSTALLEDATMACHINELEVEL variable");
            _model.CheckIfCertificateIsInstalledPerMachine();
        }
    }
}
