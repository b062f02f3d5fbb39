using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Selnerix.FiberScope
{
	/// <summary>
	/// user32 calls of the main form: the probe hot key.
	/// </summary>
	internal static class SafeNativeMethods
	{
		internal const int WM_HOTKEY = 0x0312;

		[DllImport("user32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);
	}
}
