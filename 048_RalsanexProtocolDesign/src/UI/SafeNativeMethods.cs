using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// Calls into coredll.dll, so this only runs on a platform that provides that library.
    /// </summary>
    internal static class SafeNativeMethods
    {
        //coredll.dll
        [DllImport("coredll.dll", EntryPoint = "RegisterWindowMessage", SetLastError = true)]
        internal static extern int RegisterWindowMessage(string messageString);

        [DllImport("coredll.dll", EntryPoint = "PostMessage", SetLastError = true)]
        private static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        //message procedure ID
        internal static readonly int A200_MODULE_NOT_DETECTED = RegisterWindowMessage("A200_MODULE_NOT_DETECTED");

        //"broadcast" handle: recepient
        internal static readonly IntPtr HWND_BROADCAST = new IntPtr(0xffff);

        /// <summary>
        /// Checks if the PostMessage succeeded, then returns.
        /// Otherwise it throws a win32 exception containing error details.
        /// </summary>
        /// <param name="errorMsg">Error message to display on failure.</param>
        internal static void PostMessage(string errorMsg)
        {
            int rc = PostMessage(HWND_BROADCAST, A200_MODULE_NOT_DETECTED,
                                      IntPtr.Zero, IntPtr.Zero);

            // PostMessage returns zero on failure, and SetLastError lets the reason be read right
            // after.
            if (rc == 0)
            {
                // An error occurred; throw details
                int err = Marshal.GetLastWin32Error();
                throw new Win32Exception(err, "PostMessage: " + errorMsg);
            }
        }
    }
}
