using System.Drawing;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The icons of the shell's message boxes at each scale. Their art is not in the tree: each is a blank placeholder
	/// of the icon's size.
	/// </summary>
	internal static class MessageBoxImages
	{
		private const int IconSize = 48;

		internal static readonly ScaledImages Warning = Blank();
		internal static readonly ScaledImages Question = Blank();
		internal static readonly ScaledImages Pass = Blank();
		internal static readonly ScaledImages Fail = Blank();
		internal static readonly ScaledImages Error = Blank();
		internal static readonly ScaledImages Information = Blank();

		private static ScaledImages Blank()
		{
			return new ScaledImages(new Bitmap(IconSize, IconSize));
		}
	}
}
