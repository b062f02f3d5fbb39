using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Controls.Win.IqsControls
{
	/// <summary>
	/// Color set of a side menu and of its tabs.
	/// </summary>
	public enum ColorTheme
	{
		Blue,
		Green,
		Silver
	}

	internal static class ColorThemeColors
	{
		/// <summary>
		/// Back color of a tab of the theme; selected tabs are drawn lighter.
		/// </summary>
		public static Color GetTabColor(ColorTheme theme, bool selected)
		{
			Color color;
			switch(theme)
			{
				case ColorTheme.Green: color = Color.FromArgb(40, 110, 60); break;
				case ColorTheme.Silver: color = Color.FromArgb(110, 115, 125); break;
				default: color = Color.FromArgb(30, 70, 140); break;
			}
			return selected ? ControlPaint.Light(color) : color;
		}
	}
}
