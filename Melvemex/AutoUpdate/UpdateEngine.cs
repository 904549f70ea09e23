using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Interop;
using System.Xml.Linq;

namespace Melvemex.AutoUpdate
{
	// The update engine. The update URL answers
	// <item><version>2.0.0.0</version><url>download address</url><mandatory>false</mandatory></item>;
	// a version above the main assembly's is an update. The result goes to the registered callback,
	// and the dialogs leave the user's answer in the skip and remind-later flags; the mandatory one
	// sets the mandatory flag, so the update stays mandatory.
	internal static class UpdateEngine
	{
		internal delegate void CheckCompletedCallback(UpdateCheckResult result);

		private static CheckCompletedCallback checkCompleted;

		private static string appsName;

		private static Version installedVersion;

		private static Version availableVersion;

		private static string downloadUrl;

		internal static HostApplication Host { get; set; }

		internal static UpdateConfiguration Configuration { get; set; }

		// Skip this version.
		internal static bool SkipThisVersion { get; set; }

		// Remind me later.
		internal static bool RemindMeLater { get; set; }

		// The mandatory dialog was shown.
		internal static bool MandatoryDialogShown { get; set; }

		internal static void SetCheckCompletedCallback(CheckCompletedCallback callback)
		{
			checkCompleted = callback;
		}

		internal static void Start(string url, Assembly mainAssembly, string appsName, bool resetCheckAfterDelay, DelegatingHandler handler)
		{
			// With the timed recheck on, a new check clears the answer given to the last dialog, so an
			// update found again is offered again.
			if (resetCheckAfterDelay)
			{
				SkipThisVersion = false;
				RemindMeLater = false;
			}
			UpdateEngine.appsName = appsName;
			installedVersion = mainAssembly.GetName().Version;
			Task.Run(() => CheckAsync(url, handler)).ContinueWith(task => checkCompleted?.Invoke(task.Result));
		}

		private static async Task<UpdateCheckResult> CheckAsync(string url, DelegatingHandler handler)
		{
			try
			{
				// The handler belongs to the caller and is used again, so the client must not dispose it.
				using (HttpClient client = handler == null ? new HttpClient() : new HttpClient(handler, false))
				{
					XElement item = XElement.Parse(await client.GetStringAsync(url).ConfigureAwait(false));
					availableVersion = Version.Parse((string)item.Element("version"));
					downloadUrl = (string)item.Element("url");
					bool isUpdateAvailable = availableVersion > installedVersion;
					return new UpdateCheckResult { IsUpdateAvailable = isUpdateAvailable, IsMandatory = isUpdateAvailable && (bool?)item.Element("mandatory") == true };
				}
			}
			catch (Exception exception)
			{
				return new UpdateCheckResult { CommunicationException = exception };
			}
		}

		internal static void ShowMandatoryUpdate()
		{
			MandatoryDialogShown = true;
			ShowDialog(true);
		}

		internal static void ShowOptionalUpdate()
		{
			ShowDialog(false);
		}

		private static void ShowDialog(bool mandatory)
		{
			UpdateWindow window = new UpdateWindow(appsName, installedVersion, availableVersion, downloadUrl, mandatory);
			if (Host != null)
			{
				new WindowInteropHelper(window).Owner = Host.MainWindowHandle;
			}
			window.ShowDialog();
		}
	}
}
