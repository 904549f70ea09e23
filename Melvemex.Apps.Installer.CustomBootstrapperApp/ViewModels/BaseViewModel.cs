/*
 * Backs the installer's main window. It reads the app and ribbon names from Burn variables, picks
 * the first view for the "AppsRegions" region, and supplies the commands that drag and close the
 * window. Which view appears depends only on the model's downgrade flag: the install view
 * normally, or the general message view on a downgrade. Closing runs through closeWindow, which
 * the window's Closed handler triggers.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Models;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Views;
using System;
using System.Windows.Input;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.ViewModels {
    public class BaseViewModel : BindableBase {
        private readonly IRegionManager _regionManager;
        private BootstrapperApplicationModel _model;
        public GenericViewModel GenericViewModel { get; private set; }
        public string AppName { get; private set; }
        public string RibbonName { get; private set; }
        public ICommand OnWindowClosed { get; private set; }
        public ICommand OnMouseLeftButtonDown { get; private set; }
        public BaseViewModel(IRegionManager regMan, IEventAggregator eg) {
            _model = AppsBootstrapperApplication.BootstrapperApplicationModel;
            this.RibbonName = _model.GetBurnVariable("RIBBONNAME").ToLowerInvariant();
            var appName = _model.GetBurnVariable("APPNAME");
            this.AppName = appName;
            // The ribbon prefix is stripped from the displayed name unless the name, with spaces
            // removed, is mepcontentbrowser. For example, RIBBONNAME "Tools" and APPNAME "Tools
            // Exporter" give the ribbon "tools". The prefix matches without regard to case, five
            // characters are removed, and TrimStart yields "Exporter".
            if (!appName.Replace(" ", "").Equals("mepcontentbrowser", StringComparison.OrdinalIgnoreCase) &&
                appName.StartsWith(RibbonName, StringComparison.OrdinalIgnoreCase)) {
                this.AppName = appName.Remove(0, RibbonName.Length).TrimStart();
            }
            _regionManager = regMan;
            GenericViewModel = new GenericViewModel(_model);

            OnMouseLeftButtonDown = new DelegateCommand(dragWindow);
            OnWindowClosed = new DelegateCommand(closeWindow);

            if (!_model.IsDowngradeScenario) {
                _model.LogMessage("General Scenario Detected..");
                _regionManager.RegisterViewWithRegion("AppsRegions", typeof(InstallView));
            }
            else {
                _model.LogMessage("Downgrade Scenario Detected..");
                _regionManager.RegisterViewWithRegion("AppsRegions", typeof(GeneralMessageView));
            }
        }

        private void dragWindow() {
            PrismBootstrapper.StartWindow.DragMove();
        }

        private void closeWindow() {
            // An apply that is still in progress is marked Cancelled before the dispatcher shuts
            // down, so the model's state records the cancel rather than a plain exit.
            if (_model.State == InstallState.Applying) {
                _model.State = InstallState.Cancelled;
            }
            AppsBootstrapperApplication.Dispatcher.InvokeShutdown();
        }
    }
}
