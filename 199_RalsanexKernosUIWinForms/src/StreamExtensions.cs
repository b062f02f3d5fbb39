/*
 * Decodes a stream into a bitmap and copies it through a GDI handle, so the result outlives the
 * stream; the handle is then freed.
 */
using System;
using System.IO;
using System.Drawing;

namespace Ralsanex.Kernos.UI.WinForms
{
	public static class StreamExtensions
	{
		public static Image AsImage(this Stream stream)
		{
			using (Bitmap bitmap = new Bitmap(stream))
			{
				IntPtr hBitmap = bitmap.GetHbitmap();
				Bitmap retBitmap =
					Image.FromHbitmap(hBitmap);
				NativeMethods.DeleteObject(hBitmap);
				return retBitmap;
			}
		}
	}
}
