/*
 * Builds the header and body text for the message view from the model's outcome. The result is a
 * downgrade notice, a failure message listing the bundle's log files, or a completion message. All
 * text is computed once in the constructor, and the class raises no change notification, so later
 * changes to the model do not show. The copy command puts the collected log file paths on the
 * clipboard, one per line.
 */
using Prism.Commands;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
namespace Melvemex.Apps.Installer.CustomBootstrapperApp.ViewModels {
    public class GeneralMessageViewModel {
        private BootstrapperApplicationModel _model;

        public string MessageHeader { get; private set; }
        public string MessageBody { get; private set; }
        public ICommand CopyFileNamesToClipboard { get; private set; }
        public List<string> LogFiles { get; private set; }
        public bool bShowLogsFiles { get; private set; }
        public GenericViewModel GenericViewModel { get; private set; }
        public GeneralMessageViewModel() {
            _model = AppsBootstrapperApplication.BootstrapperApplicationModel;
            GenericViewModel = new GenericViewModel(_model);
            LogFiles = new List<string>();
            CopyFileNamesToClipboard = new DelegateCommand(copyToClipboard);
            PopulateMessages();
        }
        private void copyToClipboard() {
            if (LogFiles != null) {
                Clipboard.SetText(string.Join(Environment.NewLine, LogFiles.ToArray()));
            }
        }
        /// <summary>
        /// Branch order matters here. The downgrade check takes precedence over FinalResult, and
        /// any nonzero FinalResult counts as a failure.
        /// </summary>
        private void PopulateMessages() {
            if (_model.IsDowngradeScenario) {
                MessageHeader = "Downgrade has been detected";
                MessageBody = string.Format("A newer version ( {0} ) of the {1} has already been installed. Version {2} cannot be installed over this version. "
                                   , _model.InstalledVersion
                                   , _model.GetBurnVariable("APPNAME")
                                   , _model.GetBurnVariable("VERSIONAPP")
                                   );
            }
            else if (_model.FinalResult != 0) {
                bShowLogsFiles = true;
                // Each header holds a "$" placeholder, so one template produces both the header
                // and the body sentence.
                switch (_model.Operation) {
                    case Operation.Install:
                        MessageHeader = "Installation $ failed";
                        break;
                    case Operation.Uninstall:
                        MessageHeader = "Uninstallation $ failed";
                        break;
                    case Operation.Repair:
                        MessageHeader = "Repair $ failed";
                        break;
                    case Operation.Update:
                        MessageHeader = "Update $ failed";
                        break;
                    case Operation.Cache:
                    case Operation.Modify:
                    default:
                        MessageHeader = "Operation $ failed";
                        break;
                }
                // Lowercasing happens before the app name is inserted, so the name keeps its own
                // case. For example, an Install failure with APPNAME "Tools Exporter" gives the
                // body "The installation of Tools Exporter has failed. Please contact...". After
                // the next line, the header reads "Installation failed".
                MessageBody = string.Format("The {0}. Please contact the Melvemex support with the following log files: ", MessageHeader.ToLowerInvariant().Replace("$", string.Format("of {0} has", _model.GetBurnVariable("APPNAME"))));
                MessageHeader = MessageHeader.Replace("$ ", "");
                PopulateLogFiles();
                // The log list is shown only when at least one matching file was found.
                bShowLogsFiles = bShowLogsFiles && LogFiles.Count > 0;
            }
            else {
                // Only Uninstall and Repair set text here. A successful Install, Update, Cache or
                // Modify leaves both the header and the body null.
                switch (_model.Operation) {
                    case Operation.Install:
                        break;
                    case Operation.Uninstall:
                        MessageHeader = "Uninstallation completed";
                        MessageBody = string.Format("The application {0} and all of its components have been removed from your computer.", _model.GetBurnVariable("APPNAME"));
                        break;
                    case Operation.Repair:
                        MessageHeader = "Repair completed";
                        MessageBody = string.Format("The application {0} has been successfully repaired. If there were any missing components these have been successfully restored.", _model.GetBurnVariable("APPNAME"));
                        break;
                    case Operation.Update:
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
        private void PopulateLogFiles() {
            // Collects every file in the bundle log's folder whose name starts with the log's base
            // name. For example, WixBundleLog "C:\Temp\Setup_01.log" searches C:\Temp for
            // "Setup_01*", which matches the bundle log itself too.
            FileInfo logFile = new FileInfo(_model.GetBurnVariable("WixBundleLog"));
            var files = Directory.GetFiles(logFile.DirectoryName, string.Format("{0}*"
                                , logFile.Name.Substring(0, logFile.Name.Length - logFile.Extension.Length))
                            );
            foreach (var item in files) {
                LogFiles.Add(item);
            }
        }
    }
}
