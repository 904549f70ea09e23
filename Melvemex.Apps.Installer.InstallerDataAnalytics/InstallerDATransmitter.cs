/*
 * Builds the installer's analytics transmitter by setting TLS, wrapping the client id and version,
 * then creating the transmitter for the ingestion endpoint.
 */
using System.Net;
using Melvemex.DataAnalytics.Transmitter;
using Melvemex.DataAnalytics.Transmitter.Models;

namespace Melvemex.Apps.Installer.InstallerDataAnalytics
{
	public class InstallerDATransmitter
	{
		public IDataAnalyticsTransmitter InstallerDATransmitterClient { get; private set; }

		private string url = "https://dataservices.example/api/DataIngestionTrigger";

		public InstallerDATransmitter(string appclientid, string appversion)
		{
			// Process-wide setting, so every later connection in the process is limited to TLS 1.1
			// or 1.2.
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
			
			var app = new ClientModel()
			{
				Id = appclientid,
				Version = new VersionModel(new System.Version(appversion))
			};

			InstallerDATransmitterClient = new DataAnalyticsTransmitter(url, app, null, null, null, null);
		}
	}
}
