using System;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace Ralsanex.Kernos.Windows.Forms
{
	/// <summary>
	/// Has a static ShowHelp method that takes a parent, helpFilename and topic
	/// </summary>
	public static class Help
	{
		/// <summary>
		/// Shows the help that corresponds to the topic for the selected help file.
		/// This function will attempt to show the help file based on the CurrentUICulture. If this
		/// fails then we attempt to show a language neutral file. If this too fails we use the
		/// HelpProc dll to attempt to display the help.
		/// </summary>
		/// <param name="parent">The parent control to use</param>
		/// <param name="helpFilename">The name of the file to use for help.</param>
		/// <param name="topic">The topic to display the help for.</param>
		public static void ShowHelp(Control parent, string helpFilename, string topic)
		{
			// A bare file name yields an empty directory and goes straight to HelpProc with the
			// name unchanged, so no culture folder is searched.
			string dirName = Path.GetDirectoryName(helpFilename);
			string fileName = Path.GetFileName(helpFilename);

			//If there is no directory, we just call the helpProc dll.
			if (String.IsNullOrEmpty(dirName))
			{
				HelpProc.ShowHelp(parent, helpFilename, HelpNavigator.Topic, topic);
				return;
			}

			// Check the CurrentUICulture
			string culture = CultureInfo.CurrentUICulture.Name;
			// Culture folders sit beside the help file, e.g. "C:\Help\app.chm" under the culture
			// "fr-CA" is looked for as "C:\Help\fr-CA\app.chm".
			string combined = Path.Combine(dirName, culture);
			string cultureFile = Path.Combine(combined, fileName);
			bool fileExistsForCulture = File.Exists(cultureFile);

			//Check the CurrentUICulture's Parent
			if (!fileExistsForCulture)
			{
				// The parent of a specific culture is its neutral culture, e.g. "fr-CA" falls back
				// to "fr". The parent of a neutral culture is the invariant culture, whose name is
				// empty, so that probe rechecks the file itself.
				culture = CultureInfo.CurrentUICulture.Parent.Name;
				combined = Path.Combine(dirName, culture);
				cultureFile = Path.Combine(combined, fileName);
				fileExistsForCulture = File.Exists(cultureFile);
			}

			//Check the CurrentUICulture's TwoLetterISOLanguageName
			if (!fileExistsForCulture)
			{
				// For many cultures this name equals the parent's name, and then this step probes
				// the same path again.
				culture = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
				combined = Path.Combine(dirName, culture);
				cultureFile = Path.Combine(combined, fileName);
				fileExistsForCulture = File.Exists(cultureFile);
			}

			// Check the CurrentUICulture's ThreeLetterISOLanguageName
			if (!fileExistsForCulture)
			{
				culture = CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName;
				combined = Path.Combine(dirName, culture);
				cultureFile = Path.Combine(combined, fileName);
				fileExistsForCulture = File.Exists(cultureFile);
			}

			//If we didn't find a culture specific help file, we just use the selected file.
			if (!fileExistsForCulture)
			{
				// When no culture folder holds the file, the original path is rebuilt from its
				// parts and shown, even if that file is missing too.
				cultureFile = Path.Combine(dirName, fileName);
			}

			HelpProc.ShowHelp(parent, cultureFile, HelpNavigator.Topic, topic);
		}

		/// <summary>
		/// Shows the help that corresponds to the content for the selected help file.
		/// This calls <see cref="ShowHelp(Control, string, string)"/> 
		/// with the topic "Main_Contents".
		/// </summary>
		/// <param name="parent">The parent control to use</param>
		/// <param name="helpFilename">The name of the file to use for help.</param>
		public static void ShowHelp(Control parent, string helpFilename)
		{
			// Every caller of this overload opens the same topic name, so the help file must
			// define "Main_Contents".
			ShowHelp(parent, helpFilename, "Main_Contents");
		}
	}
}
