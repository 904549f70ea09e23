/*
 * Fills in the texts for the interrupted-setup screen. It also reports a cancelled installation
 * status for the current operation as soon as it is constructed.
 */
using Melvemex.Apps.Installer.CustomBootstrapperApp.Models;
using System;
using System.Linq;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.ViewModels {
    public class ProcessAbortedViewModel {
        public GenericViewModel GenericViewModel { get; private set; }
        private BootstrapperApplicationModel _model;
        public string ProcessAbortedLB { get; private set; }
        public string ProcessAbortedTBL { get; private set; }
        public ProcessAbortedViewModel() {
            _model = AppsBootstrapperApplication.BootstrapperApplicationModel;
            GenericViewModel = new GenericViewModel(_model);
            ProcessAbortedLB = "Setup was interrupted";
            // Exit code 1223 from the previous uninstall selects the message saying the old
            // version is still installed and must be removed by hand.
            if (_model.PreviousUninstallExitCode == 1223) {
                ProcessAbortedTBL = string.Format("The {0} setup was interrupted. Your system has been modified. However, the previous version({1}) is not uninstalled. Please remove it manually from the Control Panel."
                    , _model.GetBurnVariable("APPNAME")
                    , _model.InstalledVersion);
            }
            else {
                // The operation name is lowercased into the sentence, so Operation.Repair reads
                // "To repair this app again".
                ProcessAbortedTBL = string.Format("The {0} setup was interrupted. Your system has not been modified. To {1} this app again at a later time, please run the setup again."
                    , _model.GetBurnVariable("APPNAME")
                    , _model.Operation.ToString().ToLowerInvariant()
                    );
            }
            // The report is sent on every construction, so each new instance of this view model
            // sends it again.
            _model.SendInfoToDA(_model.Operation, Melvemex.DataAnalytics.Transmitter.Models.AppInstallationStatus.Cancelled);
        }

    }
}
