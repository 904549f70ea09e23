using Microsoft.Practices.ServiceLocation;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Classes;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Models;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.ViewModels
{
    /// <summary>
    /// View model for the progress page. Constructing it starts the bundle operation, and KeepAlive
    /// false stops a reused instance from starting a second run.
    /// </summary>
    public class ProcessingViewModel : BindableBase, IRegionMemberLifetime
    {
        private BootstrapperApplicationModel _model;
        private IEventAggregator _ea;
        private int _progressValue;
        private bool _isCancelEnabled;
        private string _processStatus;


        public GenericViewModel GenericViewModel { get; private set; }
        public ICommand CancelProcessing { get; private set; }

        public int ProgressValue
        {
            get { return _progressValue; }
            set
            {
                SetProperty(ref _progressValue, value);
            }
        }
        public string ProcessStatus
        {
            get { return _processStatus; }
            set
            {
                SetProperty(ref _processStatus, value);
            }
        }

        public bool IsCancelEnabled
        {
            get { return _isCancelEnabled; }
            set
            {
                SetProperty(ref _isCancelEnabled, value);
            }
        }

        public ProcessingViewModel()
        {
            _model = AppsBootstrapperApplication.BootstrapperApplicationModel;
            _ea = ServiceLocator.Current.GetInstance<IEventAggregator>();
            InitializeEvents();
            ProgressValue = 0;
            GenericViewModel = new GenericViewModel(_model);
            CancelProcessing = new DelegateCommand<string>(cancelProcessing, canCancel);
            IsCancelEnabled = true;
            // Runs last, so the engine handlers and the cancel command already exist when the
            // first callbacks arrive.
            GenericViewModel.ProcessOperation();
        }

        private bool canCancel(string obj)
        {
            // Once the state is Cancelled this stays false, so cancel can only take effect once.
            return _model.State != InstallState.Cancelled;
        }

        #region Events
        private void cancelProcessing(string navigateToRegion)
        {
            ProcessStatus = "Cancel processing...";
            //Set the Model's State to cancelled. When the user has pressed cancel then we need to ensure that even after the Plan phase completes the installation does not proceed.
            //This is simiilar to wanting to Abort() a Thread. When you Abort a thread, the thread stops executing.
            _model.State = InstallState.Cancelled;
            //Once the Cancel Button has been pressed, do not allow the user to click that button again
            IsCancelEnabled = false;
            // Navigation happens straight away; the engine actually stops only when a later
            // callback sees Cancelled and returns Result.Cancel.
            GenericViewModel.NavigateToRegion(navigateToRegion);
        }
        private void InitializeEvents()
        {
            // Handlers are attached and never removed, so each new instance adds another set of
            // handlers to the shared application object.
            _model.AppsBootstrapperApplication.ExecutePackageBegin += ExecutePackageBegin;
            _model.AppsBootstrapperApplication.ExecutePackageComplete += ExecutePackageComplete;
            _model.AppsBootstrapperApplication.ExecuteProgress += ExecuteProgress;
            _model.AppsBootstrapperApplication.Progress += Progress;
            _model.AppsBootstrapperApplication.ApplyComplete += ApplyComplete;
            _model.AppsBootstrapperApplication.ApplyBegin += ApplyBegin;          
        }

        private void ExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
        {
            if (_model.State == InstallState.Cancelled)
            {
                _model.LogMessage("Cancel pressed..setting result to Cancel in ExecutePackageBegin");
                e.Result = Result.Cancel;
            }
        }
        private void ApplyBegin(object sender, ApplyBeginEventArgs e)
        {
            // A cancel pressed before this point keeps the state Cancelled for the check below.
            if (_model.State != InstallState.Cancelled)
                _model.State = InstallState.Applying;
            if (_model.Operation == Operation.Update)
            {
                ProcessStatus = "Updating";
            }
            else
            {
                // Builds the status from the operation name, e.g. Install gives "Installing" and
                // Repair gives "Repairing"; Update is handled separately because it does not
                // follow this pattern.
                ProcessStatus = _model.Operation.ToString() + "ing";
            }

            if (_model.State == InstallState.Cancelled)
            {
                e.Result = Result.Cancel;
                _model.LogMessage("Cancel pressed..setting result to Cancel in ApplyBegin");
            }
        }

        private void ApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            // Serialises completion handling on this instance.
            lock (this)
            {
                // A zero status means success; any other value sends the user to the message page
                // below.
                _model.FinalResult = e.Status;
                _model.LogMessage($"Final Result : {e.Status}");
                
                //The user might have pressed cancel as we were finishing the last bits.
                //We are assuming it finished before the cancel was pressed. No point trying to install the next bits and then rollback. Rollback might ask user permission again.
                if (_model.State == InstallState.Cancelled)
                {
                    _model.LogMessage("Setting Result to Cancel in ApplyComplete");
                    e.Result = Result.Cancel;
                }
                else
                {
                    _model.LogMessage("Processing was not cancelled");
                    _model.LogMessage("Checking if the Elevation prompt was cancelled");
                    //If yes - this means that the user pressed cancel when asked for UAC elevation of access to the Per-Machine Folder.
                    //If no- this means that the user granted UAC elevation for the Per-Machine folder or the installation was PerUser or Uninstall. In these cases, we want to continue with the installation / attempt to uninstall
                    if ((_model.IsInstallPerMachine && _model.GetBurnVariable("WixBundleElevated") != "1") || (_model.PreviousUninstallExitCode == 1223))
                    {
                        _model.LogMessage("Elevation prompt was cancelled..Aborting the installation");
                        // Navigation must run on the UI dispatcher because this callback runs on
                        // the engine thread.
                        AppsBootstrapperApplication.Dispatcher.Invoke(() =>
                        {
                            GenericViewModel.NavigateToRegion("ProcessAbortedView");
                        });
                    }
                    else
                    {
                        // A non-zero status means the run failed; this case is reached only when
                        // elevation was not refused.
                        if (_model.FinalResult != 0)
                        {
                            _model.LogMessage("Elevation prompt was not cancelled");
                            AppsBootstrapperApplication.Dispatcher.Invoke(() =>
                            {
                                GenericViewModel.NavigateToRegion("GeneralMessageView");
                            });
                        }
                        else
                        {
                            // Ensure the users see a progress value at 100% when the installation is complete
                            ProgressValue = 100;
                            IsCancelEnabled = false;
                            switch (_model.Operation)
                            {
                                case Operation.Install:
                                    ProcessStatus = "Installed...";
                                    AppsBootstrapperApplication.Dispatcher.Invoke(() =>
                                    { 
                                        GenericViewModel.NavigateToRegion("CompletedView");                                      
                                    });
                                    break;
                                case Operation.Update:
                                    ProcessStatus = "Updated...";
                                    AppsBootstrapperApplication.Dispatcher.Invoke(() =>
                                    {
                                        GenericViewModel.NavigateToRegion("CompletedView");
                                    });
                                    break;
                                case Operation.Uninstall:
                                    ProcessStatus = "Uninstalled...";
                                    AppsBootstrapperApplication.Dispatcher.Invoke(() =>
                                    {
                                        GenericViewModel.NavigateToRegion("GeneralMessageView");
                                    });
                                    break;
                                case Operation.Repair:
                                    ProcessStatus = "Repaired...";
                                    AppsBootstrapperApplication.Dispatcher.Invoke(() =>
                                    {
                                        GenericViewModel.NavigateToRegion("GeneralMessageView");
                                    });
                                    break;
                                case Operation.Cache:
                                    break;
                                case Operation.Modify:
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
        }

        private void Progress(object sender, ProgressEventArgs e)
        {
            //If Progress event is fired, the user might have pressed cancel. Set the Result to cancel to ensure the installation stops.
            if (_model.State == InstallState.Cancelled)
            {
                e.Result = Result.Cancel;
            }
        }

        private void ExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            //Show the Progress of individual packages 
            ProgressValue = e.OverallPercentage;
            
            //If ExecuteProgress event is fired, the user might have pressed cancel. Set the Result to cancel to ensure the installation stops.
            if (_model.State == InstallState.Cancelled)
            {
                _model.LogMessage("Cancel pressed..setting result to Cancel in ExecuteProgress");
                e.Result = Result.Cancel;
            }
        }
        private void ExecutePackageComplete(object sender, ExecutePackageCompleteEventArgs e)
        {
            //The user could have pressed cancel in the last second as we were processing a chain. 
            //We are assuming the chain finished before the cancel was pressed. No point trying to install the next chain and then rollback. Rollback might ask user permission again.
            if (_model.State == InstallState.Cancelled)
            {
                _model.LogMessage("Cancel pressed..setting result to Cancel in ExecutePackageComplete. Will not remove previous version");
                e.Result = Result.Cancel;
            }
            else
            {
                // After the main MSI succeeds during an update, the previous bundle is removed.
                // Cancel is disabled first so the removal cannot be interrupted halfway.
                if (e.PackageId.Equals("APPMSI", StringComparison.OrdinalIgnoreCase) && e.Status == 0)
                {
                    if (_model.Operation == Operation.Update)
                    {
                        IsCancelEnabled = false;
                        _model.LogMessage("MSI package APPMSI sucessfully processed.. Attempting to remove the previous version..");
                        _model.LogMessage("Attempting to uninstall previous version...");
                        InstallerUnregistrationHelper installerUnregistrationHelper = new InstallerUnregistrationHelper(_model);

                        // The exit code is stored because ApplyComplete treats 1223 as the user
                        // refusing elevation and aborts.
                        _model.PreviousUninstallExitCode = installerUnregistrationHelper.UninstallPreviousBundle();
                        _model.LogMessage($"Previous version uninstallation status(exitcode): {_model.PreviousUninstallExitCode}");
                    }
                }
            }
        }
        #endregion Events
        #region IRegionMemberLifetime
        public bool KeepAlive
        {
            get
            {
                return false;
            }
        }
        #endregion
    }
}
