namespace Ralsanex.Selnerix.FiberScope
{
	/// <summary>
	/// The probe's brightness and contrast levels (percent, 0-100) kept between runs in the user settings.
	/// </summary>
	internal class Configuration
	{
		private const int DefaultLevel = 50;

		public int BrightnessLevel { get; set; }

		public int ContrastLevel { get; set; }

		/// <summary>
		/// Reads the stored levels; a level never stored, or outside 0-100, reads as the middle (50).
		/// </summary>
		public void Load()
		{
			BrightnessLevel = Level(Properties.Settings.Default.Brightness);
			ContrastLevel = Level(Properties.Settings.Default.Contrast);
		}

		/// <summary>
		/// Stores the levels with the other user settings.
		/// </summary>
		public void Save()
		{
			Properties.Settings.Default.Brightness = BrightnessLevel;
			Properties.Settings.Default.Contrast = ContrastLevel;
			Properties.Settings.Default.Save();
		}

		private static int Level(int value)
		{
			return (value < 0 || value > 100) ? DefaultLevel : value;
		}
	}
}
