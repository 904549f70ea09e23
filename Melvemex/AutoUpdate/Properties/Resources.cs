using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Melvemex.AutoUpdate.Properties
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
					ResourceManager resourceManager = (resourceMan = new ResourceManager("Melvemex.AutoUpdate.Properties.Resources", typeof(Resources).Assembly));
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

		internal static Bitmap clock_go => (Bitmap)ResourceManager.GetObject(StringTable.Get(261628), resourceCulture);

		internal static Bitmap clock_go_32 => (Bitmap)ResourceManager.GetObject(StringTable.Get(261648), resourceCulture);

		internal static Bitmap clock_play => (Bitmap)ResourceManager.GetObject(StringTable.Get(261674), resourceCulture);

		internal static Bitmap download => (Bitmap)ResourceManager.GetObject(StringTable.Get(261698), resourceCulture);

		internal static Bitmap download_32 => (Bitmap)ResourceManager.GetObject(StringTable.Get(261718), resourceCulture);

		internal static Bitmap hand_point => (Bitmap)ResourceManager.GetObject(StringTable.Get(261744), resourceCulture);

		internal static Bitmap update => (Bitmap)ResourceManager.GetObject(StringTable.Get(30580), resourceCulture);

		internal Resources()
		{
		}
	}
}
