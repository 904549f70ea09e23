/*
 * Builds the fixed text and images for the completion screen from the shared bootstrapper model.
 * The constructor reads the model once: which platforms were selected, the operation and two burn
 * variables. It then loads optional vector images from XAML files next to the executing assembly.
 * The class raises no property-change notifications, so bindings see only the values set during
 * construction.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Models;
using System.Windows.Markup;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.ViewModels
{
    public class CompletedViewModel 
    {
        private BootstrapperApplicationModel _model;
        public GenericViewModel GenericViewModel { get; private set; }
        public ImageSource AddinImageSource { get; private set; }
        public ImageSource PluginImageSource { get; private set; }
        public string CompletedHeaderText { get; private set; }
        public bool IsPluginVisible { get; private set; }
        public bool IsAddinVisible { get; private set; }

        public string StartUseTBL { get; private set; }

        public CompletedViewModel()
        {
            _model = AppsBootstrapperApplication.BootstrapperApplicationModel;
            // Revit selection drives the add-in visibility and AutoCAD selection drives the plugin
            // visibility. setImageSources reads these flags, so they must be set before it runs.
            IsAddinVisible = _model.IsRevitSelected;
            IsPluginVisible = _model.IsAutocadSelected;

            GenericViewModel = new GenericViewModel(_model);
            // Only Update gets the update wording. Install, Uninstall, Repair and every other
            // operation show "Setup completed".
            CompletedHeaderText = _model.Operation == Operation.Update ? "All done. Update completed!" : "All done. Setup completed!";

            StartUseTBL = $"You can start using the application by clicking the {_model.GetBurnVariable("APPNAME")} icon in the {_model.GetBurnVariable("RIBBONNAME")} ribbon in {GenericViewModel.getPlatformsSelected()}.";
            string srcPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); // current folder
            setImageSources(srcPath);
        }
        /// <summary>
        /// Loads an image only when its file exists and its platform is visible; otherwise the
        /// property stays null. The `as DrawingImage` cast leaves null, without throwing, when the
        /// parsed root is another type. Both files share one try block, so a read or parse failure
        /// on addin.xaml also skips plugin.xaml.
        /// </summary>
        private void setImageSources(string srcPath)
        {
            try
            {
                string addinFilePath = Path.Combine(srcPath, "addin.xaml");
                _model.LogMessage($"Revit selected: {IsAddinVisible.ToString()}, Addin path exists : {File.Exists(addinFilePath).ToString()}");
                if (File.Exists(addinFilePath) && IsAddinVisible)
                {
                    _model.LogMessage($"Displaying Addin located at {addinFilePath}");
                    string xamlString = File.ReadAllText(addinFilePath);
                    AddinImageSource = XamlReader.Parse(xamlString) as DrawingImage;
                }
                string pluginFilePath = Path.Combine(srcPath, "plugin.xaml");
                _model.LogMessage($"Autocad selected: {IsPluginVisible.ToString()}, Plugin path exists : {File.Exists(pluginFilePath).ToString()}");
                if (File.Exists(pluginFilePath) && IsPluginVisible)
                {
                    _model.LogMessage($"Displaying Plugin located at {pluginFilePath}");
                    string xamlString = File.ReadAllText(pluginFilePath);
                    PluginImageSource = XamlReader.Parse(xamlString) as DrawingImage;
                }
            }
            catch (Exception ex)
            {
                _model.LogMessage($"Exception occured with message {ex.Message}");
                // Only one level of inner exception is logged; deeper causes are dropped.
                if (ex.InnerException != null)
                {
                    _model.LogMessage($"Inner exception occured with message {ex.InnerException.Message}");
                }
            }
        }
    }
}
