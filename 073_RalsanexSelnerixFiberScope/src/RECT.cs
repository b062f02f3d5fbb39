using System.Runtime.InteropServices;

namespace Ralsanex.Selnerix.FiberScope
{
	/// <summary>
	/// Win32 RECT.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}
}
