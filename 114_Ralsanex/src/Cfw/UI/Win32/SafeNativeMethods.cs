using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Cfw.UI.Win32
{
    /// <summary>
    /// The user32 window calls of the Cfw user interface (window style bits of 050's StartApp, the
    /// foreground window of its main view).
    /// </summary>
    public static class SafeNativeMethods
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern Int32 GetWindowLong(IntPtr hWnd, Int32 nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern Int32 SetWindowLong(IntPtr hWnd, Int32 nIndex, Int32 dwNewLong);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
