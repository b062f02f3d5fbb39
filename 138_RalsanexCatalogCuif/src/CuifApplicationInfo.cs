using System.Globalization;
using System.IO;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Catalog.Cuif
{
	internal class CuifApplicationInfo : ApplicationInfo
	{
		public CuifApplicationInfo(ComponentSettings settings)
		{
			if (settings.String.Contains("DefaultRegistryPath"))
			{
				// A blank or whitespace-only path keeps the base class default.
				string configuredPath = settings.String["DefaultRegistryPath"].Trim();

				if (!string.IsNullOrEmpty(configuredPath))
				{
					RegistryPath = configuredPath;
				}
			}

			if (settings.String.Contains("DefaultHelpFileName"))
			{
				// base the help directory on the startup path, using its Help subdirectory when it exists
				string configuredHelpFile = settings.String["DefaultHelpFileName"].Trim();

				if (!string.IsNullOrEmpty(configuredHelpFile))
				{
					string primaryHelpDirectory = CuifApplication.StartupPath;

					// Uses the Help subfolder under the startup path if it exists, otherwise the
					// startup path itself.
					if (Directory.Exists(Path.Combine(primaryHelpDirectory, "Help")))
					{
						primaryHelpDirectory = Path.Combine(primaryHelpDirectory, "Help");
					}

					CultureInfo activeCulture = CuifApplication.GetConfiguredCultureInfo();
					// Walks from the UI culture to its parents, e.g. fr-CA, then fr; when a
					// culture whose parent is invariant has no file, the unlocalized file path is
					// used even if that file does not exist.
					while (activeCulture != null)
					{
						string cultureDependentHelpDir = Path.Combine(primaryHelpDirectory, activeCulture.Name);
						cultureDependentHelpDir = Path.Combine(cultureDependentHelpDir, configuredHelpFile);

						if (File.Exists(cultureDependentHelpDir))
						{
							// we have a the a version of the configured help file for a culture that has been chosen, so lets use it
							this.HelpFile = cultureDependentHelpDir;
							activeCulture = null;
						}
						else if (string.IsNullOrEmpty(activeCulture.Parent.Name)) 
						{
							// Fall back to the configured help file for the invariant culture
							this.HelpFile = Path.Combine(primaryHelpDirectory, configuredHelpFile);
							activeCulture = null;
						}
						else
						{
							// Look to a version of the configured help file for the parent culture
							activeCulture = activeCulture.Parent;
						}
					}
				}
			}
		}
	}
}
