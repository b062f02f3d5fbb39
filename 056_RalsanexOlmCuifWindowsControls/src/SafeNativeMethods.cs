/*
 * Declares two user32 calls, one that hides a window's caret and one that sets the mouse cursor,
 * plus the WM_SETCURSOR message number, for use inside this assembly.
 */
namespace Ralsanex.Olm.Cuif.Windows.Controls
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.Versioning;
  using System.Security;

  #pragma warning disable 1591

  /// <summary>
  /// This attribute skips the runtime's security stack walk on each of these unmanaged calls.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  internal static class SafeNativeMethods
  {
    #region " Public Instance Constant Fields "

    internal const int WM_SETCURSOR = 0x0020;

    #endregion

    #region " Public Instance Methods "

    [DllImport("user32.dll")]
    internal static extern bool HideCaret(IntPtr hWnd);

    [DllImport("user32.dll")]
    internal static extern IntPtr SetCursor(IntPtr hCursor);

    #endregion
  }
}
