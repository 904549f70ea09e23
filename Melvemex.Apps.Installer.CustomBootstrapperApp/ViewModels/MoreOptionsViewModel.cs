/*
 * Backs the options page where the user picks install scope and target platforms. The constructor
 * derives each checkbox's visibility, checked state and enabled state from the model: the
 * platforms already selected, NewPlatforms, and how many platforms are available. Control edits
 * stay in the controls until a command runs. Apply pushes them to their sources, copies the
 * platform choices into the model and publishes the scope to InstallViewModel. Cancel re-reads the
 * sources to discard the edits. Both commands then return to InstallView.
 */
using Microsoft.Practices.ServiceLocation;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Classes;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Models;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.ViewModels
{
    public class MoreOptionsViewModel : BindableBase, INavigationAware
    {
        private string _perUserText = string.Empty;
        private bool _revitEnabled;
        private bool _autocadenabled;
        private bool _installforRevit;
        private bool _installforAutocad;
        private bool _revitVisible;
        private bool _autocadVisible;
        private bool _isApplyAllowed;

        /// <summary>
        /// Feature names treated as AutoCAD. If any of them appears in NewPlatforms, AutoCAD counts
        /// as newly added.
        /// </summary>
        private readonly List<string> possibleAcadPlatforms = new List<string>
        {
            "FeatureAcad",
            "FeatureR20R23",
            "FeatureR20R22"
        };

        private IEventAggregator _ea;
        private BootstrapperApplicationModel _model;

        public GenericViewModel GenericViewModel { get; private set; }
        /// <summary>
        /// Written by the scope binding when Apply calls UpdateSource, then published to
        /// InstallViewModel.
        /// </summary>
        public bool IsPerMachine { get; set; }
        /// <summary>
        /// Disabled for an installed app, so its scope cannot be changed here.
        /// </summary>
        public bool IsRBGEnabled { get; private set; }
        public string InstallScopeLBHeader { get; private set; }
        public string InstallPlatformsLBHeader { get; private set; }

        public string PerUserText
        {
            get { return _perUserText; }
            private set
            {
                SetProperty(ref _perUserText, value);
            }
        }
        public bool RevitEnabled
        {
            get { return _revitEnabled; }
            private set
            {
                SetProperty(ref _revitEnabled, value);
            }
        }
        public bool AutocadEnabled
        {
            get { return _autocadenabled; }
            private set
            {
                SetProperty(ref _autocadenabled, value);
            }
        }
        public bool InstallforRevit
        {
            get { return _installforRevit; }
            set
            {
                SetProperty(ref _installforRevit, value);
            }
        }
        public bool InstallforAutocad
        {
            get { return _installforAutocad; }
            set
            {
                SetProperty(ref _installforAutocad, value);
            }
        }

        public bool RevitVisible 
        {
            get { return _revitVisible; }
            private set
            {
                SetProperty(ref _revitVisible, value);
            }
        }

        public bool AutocadVisible
        {
            get { return _autocadVisible; }
            private set
            {
                SetProperty(ref _autocadVisible, value);
            }
        }
        public bool IsApplyAllowed
        {
            get { return _isApplyAllowed; }
            set
            {
                SetProperty(ref _isApplyAllowed, value);
            }
        }

        public ICommand ApplyOptionsCommand { get; private set; }
        public ICommand CancelOptionsCommand { get; private set; }

        public MoreOptionsViewModel()
        {
            _model = AppsBootstrapperApplication.BootstrapperApplicationModel;
            _ea = ServiceLocator.Current.GetInstance<IEventAggregator>();
            GenericViewModel = new GenericViewModel(_model);
            ApplyOptionsCommand = new DelegateCommand<object>(applyChanges,canApplyChanges);
            CancelOptionsCommand = new DelegateCommand<object>(cancelChanges);
            InstallScopeLBHeader = determineInstScopeHeader();
            InstallPlatformsLBHeader = determineInstPlatHeader();
            IsPerMachine = _model.IsInstallPerMachine;
            IsRBGEnabled = !_model.IsAppAlreadyInstalled;
            PerUserText = $"Just for me ({_model.GetBurnVariable("LogonUser").ToUpper()})";
            //Autocad Settings
            AutocadVisible = _model.IncludeAutocad;
            // Pre-checked when AutoCAD was already selected or appears among the new platforms.
            InstallforAutocad = _model.IsAutocadSelected || IsPlatformNewlyAdded(PossiblePlatforms.Acad);
            // Editable only for a fresh install or a newly added AutoCAD feature, and only when
            // more than one platform is available. For example, an installed app with no new
            // AutoCAD feature, or a bundle offering a single platform, gives false.
            AutocadEnabled = (!_model.IsAppAlreadyInstalled || IsPlatformNewlyAdded(PossiblePlatforms.Acad)) && (_model.AvailablePlatforms.Count > 1);

            //Revit Settings
            RevitVisible = _model.IncludeRevit;
            InstallforRevit = _model.IsRevitSelected || IsPlatformNewlyAdded(PossiblePlatforms.Revit);
            // Same rule as AutoCAD, keyed on FeatureRevit.
            RevitEnabled = (!_model.IsAppAlreadyInstalled || IsPlatformNewlyAdded(PossiblePlatforms.Revit)) && (_model.AvailablePlatforms.Count > 1);
        }

        /// <summary>
        /// Only Uninstall gets the uninstall wording; Install, Update and Repair all read "Install
        /// for these users".
        /// </summary>
        private string determineInstScopeHeader()
        {
            string instScopeText = string.Empty;
            if (_model.Operation == Operation.Uninstall)
            {
                instScopeText = "Uninstall for these users";
            }
            else
            {
                instScopeText = "Install for these users";
            }
            return instScopeText;
        }

        /// <summary>
        /// Follows the same rule as the scope header: uninstall wording only for Uninstall.
        /// </summary>
        private string determineInstPlatHeader()
        {
            string instPlatText = string.Empty;
            if (_model.Operation == Operation.Uninstall)
            {
                instPlatText = "Uninstall for these platforms";
            }
            else
            {
                instPlatText = "Install for these platforms";
            }
            return instPlatText;
        }

        /// <summary>
        /// AutoCAD matches if any listed feature intersects NewPlatforms, while Revit needs exactly
        /// "FeatureRevit". Any other enum value returns false.
        /// </summary>
        private bool IsPlatformNewlyAdded(PossiblePlatforms platform)
        {
            bool isNewlyAdded = false;
            //Check whether the given platform is among the newly added platforms
            switch (platform)
            {
                case PossiblePlatforms.Acad:
                    isNewlyAdded = possibleAcadPlatforms.Intersect(_model.NewPlatforms).Any();
                    break;
                case PossiblePlatforms.Revit:
                    isNewlyAdded = _model.NewPlatforms.Contains("FeatureRevit");
                    break;
            }
            return isNewlyAdded;
        }
        #region Events
         /// <summary>
         /// The command parameter must be the MoreOptionsView itself, or the cast throws.
         /// UpdateTarget on all four controls reloads their checked state from the bound sources,
         /// undoing unsaved edits.
         /// </summary>
         private void cancelChanges(object obj)
        {
            _model.LogMessage("More Options View: Reverting changes..");
            MoreOptionsView moreOptionsView = (MoreOptionsView)obj;
            moreOptionsView.RB_PerMachine.GetBindingExpression(ToggleButton.IsCheckedProperty).UpdateTarget();
            moreOptionsView.RB_PerUser.GetBindingExpression(ToggleButton.IsCheckedProperty).UpdateTarget();
            moreOptionsView.CB_PlatformAcad.GetBindingExpression(ToggleButton.IsCheckedProperty).UpdateTarget();
            moreOptionsView.CB_PlatformRevit.GetBindingExpression(ToggleButton.IsCheckedProperty).UpdateTarget();
            _model.LogMessage("More Options View: Navigating to InstallView");
            GenericViewModel.NavigateToRegion("InstallView");
        }
        /// <summary>
        /// Allowed when the app is installed and has new platforms, or is fresh with none. For
        /// example: installed with 0 new gives false, fresh with 0 new gives true, fresh with 1 new
        /// gives false.
        /// </summary>
        private bool canApplyChanges(object arg)
        {
            return _model.IsAppAlreadyInstalled == (_model.NewPlatforms.Count > 0);
        }

        private void applyChanges(object obj)
        {
            _model.LogMessage("More Options View: Applying changes..");
            MoreOptionsView moreOptionsView = (MoreOptionsView)obj;
            // The sources must be pushed first, because IsPerMachine is only current after this
            // step and is published below.
            moreOptionsView.RB_PerMachine.GetBindingExpression(ToggleButton.IsCheckedProperty).UpdateSource();
            moreOptionsView.RB_PerUser.GetBindingExpression(ToggleButton.IsCheckedProperty).UpdateSource();
            moreOptionsView.CB_PlatformAcad.GetBindingExpression(ToggleButton.IsCheckedProperty).UpdateSource();
            moreOptionsView.CB_PlatformRevit.GetBindingExpression(ToggleButton.IsCheckedProperty).UpdateSource();
            // The model's selections are taken straight from the checkboxes. InstallViewModel
            // later turns them into the INSTALLADDINFORREVIT and INSTALLPLUGINFORACAD variables.
            _model.IsRevitSelected =  moreOptionsView.CB_PlatformRevit.IsChecked.Value;
            _model.IsAutocadSelected = moreOptionsView.CB_PlatformAcad.IsChecked.Value;
            // Published before navigating, so InstallViewModel updates the folder and the model's
            // scope before InstallView is shown again.
            _ea.GetEvent<EventAggregatorInstallScopeRelay>().Publish(IsPerMachine);
            _model.LogMessage("More Options View: Navigating to InstallView");
            GenericViewModel.NavigateToRegion("InstallView");
        }
        #endregion

        #region INavigationAware
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // The instance is reused, so the constructor-derived states are computed only once per
            // run.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        #endregion
    }
}
