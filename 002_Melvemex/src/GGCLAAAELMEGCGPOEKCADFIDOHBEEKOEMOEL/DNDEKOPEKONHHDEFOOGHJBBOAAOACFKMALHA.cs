using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Interop;
using System.Xml.Linq;
using HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA;
using KFEDFDOCDLHKFEBLGLMMCKNHGKGLMOPEBCPE;
using Melvemex.AutoUpdate;

namespace GGCLAAAELMEGCGPOEKCADFIDOHBEEKOEMOEL
{
	// The update engine. The update URL answers
	// <item><version>2.0.0.0</version><url>download address</url><mandatory>false</mandatory></item>;
	// a version above the main assembly's is an update. The result goes to the registered callback,
	// and the dialogs leave the user's answer in the skip and remind-later flags; the mandatory one
	// sets the mandatory flag, so the update stays mandatory.
	internal static class DNDEKOPEKONHHDEFOOGHJBBOAAOACFKMALHA
	{
		internal delegate void AFHPBOFFHNIDNFEPHLBDOLFPOGNKJMMAIIIA(BGGDAJELNMFGMGLJLKIIGDCBLDKKGKGAEHHI result);

		private static AFHPBOFFHNIDNFEPHLBDOLFPOGNKJMMAIIIA checkCompleted;

		private static string appsName;

		private static Version installedVersion;

		private static Version availableVersion;

		private static string downloadUrl;

		internal static JNIJCKIPCAGDHCMPLEGKGOHIKEAGIDEDHEJP LEFNBKJIEOGEGMLCBMNLDGGIFOIGPOKCABKK { get; set; }

		internal static INFGEGFMFJEJIINMHHNFGNPNOGAINPNECJCG AELEDAPODDBCLCDMGALDLIDKJGNHEFAJFMBD { get; set; }

		// Skip this version.
		internal static bool OHDPOCPMCNBJCABAMGLDFEGPHNGFBEJEBKHC { get; set; }

		// Remind me later.
		internal static bool MAGOPKNBOKEAOGAELELNKKCDFGIOAFABOJCL { get; set; }

		// The mandatory dialog was shown.
		internal static bool PAGMKIGPELBJADHHCKHCJEKBJKAIKEPEPGIB { get; set; }

		internal static void IIECFNDCJHEPMPIINFMIPCMEKMLJBOMJDLMD(AFHPBOFFHNIDNFEPHLBDOLFPOGNKJMMAIIIA callback)
		{
			checkCompleted = callback;
		}

		internal static void Start(string url, Assembly mainAssembly, string appsName, bool resetCheckAfterDelay, DelegatingHandler handler)
		{
			// With the timed recheck on, a new check clears the answer given to the last dialog, so an
			// update found again is offered again.
			if (resetCheckAfterDelay)
			{
				OHDPOCPMCNBJCABAMGLDFEGPHNGFBEJEBKHC = false;
				MAGOPKNBOKEAOGAELELNKKCDFGIOAFABOJCL = false;
			}
			DNDEKOPEKONHHDEFOOGHJBBOAAOACFKMALHA.appsName = appsName;
			installedVersion = mainAssembly.GetName().Version;
			Task.Run(() => CheckAsync(url, handler)).ContinueWith(task => checkCompleted?.Invoke(task.Result));
		}

		private static async Task<BGGDAJELNMFGMGLJLKIIGDCBLDKKGKGAEHHI> CheckAsync(string url, DelegatingHandler handler)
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
					return new BGGDAJELNMFGMGLJLKIIGDCBLDKKGKGAEHHI { IsUpdateAvailable = isUpdateAvailable, IsMandatory = isUpdateAvailable && (bool?)item.Element("mandatory") == true };
				}
			}
			catch (Exception exception)
			{
				return new BGGDAJELNMFGMGLJLKIIGDCBLDKKGKGAEHHI { CommunicationException = exception };
			}
		}

		internal static void OMELAIJMEOCKOHPLKANJBOCMGIHNDDFKMIDH()
		{
			PAGMKIGPELBJADHHCKHCJEKBJKAIKEPEPGIB = true;
			ShowDialog(true);
		}

		internal static void MDMNHNLGEGKBMAAEBOHCNAEDHKMFAIFKKHMN()
		{
			ShowDialog(false);
		}

		private static void ShowDialog(bool mandatory)
		{
			UpdateWindow window = new UpdateWindow(appsName, installedVersion, availableVersion, downloadUrl, mandatory);
			if (LEFNBKJIEOGEGMLCBMNLDGGIFOIGPOKCABKK != null)
			{
				new WindowInteropHelper(window).Owner = LEFNBKJIEOGEGMLCBMNLDGGIFOIGPOKCABKK.MainWindowHandle;
			}
			window.ShowDialog();
		}
	}
}
