using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Selnerix.FiberScope
{
	/// <summary>
	/// Win32 BITMAP: a captured image whose pixels are in native memory.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct BITMAP
	{
		public int type;
		public int width;
		public int height;
		public int widthBytes;
		public short planes;
		public short bitsPixel;
		public IntPtr bits;
	}
}
