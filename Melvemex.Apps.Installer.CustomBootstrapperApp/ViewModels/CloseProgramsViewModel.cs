/*
 * Asks the user to close running AutoCAD or Revit processes, then navigates on once none of the
 * relevant ones remain. Each press of the continue command rechecks through GenericViewModel and
 * refreshes the prompt text while the check still fails.
 */
using Prism.Commands;
using Prism.Mvvm;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Models;
using System.Windows.Input;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.ViewModels {
    public class CloseProgramsViewModel : BindableBase {
        private string _textClosePrograms;
        private BootstrapperApplicationModel _model;

        public GenericViewModel GenericViewModel { get; private set; }
        public ICommand ContinueProcessing { get; private set; }
        public string TextClosePrograms {
            get { return _textClosePrograms; }
            set { SetProperty(ref _textClosePrograms, value); }
        }

        public CloseProgramsViewModel() {
            _model = AppsBootstrapperApplication.BootstrapperApplicationModel;
            GenericViewModel = new GenericViewModel(_model);

            // The command parameter is the name of the view in the region to navigate to once the
            // check passes.
            ContinueProcessing = new DelegateCommand<string>(continueProcessing);
            TextClosePrograms = string.Format("Please close {0} to continue", GenericViewModel.GetRunningProcesses());
        }

        private void continueProcessing(string navToOnSuccessfullValidation) {
            // The check runs again on every press, so the prompt names whatever is still running
            // at that moment.
            if (GenericViewModel.NavigationToCloseProgsRegionRequired()) {
                _model.LogMessage("Running processes detected..");
                TextClosePrograms = string.Format("Please close {0} to continue", GenericViewModel.GetRunningProcesses());
            }
            else {
                _model.LogMessage("No running Revit or Autocad processes detected");
                // The progress view plans the operation when it is constructed.
                GenericViewModel.NavigateToRegion(navToOnSuccessfullValidation);
            }
        }
    }
}
