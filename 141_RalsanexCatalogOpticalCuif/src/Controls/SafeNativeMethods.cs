/*
 * Declares the user32 functions and window message constants the controls need for hiding carets,
 * setting cursors, reading window bounds, checking handle validity, moving windows and registering
 * for touch input.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
	internal static class SafeNativeMethods
	{
		internal const int WM_SETCURSOR = 0x0020;
		internal const int WM_CTLCOLORLISTBOX = 0x0134;

		[DllImport("user32.dll")]
		internal static extern bool HideCaret(IntPtr hWnd);

		[DllImport("user32.dll")]
		internal static extern IntPtr SetCursor(IntPtr hCursor);

		/// <summary>
		/// Fills the RECT with the window's bounds in screen coordinates and returns false if the
		/// call fails.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal static extern bool GetWindowRect(IntPtr hwnd, ref RECT lpRect);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal static extern bool IsWindow(IntPtr hwnd);

		[DllImport("user32.dll")]
		internal static extern int MoveWindow (IntPtr hwnd, int x, int y, int nWidth, int nHeight, bool bRepaint);

		[DllImport("User32")]
		internal static extern bool RegisterTouchWindow(IntPtr handle, uint flags);

		[DllImport("User32")]
		internal static extern bool UnregisterTouchWindow(IntPtr handle);

		/// <summary>
		/// Mirrors the Win32 RECT layout of four ints in left, top, right, bottom order, so the
		/// field order must not change; right and bottom are edges, not a width and height.
		/// </summary>
		internal struct RECT 
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}
	}
}
