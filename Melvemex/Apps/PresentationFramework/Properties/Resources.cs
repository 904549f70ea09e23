using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Melvemex.Apps.PresentationFramework.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Melvemex.Apps.PresentationFramework.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string CANCEL => ResourceManager.GetString("CANCEL", resourceCulture);

		internal static string NO => ResourceManager.GetString("NO", resourceCulture);

		internal static string OK => ResourceManager.GetString("OK", resourceCulture);

		internal static string YES => ResourceManager.GetString("YES", resourceCulture);

		internal Resources()
		{
		}
	}
}
