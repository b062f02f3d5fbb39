using System.Drawing;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The default font of the shell's message boxes.
	/// </summary>
	internal static class FrameworkControlsDefautAttributes
	{
		internal const string MessageBoxFontName = "Tahoma";
		internal const float MessageBoxFontSize = 9.0f;
		internal const float MessageBoxTitleFontSize = 10.0f;
		internal const FontStyle MessageBoxFontStyle = FontStyle.Regular;
	}
}
