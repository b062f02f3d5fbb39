using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Ralsanex.FastReporter.OltsPlug.Properties;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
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
				resourceMan = new ResourceManager("Ralsanex.FastReporter.OltsPlug.Properties.Resources", typeof(Resources).Assembly);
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

	internal static Bitmap Apply_Configuration_File => (Bitmap)ResourceManager.GetObject("Apply_Configuration_File", resourceCulture);

	internal static Bitmap Generate_Application_Report => (Bitmap)ResourceManager.GetObject("Generate_Application_Report", resourceCulture);

	internal static Bitmap Settings => (Bitmap)ResourceManager.GetObject("Settings", resourceCulture);

	internal static Bitmap settings1 => (Bitmap)ResourceManager.GetObject("settings1", resourceCulture);

	internal Resources()
	{
	}
}
