using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Ralsanex.Catalog
{
    public static class MemoryUtil
    {
        /// <summary>
        /// Message numbers sent to the main window. The main window is assumed to respond to the
        /// hibernate message by releasing memory.
        /// </summary>
        private const int WM_ACTIVATE = 6;
        private const int WM_HIBERNATE = 1023;

        /// <summary>
        /// Sends the specified message to a window or windows.
        /// </summary>
        /// <param name="hWnd">A handle to the window whose window procedure will receive the message.</param>
        /// <param name="msg">The message to be sent.</param>
        /// <param name="wParam">Additional message-specific information.</param>
        /// <param name="lParam">Additional message-specific information.</param>
        /// <returns></returns>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Compacts application memory.
        /// </summary>
        public static void ForceCompaction()
        {
            try
            {
                // Ask the main window to hibernate in order to force compaction.
                var p = Process.GetCurrentProcess();
                // A process without a main window, such as a console or service process, skips
                // this entirely.
                if (p.MainWindowHandle != IntPtr.Zero)
                {
                    // SendMessage blocks until the window procedure has handled the message, so
                    // activate is always sent after hibernate has been processed.
                    MemoryUtil.SendMessage(p.MainWindowHandle, WM_HIBERNATE, 0, 0);

                    // Wake the main window back up.
                    MemoryUtil.SendMessage(p.MainWindowHandle, WM_ACTIVATE, 1, 0);
                }
            }
            catch { }
        }
    }
}
