// Stands in for the WiX v3 Burn engine (the native host of a bootstrapper application): it keeps the
// bundle's string variables, formats strings, logs to the console, and on Detect, Plan and Apply raises
// the bootstrapper application's callbacks in Burn's order for the packages and related bundles it is given.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Burn
{
    /// <summary>An MSI package of the bundle, with its features and the installed MSIs related to it.</summary>
    public class Package
    {
        public string Id;
        public bool PerMachine = true;
        public int ExitCode;
        public RequestState Requested;
        public List<Feature> Features = new List<Feature>();
        public List<RelatedItem> RelatedMsis = new List<RelatedItem>();
    }

    public class Feature
    {
        public string Id;
        public FeatureState Detected = FeatureState.Absent;
        public FeatureState Planned;
    }

    /// <summary>An installed bundle or MSI found related to this bundle (or to one of its packages).</summary>
    public class RelatedItem
    {
        public string Id;
        public Version Version;
        public RelatedOperation Operation;
        public bool PerMachine = true;
    }

    /// <summary>
    /// Arguments: -quiet|-silent, -passive, -uninstall|-repair|-modify, KEY=VALUE (variables, also handed on
    /// in the command line), -package:ID[,peruser][,exit=N], -feature:PACKAGE,FEATURE[,DetectedState],
    /// -related-bundle:ID,VERSION,Operation[,peruser], -related-msi:PACKAGE,PRODUCTCODE,VERSION,Operation[,peruser].
    /// </summary>
    public class BurnEngine : MarshalByRefObject, IBootstrapperEngine
    {
        const int E_NOTFOUND = unchecked((int)0x80070490), E_MOREDATA = unchecked((int)0x800700EA), E_USEREXIT = unchecked((int)0x80070642);
        readonly Dictionary<string, string> variables = new Dictionary<string, string>();
        readonly BlockingCollection<Action> messages = new BlockingCollection<Action>();
        IBootstrapperApplication ba;
        Command command;

        public List<Package> Packages { get; } = new List<Package>();
        public List<RelatedItem> RelatedBundles { get; } = new List<RelatedItem>();
        public TextWriter Output { get; set; } = Console.Out;
        public int? ExitCode { get; private set; }

        public BurnEngine(params string[] args)
        {
            var action = LaunchAction.Install;
            var display = Display.Full;
            var commandLine = new List<string>();
            foreach (var arg in args)
            {
                var name = arg.Split(':')[0].ToLowerInvariant();
                var parts = arg.Substring(name.Length).TrimStart(':').Split(',');
                switch (name)
                {
                    case "-quiet": case "-silent": display = Display.None; break;
                    case "-passive": display = Display.Passive; break;
                    case "-uninstall": action = LaunchAction.Uninstall; break;
                    case "-repair": action = LaunchAction.Repair; break;
                    case "-modify": action = LaunchAction.Modify; break;
                    case "-package":
                        Packages.Add(new Package { Id = parts[0], PerMachine = !parts.Contains("peruser"), ExitCode = parts.Where(x => x.StartsWith("exit=")).Select(x => int.Parse(x.Substring(5))).FirstOrDefault() });
                        break;
                    case "-feature":
                        Find(parts[0]).Features.Add(new Feature { Id = parts[1], Detected = parts.Length > 2 ? Parse<FeatureState>(parts[2]) : FeatureState.Absent });
                        break;
                    case "-related-bundle":
                        RelatedBundles.Add(Related(parts, 0));
                        break;
                    case "-related-msi":
                        Find(parts[0]).RelatedMsis.Add(Related(parts, 1));
                        break;
                    default:
                        if (!arg.Contains("=")) throw new ArgumentException("Unknown argument: " + arg);
                        variables[arg.Substring(0, arg.IndexOf('='))] = arg.Substring(arg.IndexOf('=') + 1);
                        commandLine.Add(arg.Contains(" ") ? "\"" + arg + "\"" : arg);
                        break;
                }
            }
            object boxed = default(Command);
            SetField(boxed, "action", action);
            SetField(boxed, "display", display);
            SetField(boxed, "wzCommandLine", commandLine.Count > 0 ? string.Join(" ", commandLine) : null);
            command = (Command)boxed;
        }

        static T Parse<T>(string s) => (T)Enum.Parse(typeof(T), s, true);
        static void SetField(object boxed, string name, object value) => typeof(Command).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(boxed, value);
        static RelatedItem Related(string[] parts, int i) => new RelatedItem { Id = parts[i], Version = new Version(parts[i + 1]), Operation = Parse<RelatedOperation>(parts[i + 2]), PerMachine = !parts.Contains("peruser") };
        Package Find(string id) => Packages.First(p => p.Id == id);

        /// <summary>Burn's part of the start: the bootstrapper application is created through its factory, which reads the wix.bootstrapper/host section.</summary>
        public BootstrapperApplication CreateBootstrapperApplication()
        {
            ba = new BootstrapperApplicationFactory().Create(this, ref command);
            return (BootstrapperApplication)ba;
        }

        /// <summary>Starts the application (its Run goes on its own thread) and serves its requests until it quits.</summary>
        public int Run()
        {
            CreateBootstrapperApplication();
            Raise("Startup", () => { ba.OnStartup(); return Result.Ok; });
            foreach (var message in messages.GetConsumingEnumerable())
            {
                if (message == null) break;
                message();
            }
            Raise("Shutdown", ba.OnShutdown);
            return ExitCode ?? 0;
        }

        /// <summary>Serves the requests queued so far, including those queued while serving them, on the calling thread.</summary>
        public void ProcessMessages()
        {
            while (messages.TryTake(out var message) && message != null) message();
        }

        void Trace(string format, params object[] args) => Output.WriteLine("burn: " + format, args);

        Result Raise(string callback, Func<Result> call)
        {
            try { return call(); }
            catch (Exception ex)
            {
                Trace("{0} callback failed: {1}", callback, ex);
                return Result.Error;
            }
        }

        static bool Cancelled(Result r) => r == Result.Cancel || r == Result.Abort;

        void DoDetect()
        {
            Trace("detect begin");
            Raise("DetectBegin", () => ba.OnDetectBegin(false, Packages.Count));
            // In this stub every related bundle is reported as an Upgrade with an empty tag. Real
            // Burn reports the relation type and tag it actually finds.
            foreach (var b in RelatedBundles)
                Raise("DetectRelatedBundle", () => ba.OnDetectRelatedBundle(b.Id, RelationType.Upgrade, string.Empty, b.PerMachine, Engine.VersionToLong(b.Version), b.Operation));
            foreach (var p in Packages)
            {
                Raise("DetectPackageBegin", () => ba.OnDetectPackageBegin(p.Id));
                foreach (var m in p.RelatedMsis)
                    Raise("DetectRelatedMsiPackage", () => ba.OnDetectRelatedMsiPackage(p.Id, m.Id, m.PerMachine, Engine.VersionToLong(m.Version), m.Operation));
                foreach (var f in p.Features)
                    Raise("DetectMsiFeature", () => ba.OnDetectMsiFeature(p.Id, f.Id, f.Detected));
                // Here the package state comes only from the given feature states: Present if any
                // feature is Local. Real Burn asks Windows Installer whether the package is
                // installed.
                var state = p.Features.Any(f => f.Detected == FeatureState.Local) ? PackageState.Present : PackageState.Absent;
                Raise("DetectPackageComplete", () => { ba.OnDetectPackageComplete(p.Id, 0, state); return Result.Ok; });
            }
            Raise("DetectComplete", () => { ba.OnDetectComplete(0); return Result.Ok; });
        }

        void DoPlan(LaunchAction action)
        {
            Trace("plan {0}", action);
            Raise("PlanBegin", () => ba.OnPlanBegin(Packages.Count));
            foreach (var p in Packages)
            {
                p.Requested = action == LaunchAction.Uninstall ? RequestState.Absent : action == LaunchAction.Repair ? RequestState.Repair
                    : action == LaunchAction.Install || action == LaunchAction.Modify || action == LaunchAction.UpdateReplace ? RequestState.Present
                    : action == LaunchAction.Cache || action == LaunchAction.Layout ? RequestState.Cache : RequestState.None;
                Raise("PlanPackageBegin", () => ba.OnPlanPackageBegin(p.Id, ref p.Requested));
                foreach (var f in p.Features)
                {
                    f.Planned = action == LaunchAction.Uninstall ? FeatureState.Absent : action == LaunchAction.Install || action == LaunchAction.UpdateReplace ? FeatureState.Local : f.Detected;
                    Raise("PlanMsiFeature", () => ba.OnPlanMsiFeature(p.Id, f.Id, ref f.Planned));
                }
                var execute = p.Requested == RequestState.Absent || p.Requested == RequestState.ForceAbsent ? ActionState.Uninstall
                    : p.Requested == RequestState.Present ? ActionState.Install : p.Requested == RequestState.Repair ? ActionState.Repair : ActionState.None;
                Trace("planned package {0}: {1}", p.Id, p.Requested);
                Raise("PlanPackageComplete", () => { ba.OnPlanPackageComplete(p.Id, 0, PackageState.Unknown, p.Requested, execute, ActionState.None); return Result.Ok; });
            }
            Raise("PlanComplete", () => { ba.OnPlanComplete(0); return Result.Ok; });
        }

        void DoApply(LaunchAction action)
        {
            Trace("apply begin");
            var status = Cancelled(Raise("ApplyBegin", ba.OnApplyBegin)) ? E_USEREXIT : 0;
            var planned = Packages.Where(p => p.Requested != RequestState.None).ToList();
            // Elevation here only raises OnElevate and sets WixBundleElevated. Unlike real Burn,
            // no elevated process is started.
            if (status == 0 && planned.Any(p => p.PerMachine) && GetValue("WixBundleElevated") != "1")
            {
                if (Cancelled(Raise("Elevate", ba.OnElevate))) status = E_USEREXIT;
                else variables["WixBundleElevated"] = "1";
            }
            if (status == 0)
            {
                // Registration writes nothing in this stub, whereas real Burn registers the bundle
                // with Windows at this step.
                Raise("RegisterBegin", ba.OnRegisterBegin);
                Raise("RegisterComplete", () => { ba.OnRegisterComplete(0); return Result.Ok; });
                Raise("ExecuteBegin", () => ba.OnExecuteBegin(planned.Count));
                // No package is actually run. Each package's exit= value becomes the status, so a
                // nonzero one ends the loop and skips unregistering.
                for (var i = 0; i < planned.Count && status == 0; i++)
                {
                    var p = planned[i];
                    var overall = (i + 1) * 100 / planned.Count;
                    Trace("execute {0} ({1}) features {2}", p.Id, p.Requested, string.Join(", ", p.Features.Select(f => f.Id + "=" + f.Planned)));
                    if (Cancelled(Raise("ExecutePackageBegin", () => ba.OnExecutePackageBegin(p.Id, true)))
                        || Cancelled(Raise("ExecuteProgress", () => ba.OnExecuteProgress(p.Id, 100, overall)))
                        || Cancelled(Raise("Progress", () => ba.OnProgress(100, overall))))
                        status = E_USEREXIT;
                    else if (Cancelled(Raise("ExecutePackageComplete", () => ba.OnExecutePackageComplete(p.Id, p.ExitCode, ApplyRestart.None, 0))))
                        status = E_USEREXIT;
                    else
                        status = p.ExitCode;
                }
                Raise("ExecuteComplete", () => { ba.OnExecuteComplete(status); return Result.Ok; });
                if (action == LaunchAction.Uninstall && status == 0)
                {
                    Raise("UnregisterBegin", () => { ba.OnUnregisterBegin(); return Result.Ok; });
                    Raise("UnregisterComplete", () => { ba.OnUnregisterComplete(0); return Result.Ok; });
                }
            }
            Trace("apply complete, status {0}", status);
            Raise("ApplyComplete", () => ba.OnApplyComplete(status, ApplyRestart.None));
        }

        string GetValue(string name)
        {
            lock (variables) return variables.TryGetValue(name, out var value) ? value : null;
        }

        public int GetVariableString(string wzVariable, IntPtr wzValue, ref int pcchValue)
        {
            var value = GetValue(wzVariable);
            if (value == null) return E_NOTFOUND;
            if (wzValue == IntPtr.Zero || pcchValue < value.Length + 1)
            {
                pcchValue = value.Length + 1;
                return E_MOREDATA;
            }
            Marshal.Copy((value + "\0").ToCharArray(), 0, wzValue, value.Length + 1);
            pcchValue = value.Length;
            return 0;
        }

        public void SetVariableString(string wzVariable, IntPtr wzValue)
        {
            lock (variables)
            {
                if (wzValue == IntPtr.Zero) variables.Remove(wzVariable);
                else variables[wzVariable] = Marshal.PtrToStringUni(wzValue);
            }
        }

        /// <summary>Replaces each [NAME] with the variable's value (empty when unknown) and [\c] with c.</summary>
        public int FormatString(string wzIn, StringBuilder wzOut, ref int pcchOut)
        {
            var formatted = Regex.Replace(wzIn ?? string.Empty, @"\[(\\.|[^\[\]]+)\]", m => m.Groups[1].Value.StartsWith("\\") ? m.Groups[1].Value.Substring(1) : GetValue(m.Groups[1].Value) ?? string.Empty);
            if (pcchOut < formatted.Length + 1)
            {
                pcchOut = formatted.Length + 1;
                return E_MOREDATA;
            }
            wzOut.Clear().Append(formatted);
            pcchOut = formatted.Length;
            return 0;
        }

        public void Log(LogLevel level, string wzMessage) => Output.WriteLine("[{0}] {1}", level, wzMessage);

        public void Detect(IntPtr hwndParent) => messages.Add(DoDetect);

        public void Plan(LaunchAction action) => messages.Add(() => DoPlan(action));

        /// <summary>
        /// The window handle is ignored. The action passed on comes from the command line rather
        /// than from the last Plan call, so whether the bundle unregisters follows that action and
        /// not the last plan, as it would in real Burn.
        /// </summary>
        public void Apply(IntPtr hwndParent) => messages.Add(() => DoApply(command.Action));

        public void Quit(int dwExitCode)
        {
            Trace("quit, exit code {0}", dwExitCode);
            ExitCode = dwExitCode;
            messages.Add(null);
        }

        /// <summary>
        /// These members throw NotImplementedException in this stub, while real Burn implements
        /// each of them.
        /// </summary>
        public void GetPackageCount(out int pcPackages) => throw new NotImplementedException();
        public int GetVariableNumeric(string wzVariable, out long pllValue) => throw new NotImplementedException();
        public int GetVariableVersion(string wzVariable, out long pqwValue) => throw new NotImplementedException();
        public int EscapeString(string wzIn, StringBuilder wzOut, ref int pcchOut) => throw new NotImplementedException();
        public void EvaluateCondition(string wzCondition, out bool pf) => throw new NotImplementedException();
        public void SendEmbeddedError(int dwErrorCode, string wzMessage, int dwUIHint, out int pnResult) => throw new NotImplementedException();
        public void SendEmbeddedProgress(int dwProgressPercentage, int dwOverallProgressPercentage, out int pnResult) => throw new NotImplementedException();
        public void SetUpdate(string wzLocalSource, string wzDownloadSource, long qwValue, UpdateHashType hashType, byte[] rgbHash, int cbHash) => throw new NotImplementedException();
        public void SetLocalSource(string wzPackageOrContainerId, string wzPayloadId, string wzPath) => throw new NotImplementedException();
        public void SetDownloadSource(string wzPackageOrContainerId, string wzPayloadId, string wzUrl, string wzUser, string wzPassword) => throw new NotImplementedException();
        public void SetVariableNumeric(string wzVariable, long llValue) => throw new NotImplementedException();
        public void SetVariableVersion(string wzVariable, long qwValue) => throw new NotImplementedException();
        public void CloseSplashScreen() => throw new NotImplementedException();
        public int Elevate(IntPtr hwndParent) => throw new NotImplementedException();
        public void LaunchApprovedExe(IntPtr hwndParent, string wzApprovedExeForElevationId, string wzArguments, int dwWaitForInputIdleTimeout) => throw new NotImplementedException();
    }
}
