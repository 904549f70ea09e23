/*
 * Entry point of a WiX Burn custom bootstrapper application. Run builds the shared model and a
 * Prism bootstrapper. It then either relaunches the bundle elevated and quits, or runs the
 * installation. Full-UI runs are limited to one instance by a named mutex, while silent and
 * passive runs skip that check. Installation requests detection, builds the shell and blocks on
 * the dispatcher loop, then quits the engine with the model's final result.
 */
using System;
using System.ComponentModel;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System.Windows.Threading;
using System.Threading;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Models;
using System.IO;
using System.Diagnostics;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Classes;
using System.Linq;
using System.Windows.Forms;

[assembly: BootstrapperApplication(typeof(Melvemex.Apps.Installer.CustomBootstrapperApp.AppsBootstrapperApplication))]

namespace Melvemex.Apps.Installer.CustomBootstrapperApp
{
    public class AppsBootstrapperApplication : BootstrapperApplication
    {
        /// <summary>
        /// Captured on the thread that calls Run and kept static, so code outside this class can
        /// reach it without an instance.
        /// </summary>
        public static Dispatcher Dispatcher { get; set; }

        /// <summary>
        /// Assigned at the start of Run; the elevation check reads it, so it must be set before
        /// that check.
        /// </summary>
        public static BootstrapperApplicationModel BootstrapperApplicationModel { get; set; }

        protected override void Run()
        {
            Dispatcher = Dispatcher.CurrentDispatcher;
            BootstrapperApplicationModel = new BootstrapperApplicationModel(this);
            // The shell window is shown only when the model does not report a silent installation.
            var bootstrapper = new PrismBootstrapper(!BootstrapperApplicationModel.IsSilentInstallation);
            // Elevation is checked before the mutex is created, so a process that relaunches
            // itself quits without ever holding it.
            if (CheckElevationRequired())
            {
                Engine.Quit(RunElevated(this.Engine, Command));
                return;
            }

            if (Command.Display == Display.Full)
            {
                Mutex mutex;
                bool isNew;
                // Requests ownership of a mutex named after the product; isNew is false when
                // another process already created it, and this copy then quits with 0.
                mutex = new Mutex(true, Application.ProductName, out isNew);
                if (!isNew)
                {
                    Engine.Log(LogLevel.Verbose, "Application is already running...Closing the newly started application");
                    Engine.Quit(0);
                    return;
                }
                RunInstallation(bootstrapper);
                // Reached only after RunInstallation returns, so the mutex stays held for the
                // whole UI session.
                mutex.ReleaseMutex();
                return;
            }
            Engine.Log(LogLevel.Verbose, string.Format("Operation being performed is {0}", BootstrapperApplicationModel.Operation));
            RunInstallation(bootstrapper);
        }

        private void RunInstallation(PrismBootstrapper prismBoot)
        {
            Engine.Detect();
            prismBoot.Run();
            // Blocks this thread until its dispatcher is shut down, so FinalResult is read only
            // after the UI session ends.
            Dispatcher.Run();
            Engine.Quit(BootstrapperApplicationModel.FinalResult);
        }

        protected override void OnStartup(StartupEventArgs args)
        {
            base.OnStartup(args);
        }

        /// <summary>
        /// Relaunches the bundle from its original source folder with the "runas" verb, which needs
        /// UseShellExecute set to true. Repair and display mode become leading switches, followed
        /// by the original arguments. Returns 0 once the copy is started, else the error code.
        /// </summary>
        private static int RunElevated(Engine engine, Command command)
        {
            var argsString = string.Join(" ", command.GetCommandLineArgs());
            var info = new ProcessStartInfo();
            info.UseShellExecute = true;
            info.WorkingDirectory = engine.StringVariables["WixBundleOriginalSourceFolder"];
            // Only the executable's name is set; with shell execute it is looked up in the working
            // directory set above.
            info.FileName = Path.GetFileName(Application.ExecutablePath);
            var args = string.Empty;
            switch (command.Action)
            {
                case LaunchAction.Repair:
                    args = "-repair";
                    break;
            }
            switch (command.Display)
            {
                case Display.None:
                    args = string.Format("{0} -silent", args);
                    break;
                case Display.Passive:
                    args = string.Format("{0} -passive", args);
                    break;
            }
            // Example: Repair with Display.None and original args "/log a.txt" gives "-repair
            // -silent /log a.txt"; Install with Display.Full gives " /log a.txt", with a leading
            // space.
            args = string.Format("{0} {1}", args, argsString);
            info.Arguments = args;
            info.Verb = "runas";
            try
            {
                engine.Log(LogLevel.Verbose, string.Format("RunElevated: {0} {1}", info.FileName, info.Arguments));
                // A failure here, such as a declined elevation prompt, becomes the exit code.
                Process.Start(info);
                return 0;
            }
            catch (Exception ex)
            {
                engine.Log(LogLevel.Verbose, string.Format("RunElevated exception: {0}", ex.Message));
                // A Win32Exception yields its native error code; any other exception maps to 1.
                return ex is Win32Exception ? (ex as Win32Exception).NativeErrorCode : 1;
            }
        }
        /// <summary>
        /// Returns true only when the process is not elevated, at least one detected list is
        /// non-empty, and neither list holds an entry whose isperuser is "1". Example: unelevated,
        /// with one detected bundle whose isperuser is "0" and no MSI-only packages, returns true
        /// and triggers the relaunch.
        /// </summary>
        private bool CheckElevationRequired()
        {
            var needsElevated = true;
            var isProcessElevated = false;
            try
            {
                // If this throws, the error is logged and the process is treated as not elevated.
                isProcessElevated = UacHelper.IsProcessElevated;
            }
            catch (Exception ex)
            {
                BootstrapperApplicationModel.LogMessage(string.Format("Exception occured while determining if the process is already elevated: {0}", ex.Message));
                if (ex.InnerException != null)
                {
                    BootstrapperApplicationModel.LogMessage(string.Format("Inner Exception: {0}", ex.InnerException.Message));
                }
            }
            if (!isProcessElevated)
            {
                BootstrapperApplicationModel.LogMessage("Process is not in Elevated mode..checking if elevation is required based on availablility of Per-User packages..");
                if (BootstrapperApplicationModel.DetectedPackages.Count > 0 || BootstrapperApplicationModel.DetectedMsiOnlyPackages.Count > 0)
                {
                    if (BootstrapperApplicationModel.DetectedPackages.Exists(x => x.isperuser.Equals("1")))
                    {
                        BootstrapperApplicationModel.LogMessage("Atleast one per-user bundle is found...No elevation is required");
                        needsElevated = false;
                    }

                    if (BootstrapperApplicationModel.DetectedMsiOnlyPackages.Exists(x => x.isperuser.Equals("1")))
                    {
                        BootstrapperApplicationModel.LogMessage("Atleast one per-user msi-only package is found...No elevation is required");
                        needsElevated = false;
                    }
                }
                else
                {
                    BootstrapperApplicationModel.LogMessage("No per-user bundle nor msi-only package is found..It could be a normal install ..No elevation is required");
                    needsElevated = false;
                }
            }
            else
            {
                Engine.Log(LogLevel.Verbose, "Process already elevated");
                // isProcessElevated is true in this branch, so this always sets false.
                needsElevated = !isProcessElevated;
            }
            return needsElevated;
        }
    }
}
