using System.Drawing;
using System.Globalization;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// Reads colors from settings strings.
	/// </summary>
	internal static class ColorUtil
	{
		/// <summary>
		/// Reads "A,R,G,B", "R,G,B" or a hexadecimal ARGB value ("#AARRGGBB" or "0xAARRGGBB"); any other text gives
		/// the default color.
		/// </summary>
		internal static Color FromArgbString(string text, Color defaultColor)
		{
			if (string.IsNullOrEmpty(text))
			{
				return defaultColor;
			}
			string value = text.Trim();
			string[] parts = value.Split(',');
			int[] components = new int[parts.Length];
			if (parts.Length == 3 || parts.Length == 4)
			{
				for (int i = 0; i < parts.Length; i++)
				{
					if (!int.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out components[i])
						|| components[i] < 0 || components[i] > 255)
					{
						return defaultColor;
					}
				}
				return parts.Length == 3
					? Color.FromArgb(components[0], components[1], components[2])
					: Color.FromArgb(components[0], components[1], components[2], components[3]);
			}
			if (value.StartsWith("#"))
			{
				value = value.Substring(1);
			}
			else if (value.StartsWith("0x") || value.StartsWith("0X"))
			{
				value = value.Substring(2);
			}
			int argb;
			if (int.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
			{
				return Color.FromArgb(value.Length <= 6 ? (int)(argb | 0xFF000000) : argb);
			}
			return defaultColor;
		}
	}
}
