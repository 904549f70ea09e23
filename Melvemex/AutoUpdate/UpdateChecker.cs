/*
 * Runs update checks through the static UpdateEngine and keeps their outcome in a status field
 * guarded by syncRoot. The constructor checks its arguments and the main assembly's company and
 * title attributes, registers OnCheckCompleted with the engine, and watches the main assembly file
 * for deletion. StartCheck moves the status to CheckNotCompleted and starts the engine;
 * OnCheckCompleted maps the result to a status and, when a recheck interval is set and no update
 * was found, schedules another StartCheck. CheckForUpdate reads that status to show an update
 * dialog or a progress message, or to rethrow a stored communication error.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Threading.Tasks;
using System.Threading;

namespace Melvemex.AutoUpdate
{
	public sealed class UpdateChecker : IUpdateChecker, IForcedUpdateCheck
	{
		private readonly UpdateSource source;

		private readonly UpdateConfiguration configuration;

		private readonly DelegatingHandler httpHandler;

		private readonly object syncRoot;

		private FileSystemWatcher fileWatcher;

		private UpdateCheckResult checkResult;

		private UpdateStatusInternal status;

		/// <summary>
		/// Stays TimeSpan.Zero unless recheckMinutes is positive; zero turns off both the
		/// rescheduling in OnCheckCompleted and the resetCheckAfterDelay flag passed by StartCheck.
		/// </summary>
		private TimeSpan recheckInterval;

		private EventHandler mainAssemblyDeleted;

		internal UpdateChecker(HostApplication host, UpdateSource updateSource, UpdateConfiguration updateConfiguration, int recheckMinutes, DelegatingHandler handler = null)
		{
			syncRoot = new object();
			if (updateSource == null)
			{
				throw new ArgumentNullException(StringTable.Get(36176));
			}
			if (updateConfiguration == null)
			{
				throw new ArgumentNullException(StringTable.Get(261154));
			}
			UpdateEngine.Host = host;
			source = updateSource;
			configuration = updateConfiguration;
			UpdateEngine.Configuration = updateConfiguration;
			httpHandler = handler;
			// Throws MissingAssemblyAttributeException before the engine callback or the file
			// watcher is set up, so a rejected assembly leaves no watcher running.
			ValidateAssemblyAttributes(source.MainAssembly);
			UpdateEngine.SetCheckCompletedCallback(new UpdateEngine.CheckCompletedCallback(OnCheckCompleted));
			// Filters on the main assembly's own file name in its directory, so deleting other
			// files there raises nothing.
			fileWatcher = new FileSystemWatcher(Path.GetDirectoryName(source.MainAssemblyFullPath), Path.GetFileName(source.MainAssemblyFullPath));
			fileWatcher.NotifyFilter = (NotifyFilters.DirectoryName | NotifyFilters.FileName);
			fileWatcher.Deleted += OnFileDeleted;
			fileWatcher.EnableRaisingEvents = true;
			// For example, recheckMinutes 15 gives a 15-minute interval, while 0 or a negative
			// value leaves it at zero.
			if (recheckMinutes > 0)
			{
				recheckInterval = new TimeSpan(0, recheckMinutes, 0);
			}
		}

		[SpecialName]
		public void AddMainAssemblyDeletedHandler(EventHandler value)
		{
			EventHandler eventHandler = mainAssemblyDeleted;
			EventHandler eventHandler2;
			// Lock-free add: retries Delegate.Combine until no other thread has replaced the field
			// between the read and CompareExchange.
			do
			{
				eventHandler2 = eventHandler;
				EventHandler combined = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref mainAssemblyDeleted, combined, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[SpecialName]
		public void RemoveMainAssemblyDeletedHandler(EventHandler value)
		{
			EventHandler eventHandler = mainAssemblyDeleted;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler remaining = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref mainAssemblyDeleted, remaining, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		internal void StartCheck()
		{
			lock (syncRoot)
			{
				// Only NotChecked or NoUpdateAvailable may start a new check, so a running check
				// or a found update is not restarted; changing the status inside the lock keeps
				// two callers from both starting one.
				if (status != UpdateStatusInternal.NotChecked && status != UpdateStatusInternal.NoUpdateAvailable)
				{
					return;
				}
				status = UpdateStatusInternal.CheckNotCompleted;
			}
			bool resetCheckAfterDelay = recheckInterval != TimeSpan.Zero;
			// Called outside the lock; the engine reports back through OnCheckCompleted.
			UpdateEngine.Start(source.Url, source.MainAssembly, source.AppsName, resetCheckAfterDelay, httpHandler);
		}

		public DelegatingHandler CreateHandler(HttpMessageHandler innerHandler)
		{
			if (innerHandler == null)
			{
				throw new ArgumentNullException(StringTable.Get(261204));
			}
			return new UpdateCheckerHandler(this, innerHandler);
		}

		public UpdateStatus CheckForUpdate()
		{
			UpdateStatus updateStatus = UpdateStatus.Handled;
			bool startCheck = false;
			lock (syncRoot)
			{
				if (UpdateEngine.SkipThisVersion)
				{
					status = UpdateStatusInternal.SkipThisVersion;
				}
				else if (UpdateEngine.RemindMeLater)
				{
					status = UpdateStatusInternal.RemindMeInProgress;
				}
				else if (status == UpdateStatusInternal.CommunicationException)
				{
					status = UpdateStatusInternal.NotChecked;
					// Resets to NotChecked before rethrowing so the next call starts a fresh
					// check; Capture keeps the original stack trace.
					ExceptionDispatchInfo.Capture(checkResult.CommunicationException).Throw();
				}
				else if (status == UpdateStatusInternal.NotChecked)
				{
					startCheck = true;
				}
			}
			if (startCheck)
			{
				StartCheck();
			}
			// SkipThisVersion, RemindMeInProgress and NoUpdateAvailable fall through here and
			// return Handled without showing anything.
			switch (status)
			{
				case UpdateStatusInternal.UpdateAvailable:
					ShowUpdate(updateStatus);
					break;
				case UpdateStatusInternal.UpdateMandatory:
					updateStatus = UpdateStatus.Mandatory;
					ShowUpdate(updateStatus);
					break;
				case UpdateStatusInternal.CheckNotCompleted:
					updateStatus = UpdateStatus.CheckInProgress;
					configuration.ShowMessage(LocalizedText.Get(LocalizedText.LanguageCurrent, 1096089601), LocalizedText.Get(LocalizedText.LanguageCurrent, 1096089602), MessageBoxButton.OK, MessageBoxImage.None);
					break;
			}
			return updateStatus;
		}

		void IForcedUpdateCheck.ForceCheck()
		{
			// Set directly so StartCheck's guard passes even when an update, skip or remind status
			// was recorded.
			status = UpdateStatusInternal.NotChecked;
			StartCheck();
		}

		private void OnCheckCompleted(UpdateCheckResult result)
		{
			lock (syncRoot)
			{
				checkResult = result;
				if (checkResult != null)
				{
					if (checkResult.CommunicationException != null)
					{
						status = UpdateStatusInternal.CommunicationException;
					}
					else if (checkResult.IsUpdateAvailable)
					{
						// A mandatory update takes precedence over an ordinary available one.
						status = (checkResult.IsMandatory ? UpdateStatusInternal.UpdateMandatory : UpdateStatusInternal.UpdateAvailable);
					}
					else
					{
						status = UpdateStatusInternal.NoUpdateAvailable;
					}
				}
				else
				{
					// A null result counts as no update, so the recheck timer below still runs.
					status = UpdateStatusInternal.NoUpdateAvailable;
				}
			}
			// A recheck after a communication error finds StartCheck's guard closed, so it starts
			// nothing until CheckForUpdate resets the status.
			if (recheckInterval != TimeSpan.Zero && status != UpdateStatusInternal.UpdateAvailable && status != UpdateStatusInternal.UpdateMandatory)
			{
				Task.Delay(recheckInterval).ContinueWith(OnRecheckDelayElapsed);
			}
		}

		private void OnFileDeleted(object sender, FileSystemEventArgs e)
		{
			if (e.ChangeType == WatcherChangeTypes.Deleted)
			{
				HandleMainAssemblyDeleted();
			}
		}

		private static T GetAssemblyAttribute<T>(Assembly assembly) where T : Attribute
		{
			object[] customAttributes = assembly.GetCustomAttributes(typeof(T), inherit: false);
			if (customAttributes.Length == 0)
			{
				// Returns null when the attribute is absent; ValidateAssemblyAttributes treats
				// null like a blank value.
				return null;
			}
			return customAttributes[0] as T;
		}

		private void HandleMainAssemblyDeleted()
		{
			// Detaching and disposing the watcher means this watcher can report the deletion only
			// once.
			fileWatcher.EnableRaisingEvents = false;
			fileWatcher.Deleted -= OnFileDeleted;
			fileWatcher.Dispose();
			fileWatcher = null;
			// Copied to a local so a concurrent remove cannot set the field to null between the
			// check and the call.
			EventHandler eventHandler = mainAssemblyDeleted;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}

		private void ShowUpdate(UpdateStatus updateStatus)
		{
			if (updateStatus == UpdateStatus.Mandatory)
			{
				UpdateEngine.ShowMandatoryUpdate();
			}
			else
			{
				UpdateEngine.ShowOptionalUpdate();
			}
			// After the dialog, the user's choice is read from UpdateEngine flags; skip and remind
			// take priority over which dialog was shown.
			lock (syncRoot)
			{
				if (UpdateEngine.SkipThisVersion)
				{
					status = UpdateStatusInternal.SkipThisVersion;
					return;
				}
				if (UpdateEngine.RemindMeLater)
				{
					status = UpdateStatusInternal.RemindMeInProgress;
					return;
				}
				if (UpdateEngine.MandatoryDialogShown)
				{
					status = UpdateStatusInternal.UpdateMandatory;
					// Cleared so a later optional dialog is not recorded as mandatory.
					UpdateEngine.MandatoryDialogShown = false;
				}
				else
				{
					status = UpdateStatusInternal.UpdateAvailable;
				}
			}
		}

		private static void ValidateAssemblyAttributes(Assembly assembly)
		{
			AssemblyCompanyAttribute assemblyCompanyAttribute = GetAssemblyAttribute<AssemblyCompanyAttribute>(assembly);
			if (string.IsNullOrWhiteSpace(assemblyCompanyAttribute?.Company))
			{
				throw new MissingAssemblyAttributeException(StringTable.Get(261232));
			}
			AssemblyTitleAttribute assemblyTitleAttribute = GetAssemblyAttribute<AssemblyTitleAttribute>(assembly);
			if (string.IsNullOrWhiteSpace(assemblyTitleAttribute?.Title))
			{
				throw new MissingAssemblyAttributeException(StringTable.Get(261364));
			}
		}

		private void OnRecheckDelayElapsed(Task task)
		{
			// Runs as a continuation after Task.Delay; StartCheck's guard decides whether a check
			// actually starts.
			StartCheck();
		}
	}
}
