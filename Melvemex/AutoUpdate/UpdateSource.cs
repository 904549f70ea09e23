using System.Reflection;

namespace Melvemex.AutoUpdate
{
	// Where to check for an update and for which application.
	public sealed class UpdateSource
	{
		public UpdateSource(string url, Assembly mainAssembly, string appsName)
		{
			Url = url;
			MainAssembly = mainAssembly;
			AppsName = appsName;
		}

		public string Url { get; }

		public Assembly MainAssembly { get; }

		public string MainAssemblyFullPath => MainAssembly.Location;

		public string AppsName { get; }
	}
}
