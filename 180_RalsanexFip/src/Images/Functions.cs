/*
 * Declares the Windows GDI DeleteObject call, which frees a GDI object handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Fip.Images
{
	internal class Functions
	{
		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);
	}
}
