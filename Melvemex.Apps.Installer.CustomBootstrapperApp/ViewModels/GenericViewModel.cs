/*
 * A shared helper that each view model builds around the bootstrapper model. It navigates the
 * "AppsRegions" region, minimizes or closes the start window, and checks for running AutoCAD and
 * Revit processes. It also turns the chosen Operation into a planned Burn launch action.
 * Cancelling closes the start window, whose Closed handler runs the base view model's close
 * command, so cancel and window close share one exit path. Process checks run fresh on every call
 * and are not cached.
 */
using Microsoft.Practices.ServiceLocation;

using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

using Prism.Commands;
using Prism.Regions;

using Melvemex.Apps.Installer.CustomBootstrapperApp.Models;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Views;

using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.ViewModels {
    public class GenericViewModel : Prism.Mvvm.BindableBase {
        private BootstrapperApplicationModel _model;
        public ICommand NavigationCommand { get; private set; }
        public ICommand MinimizeCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public GenericViewModel(BootstrapperApplicationModel model) {
            _model = model;

            // The navigation command's parameter is the name of the target view within
            // "AppsRegions".
            NavigationCommand = new DelegateCommand<string>(NavigateToRegion);
            CancelCommand = new DelegateCommand(cancelInstaller);
            MinimizeCommand = new DelegateCommand(minimizeWindow);
        }

        private void minimizeWindow() {
            PrismBootstrapper.StartWindow.WindowState = WindowState.Minimized;
        }

        private void cancelInstaller() {
            _model.LogMessage("Closing the Installer Window");
            PrismBootstrapper.StartWindow.Close();
        }

        public string GetRunningProcesses() {
            // Only platforms included in the bundle are checked. Names are given without an
            // extension, as GetProcessesByName expects. The method returns an empty string when
            // none of the checked processes are running.
            bool isAcadRunning = _model.IncludeAutocad ? checkIfProcessRunning("acad") : false;
            bool isRevitReqAndIsRunning = _model.IncludeRevit ? checkIfProcessRunning("revit") : false;
            if (isAcadRunning && isRevitReqAndIsRunning) {
                return "Revit and AutoCAD";
            }
            else if (isAcadRunning) {
                return "AutoCAD";
            }
            else if (isRevitReqAndIsRunning) {
                return "Revit";
            }
            return string.Empty;
        }

        public void NavigateToRegion(string navigationDestination) {
            // The region manager is resolved through the service locator on each call, because
            // this class holds no reference to it.
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            regionManager.RequestNavigate("AppsRegions", navigationDestination);
        }

        public bool NavigationToCloseProgsRegionRequired() {
            bool isAcadRunning = _model.IncludeAutocad ? checkIfProcessRunning("acad") : false;
            bool isRevitReqAndIsRunning = _model.IncludeRevit ? checkIfProcessRunning("revit") : false;
            _model.LogMessage(string.Format("IsAcadRunning {0}", isAcadRunning.ToString()));
            _model.LogMessage(string.Format("isRevitReqAndIsRunning {0}", isRevitReqAndIsRunning.ToString()));
            _model.LogMessage(string.Format("_model.IsCloseApplicationsRequired {0}", _model.IsCloseApplicationsRequired.ToString()));
            _model.LogMessage(string.Format("_model.Operation {0}", _model.Operation.ToString()));

            // Navigation is needed only when three things hold: a checked process is running, the
            // model requires closing applications, and the operation is not Install. An Install
            // therefore never asks, whatever is running.
            return (isAcadRunning || isRevitReqAndIsRunning)
                    && (_model.IsCloseApplicationsRequired && _model.Operation != Operation.Install);
        }

        public void ProcessOperation() {
            _model.LogMessage(string.Format("Planning Operation {0}", _model.Operation));
            // Update is planned as an Install launch. Cache, Modify and any other value fall back
            // to Help.
            switch (_model.Operation) {
                case Operation.Install:
                    _model.PlanAction(LaunchAction.Install);
                    break;
                case Operation.Uninstall:
                case Operation.Repair:
                    // Operation's values equal LaunchAction's, so the cast keeps the action.
                    _model.PlanAction((LaunchAction)_model.Operation);
                    break;
                case Operation.Update:
                    _model.PlanAction(LaunchAction.Install);
                    break;
                case Operation.Cache:
                case Operation.Modify:
                default:
					_model.PlanAction(LaunchAction.Help);
					break;
            }
        }
        public string getPlatformsSelected() {
            // Unlike GetRunningProcesses, this reads the selection flags rather than the include
            // flags, and it joins both names with "or".
            if (_model.IsRevitSelected && _model.IsAutocadSelected) {
                return "Revit or AutoCAD";
            }
            else if (_model.IsAutocadSelected) {
                return "AutoCAD";
            }
            else if (_model.IsRevitSelected) {
                return "Revit";
            }
            return string.Empty;
        }
        private bool checkIfProcessRunning(string processname) {
            bool isRunning = false;
            // Any exception from the process query is swallowed and reported as not running.
            try {
                isRunning = Process.GetProcessesByName(processname).Length > 0;
            }
            catch { }
            return isRunning;
        }
    }
}
