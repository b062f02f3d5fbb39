using System.Drawing;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The message box's text measuring on its graphics: the framework's GraphicHelper.
	/// </summary>
	internal static class GraphicsExtensions
	{
		/// <summary>
		/// Measures the text within the width and line count, shortening it (by reference) when it does not fit.
		/// </summary>
		internal static SizeF MeasureAndFormatString(this Graphics graphics, ref string text, Font font, int maxWidth, int maxLines)
		{
			return Ralsanex.Kernos.UI.WinForms.GraphicHelper.MeasureAndFormatString(graphics, ref text, font, maxWidth, maxLines);
		}
	}
}
