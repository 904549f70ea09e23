/*
 * Runs the custom bootstrapper application inside a separate AppDomain, driven by a BurnEngine
 * that takes bundle properties and command-line style switches. Each test passes a lambda and
 * plain arguments through ApplicationDomain.Run, so everything executes inside that domain and
 * only serializable values come back. Start builds the engine and the application and sets the
 * static dispatcher and model. Detect then asks the engine to detect and runs ProcessMessages, so
 * the engine's callbacks drive plan and apply through the application's handlers. Static state
 * such as the model, the service locator provider and environment variables lives inside the
 * domain, which all tests in the class share; each test therefore sets again what it depends on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using Burn;
using CommonServiceLocator;
using Melvemex.Apps.Installer.CustomBootstrapperApp;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Classes;
using Melvemex.Apps.Installer.CustomBootstrapperApp.Models;
using Melvemex.Apps.Installer.CustomBootstrapperApp.ViewModels;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Microsoft.Win32;
using Prism.Events;
using Xunit;

namespace Melvemex.Tests.Burn
{
    /// <summary>
    /// The AppDomain the installer runs in, as under Burn: based on the output folder and configured by its
    /// BootstrapperCore.config, so that BootstrapperApplicationFactory finds the application. Shared by the tests.
    /// </summary>
    public class ApplicationDomain : IDisposable
    {
        /// <summary>
        /// The domain's base is the folder of the test assembly, which is the installer output
        /// folder used by the collection.
        /// </summary>
        readonly AppDomain domain = global::Burn.Program.CreateDomain(Path.GetDirectoryName(typeof(Runner).Assembly.Location));
        readonly Runner runner;

        /// <summary>
        /// Runner derives from MarshalByRefObject, so the returned object is a proxy and calls to
        /// Invoke execute inside the new domain.
        /// </summary>
        public ApplicationDomain() => runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);

        /// <summary>
        /// The delegate and its arguments cross the domain boundary, so they must be serializable;
        /// the lambdas capture nothing and take their values from args instead.
        /// </summary>
        public object Run(Func<object[], object> body, params object[] args) => runner.Invoke(body, args);

        /// <summary>
        /// Unloading the domain discards all of the installer's static state once the class's tests
        /// are done.
        /// </summary>
        public void Dispose() => AppDomain.Unload(domain);

        public class Runner : MarshalByRefObject
        {
            public object Invoke(Func<object[], object> body, object[] args) => body(args);
        }
    }

    /// <summary>
    /// The installer as Burn runs it: BootstrapperApplicationFactory creates it on the stand-in engine. Run itself goes on to
    /// the WPF shell, so each test does Run's first two steps (dispatcher, model) and then lets the engine raise detect, plan
    /// and apply.
    /// </summary>
    [Collection("Installer output folder")]
    public class InstallerRunTests : IClassFixture<ApplicationDomain>
    {
        // AppsBaseVersions holds 1.3.0.3 as the minimum version for this bundle upgrade code.
        static readonly string[] Bundle = { "APPNAME=Foo", "VERSIONAPP=2.0.0.0", "BUNDLEUPGRADECODE=46AA930B-9863-42C4-A65B-499C142CD55C" };
        const string Related = "-related-bundle:{0F0E5B7A-1111-4C4C-9D9D-000000000001},", PerUserMsi = "-package:APPMSI_PERUSER,peruser";
        readonly ApplicationDomain domain;

        public InstallerRunTests(ApplicationDomain domain) => this.domain = domain;

        object InApplicationDomain(Func<object[], object> body, params object[] args) => domain.Run(body, args);

        /// <summary>What the shell's bootstrapper would register: the one event aggregator the view models ask for.</summary>
        class Locator : ServiceLocatorImplBase
        {
            readonly EventAggregator events = new EventAggregator();
            /// <summary>
            /// Every request for IEventAggregator gets the same instance, so a publisher and a
            /// subscriber in one test see each other; any other type gets null.
            /// </summary>
            protected override object DoGetInstance(Type serviceType, string key) => serviceType == typeof(IEventAggregator) ? events : null;
            protected override IEnumerable<object> DoGetAllInstances(Type serviceType) => new[] { DoGetInstance(serviceType, null) };
        }

        static BootstrapperApplicationModel Model => AppsBootstrapperApplication.BootstrapperApplicationModel;

        static BurnEngine Start(params string[] args)
        {
            // The bundle properties come before the test's own switches; the engine's log is
            // discarded unless a test replaces Output.
            var engine = new BurnEngine(Bundle.Concat(args).ToArray()) { Output = TextWriter.Null };
            var ba = (AppsBootstrapperApplication)engine.CreateBootstrapperApplication();
            // The dispatcher is the test thread's own, so work the application posts to it runs on
            // the thread that calls ProcessMessages.
            AppsBootstrapperApplication.Dispatcher = Dispatcher.CurrentDispatcher;
            AppsBootstrapperApplication.BootstrapperApplicationModel = new BootstrapperApplicationModel(ba);
            return engine;
        }

        static BurnEngine Detect(params string[] args)
        {
            var engine = Start(args);
            Model.AppsBootstrapperApplication.Engine.Detect();
            // Without this pump the detect callbacks would not run, and the model would still hold
            // the values from before detect.
            engine.ProcessMessages();
            return engine;
        }

        [Theory]
        [InlineData("-quiet", true)]
        [InlineData("-repair", false)]
        public void BurnStartsTheApplicationSilentUnlessShownInFull(string display, bool silent)
        {
            // "-quiet" gives a silent installation, while "-repair" without it shows the full UI.
            Assert.Equal(silent, InApplicationDomain(a => { Start((string)a[0]); return Model.IsSilentInstallation; }, display));
        }

        [Theory]
        [InlineData("MajorUpgrade", "Update", false, false)]
        [InlineData("Downgrade", "Install", true, false)]
        [InlineData("Repair", "Repair", false, true)]
        public void RelatedBundleDecidesTheOperation(string related, string operation, bool downgrade, bool repair)
        {
            var seen = (object[])InApplicationDomain(a =>
            {
                Detect(Related + "2.0.0.0," + a[0]);
                return new object[] { Model.Operation.ToString(), Model.IsDowngradeScenario, Model.IsRepairScenario, Model.IsAppAlreadyInstalled };
            }, related);
            Assert.Equal(new object[] { operation, downgrade, repair, true }, seen);
        }

        [Theory]
        [InlineData(Related + "1.3.0.3,MajorUpgrade", true)]
        [InlineData(Related + "1.3.0.4,MajorUpgrade", false)]
        [InlineData("-related-msi:APPMSI,{6C1E2A3B-2222-4D4D-8E8E-000000000002},1.3.0.3,MajorUpgrade", true)]
        public void ApplicationsMustBeClosedUpToTheMinimumVersion(string related, bool close)
        {
            // The related-MSI case is decided before the MSI is opened through msi.dll, which Mono lacks.
            Assert.Equal(close, InApplicationDomain(a =>
            {
                Detect("UPGRADECODEMSI=26A34750-966E-4B4C-8B9E-2C2DA3949D6D", "-package:APPMSI", (string)a[0]);
                return Model.IsCloseApplicationsRequired;
            }, related));
        }

        [Theory]
        [InlineData("0", "APPMSI")]
        [InlineData("1", "APPMSI_PERUSER")]
        public void OnlyTheChosenMsiIsPlanned(string perUser, string planned)
        {
            Assert.Equal(planned, InApplicationDomain(a =>
            {
                // Both MSIs are in the bundle, and PERUSER decides which one ProcessOperation
                // plans; only that package ends up with a requested state other than None.
                var engine = Detect("PERUSER=" + a[0], "-package:APPMSI", PerUserMsi);
                new GenericViewModel(Model).ProcessOperation();
                engine.ProcessMessages();
                return string.Join(",", engine.Packages.Where(p => p.Requested != RequestState.None).Select(p => p.Id));
            }, perUser));
        }

        [Theory]
        [InlineData("-repair", "0", FeatureState.Local)]
        [InlineData("-repair", "2", FeatureState.Absent)]
        [InlineData("-modify", "0", FeatureState.Absent)]
        public void CertificateFeatureIsForcedLocalOnlyInRepair(string action, string certAtMachine, FeatureState planned)
        {
            Assert.Equal(planned, InApplicationDomain(a =>
            {
                // Packages[1] is APPMSI_PERUSER because it is the second package given, and
                // Features[0] is its CertificatesCurrentUser feature.
                var engine = Detect((string)a[0], "PERUSER=1", "CERTINSTALLEDATMACHINELEVEL=" + a[1], "-package:APPMSI", PerUserMsi, "-feature:APPMSI_PERUSER,CertificatesCurrentUser");
                new GenericViewModel(Model).ProcessOperation();
                engine.ProcessMessages();
                return engine.Packages[1].Features[0].Planned;
            }, action, certAtMachine));
        }

        [Fact]
        public void SilentRunDetectsPlansAppliesAndKeepsTheApplyStatus()
        {
            var seen = (object[])InApplicationDomain(a =>
            {
                // With -quiet, detect alone carries the run through plan and apply; APPMSI exits
                // with 1603, which must become FinalResult, and the dispatcher must begin shutting
                // down.
                var engine = Detect("-quiet", "-package:APPMSI,exit=1603", PerUserMsi);
                return new object[] { Model.FinalResult, Dispatcher.CurrentDispatcher.HasShutdownStarted, engine.Packages.Count(p => p.Requested != RequestState.None) };
            });
            Assert.Equal(new object[] { 1603, true, 1 }, seen);
        }

        [Theory]
        [InlineData(true, 0, 0, false, false)]
        [InlineData(true, 3, 3, true, true)]
        [InlineData(false, 0, 0, true, true)]
        public void SilentUpdateUninstallsThePreviousBundleFromThePerMachineCache(bool inCache, int exit, int status, bool registered, bool cached)
        {
            var seen = (object[])InApplicationDomain(a =>
            {
                // A unique user SID keeps this test's registry keys apart from those of any other
                // run.
                string bundle = "{0F0E5B7A-1111-4C4C-9D9D-000000000001}", user = "S-1-5-21-" + Guid.NewGuid().ToString("N");
                string programData = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
                // PROGRAMDATA is redirected so the per-machine package cache path lies inside a
                // temp folder.
                Environment.SetEnvironmentVariable("PROGRAMDATA", programData);
                // The cached bundle and a copy outside the cache, each only exiting with the given code.
                string[] exes = { Path.Combine(programData, "Package Cache", bundle, "Foo.exe"), Path.Combine(programData, "Elsewhere", "Foo.exe") };
                foreach (var exe in exes)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(exe));
                    // The executables are shell scripts made runnable with chmod, each only
                    // exiting with the code given in the row.
                    File.WriteAllText(exe, "#!/bin/sh\nexit " + a[1] + "\n");
                    Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
                }
                using (var users = RegistryKey.OpenBaseKey(RegistryHive.Users, RegistryView.Registry64))
                {
                    // The user has a key under the bundle upgrade code, so only the lookup under the old name finds the registration.
                    users.CreateSubKey($@"{user}\SOFTWARE\Melvemex\46AA930B-9863-42C4-A65B-499C142CD55C").Dispose();
                    using (var registration = users.CreateSubKey($@"{user}\{RegistryHelper.RegistrationPath}\{bundle}"))
                        registration.SetValue("QuietUninstallString", exes[(bool)a[0] ? 0 : 1] + " /uninstall /quiet");
                    Detect("-quiet", "PERUSER=0", "OLDAPPNAME=Old", Related + "1.0.0.0,MajorUpgrade", "-package:APPMSI");
                    // Expected results: a cached uninstall that exits 0 removes both the
                    // registration and the cache folder; exit 3 keeps both and reports 3; an
                    // uncached bundle is not run, so the status is 0 and both remain.
                    var result = new object[] { Model.PreviousUninstallExitCode, users.OpenSubKey($@"{user}\{RegistryHelper.RegistrationPath}\{bundle}") != null,
                        Directory.Exists(Path.GetDirectoryName(exes[0])), Directory.Exists(Path.GetDirectoryName(exes[1])) };
                    // Cleanup happens inside the domain before returning, because the registry key
                    // and the folder exist only there.
                    users.DeleteSubKeyTree(user);
                    Directory.Delete(programData, true);
                    return result;
                }
            }, inCache, exit);
            Assert.Equal(new object[] { status, registered, cached, true }, seen);
        }

        [Theory]
        [InlineData(Related + "3.0.0.0,Downgrade", 0, "Downgrade has been detected", "A newer version (  ) of the Foo has already been installed. Version 2.0.0.0 cannot be installed over this version. ", 0)]
        [InlineData("-repair", 1603, "Repair failed", "The repair of Foo has failed. Please contact the Melvemex support with the following log files: ", 2)]
        [InlineData("-modify", 1603, "Operation failed", "The operation of Foo has failed. Please contact the Melvemex support with the following log files: ", 2)]
        [InlineData("-uninstall", 0, "Uninstallation completed", "The application Foo and all of its components have been removed from your computer.", 0)]
        public void GeneralMessageTellsDowngradeFailureAndUninstall(string scenario, int result, string header, string body, int logFiles)
        {
            var seen = (object[])InApplicationDomain(a =>
            {
                var logs = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
                File.WriteAllText(Path.Combine(logs, "Setup.log"), "");
                File.WriteAllText(Path.Combine(logs, "Setup_000_APPMSI.log"), "");
                File.WriteAllText(Path.Combine(logs, "Other.log"), "");
                // WixBundleLog points into a temp folder holding three log files; the failure
                // messages list two of them and the other messages list none.
                Detect((string)a[0], "WixBundleLog=" + Path.Combine(logs, "Setup.log"));
                Model.FinalResult = (int)a[1];
                var vm = new GeneralMessageViewModel();
                Directory.Delete(logs, true);
                return new object[] { vm.MessageHeader, vm.MessageBody, vm.LogFiles.Count };
            }, scenario, result);
            Assert.Equal(new object[] { header, body, logFiles }, seen);
        }

        [Theory]
        [InlineData("PlanComplete", "ApplyBegin")]
        [InlineData("ExecutePackageBegin", "ExecuteProgress")]
        public void CancelPressedDuringTheRunStopsItOnceAtTheNextCallback(string pressedAfter, string stoppedIn)
        {
            var seen = (object[])InApplicationDomain(a =>
            {
                // A fresh Locator is set because ProcessingViewModel asks the service locator for
                // the event aggregator.
                ServiceLocator.SetLocatorProvider(() => new Locator());
                var engine = Detect("-package:APPMSI");
                var log = new StringWriter();
                // Output is captured after detect, so only the "Cancel pressed" lines from plan
                // and apply are collected.
                engine.Output = log;
                // The view model is created only for what its constructor hooks up; the instance
                // itself is not used.
                new ProcessingViewModel();
                // Cancel is set from inside a callback; the expected single log line shows that
                // the next callback, ApplyBegin or ExecuteProgress, turns it into Cancel, and does
                // so only once.
                if ((string)a[0] == "PlanComplete")
                    Model.AppsBootstrapperApplication.PlanComplete += (s, e) => Model.State = InstallState.Cancelled;
                else
                    Model.AppsBootstrapperApplication.ExecutePackageBegin += (s, e) => Model.State = InstallState.Cancelled;
                engine.ProcessMessages();
                return new object[] { Model.State, Model.FinalResult != 0, string.Join("|", log.ToString().Split('\n').Where(l => l.Contains("Cancel pressed")).Select(l => l.Trim())) };
            }, pressedAfter);
            Assert.Equal(new object[] { InstallState.Cancelled, true, "[Standard] Cancel pressed..setting result to Cancel in " + stoppedIn }, seen);
        }

        [Theory]
        [InlineData("-modify", "0", "Modify", "Installation will install approx. 0 MB to:", null, true)]
        [InlineData("-uninstall", "0", "Uninstall", "Uninstallation will uninstall approx. 0 MB from:", "/programs", false)]
        [InlineData("-uninstall", "1", "Uninstall", "Uninstallation will uninstall approx. 0 MB from:", "appdata", false)]
        public void InstallPageShowsOperationSizeAndFolderOfTheScope(string action, string perUser, string button, string size, string root, bool folderEditable)
        {
            var seen = (object[])InApplicationDomain(a =>
            {
                // ProgramW6432 is set so that the per-machine root is the known value "/programs"
                // that the expected folder is built from.
                Environment.SetEnvironmentVariable("ProgramW6432", "/programs");
                ServiceLocator.SetLocatorProvider(() => new Locator());
                // Start only, without detect: the install page is built from the command line and
                // the properties alone.
                Start((string)a[0], "PERUSER=" + a[1], "INSTALLDIRAPP=/opt/foo");
                var vm = new InstallViewModel();
                return new object[] { vm.InstButtonText, vm.InstallSizeText, vm.InstallDir, vm.InstallDirTBEnabled };
            }, action, perUser);
            // Modify keeps INSTALLDIRAPP and leaves the folder editable; uninstall shows the
            // folder of the scope, under ProgramW6432 for per-machine or AppData for per-user, and
            // it cannot be edited.
            var folder = root == null ? "/opt/foo" : Path.Combine(root == "appdata" ? Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) : root, @"MEPcontent\Foo");
            Assert.Equal(new object[] { button, size, folder, folderEditable }, seen);
        }

        [Fact]
        public void ScopeChosenOnTheOptionsPageMovesTheInstallFolder()
        {
            var seen = (object[])InApplicationDomain(a =>
            {
                var locator = new Locator();
                // The test keeps the locator it sets, so the event it publishes goes through the
                // same aggregator the view model subscribed to.
                ServiceLocator.SetLocatorProvider(() => locator);
                Start("PERUSER=0", "INSTALLDIRAPP=/opt/foo");
                var vm = new InstallViewModel();
                // Publishing false selects the per-user scope, which moves the folder under
                // AppData, hides the shield and clears IsInstallPerMachine.
                locator.GetInstance<IEventAggregator>().GetEvent<EventAggregatorInstallScopeRelay>().Publish(false);
                return new object[] { vm.InstallDir, vm.bShieldVisibility, Model.IsInstallPerMachine };
            });
            Assert.Equal(new object[] { Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"MEPcontent\Foo"), false, false }, seen);
        }
    }
}
