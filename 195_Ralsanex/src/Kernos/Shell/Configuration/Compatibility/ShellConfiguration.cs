using System;
using Microsoft.Win32;

namespace Ralsanex.Kernos.Shell.Configuration.Compatibility
{
	/// <summary>
	/// The platform shell's user settings that applications follow: language, colour theme, virtual keyboard and
	/// platform, read from HKCU Software\Dorlerex\Shell\1.0 (values Language, ColorTheme, Keyboard,
	/// KeyboardLayout, Platform); a value that is missing or unknown gives the default.
	/// </summary>
	public class ShellConfiguration
	{
		private const string ShellKey = "Software\\Dorlerex\\Shell\\1.0";

		/// <summary>The shell language as a culture name, "en" by default.</summary>
		public string LanguageShortName { get { return this.GetValue ("Language", "en"); } }

		public ColorTheme ShellColorTheme { get { return GetEnum (this.GetValue ("ColorTheme", null), ColorTheme.Blue); } }

		/// <summary>The keyboard is required unless the shell's Keyboard value is "NONE".</summary>
		public bool VirtualKeyboardRequired { get { return this.GetValue ("Keyboard", null) != "NONE"; } }

		public KeyboardLayout VirtualKeyboardLayout { get { return GetEnum (this.GetValue ("KeyboardLayout", null), KeyboardLayout.QWERTY); } }

		public KernosPlatform PlatformType { get { return GetEnum (this.GetValue ("Platform", null), KernosPlatform.PC); } }

		private string GetValue (string name, string defaultValue)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey (ShellKey))
			{
				object value = key == null ? null : key.GetValue (name);
				return value == null ? defaultValue : value.ToString ();
			}
		}

		private static T GetEnum<T> (string value, T defaultValue) where T : struct
		{
			T result;
			return value != null && Enum.TryParse (value, true, out result) ? result : defaultValue;
		}
	}
}
