/*
 * Brings a given window to the foreground using Win32 calls. A minimized window is restored first.
 * When the foreground window belongs to another thread, input of the two threads is attached while
 * the window is raised and shown, then detached again.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.FastReporter.HostApplication.Helper_Classes {
    //Helper class to bring the external window in front of other processes (or do such thing).
    internal static class DorlerexExchange {
        /// <summary>
        /// Standard Win32 values: the minimized style bit, the ShowWindow commands for show and
        /// restore, and the GetWindowLong index of the window style.
        /// </summary>
        const int WS_MINIMIZE = 0x20000000;
        const int SW_SHOW = 5;
        const int SW_RESTORE = 9;
        const int GWL_STYLE = -16;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, Int32 nCmdShow);

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern UInt32 GetWindowThreadProcessId(IntPtr hWnd, IntPtr processId);

        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentThreadId();

        [DllImport("user32.dll")]
        private static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

        [DllImport("user32.dll")]
        private static extern bool BringWindowToTop(IntPtr hWnd);

        public static void FocusWindow(IntPtr focusOnWindowHandle)
        {
            if ((GetWindowLong(focusOnWindowHandle, GWL_STYLE) & WS_MINIMIZE) == WS_MINIMIZE) {
                ShowWindow(focusOnWindowHandle, SW_RESTORE);
            }

            // Passing IntPtr.Zero skips the process id, so only the foreground window's thread id
            // is returned; both variables here hold thread ids, not window handles.
            uint currentForegroundWindow = GetWindowThreadProcessId(GetForegroundWindow(), IntPtr.Zero);
            uint applicationWindowHandle = GetCurrentThreadId();
            if (currentForegroundWindow != applicationWindowHandle) {
                AttachThreadInput(currentForegroundWindow, applicationWindowHandle, true);
                BringWindowToTop(focusOnWindowHandle);
                ShowWindow(focusOnWindowHandle, SW_SHOW);
                // Detaching targets the thread that was attached above.
                AttachThreadInput(currentForegroundWindow, applicationWindowHandle, false);
            } else {
                BringWindowToTop(focusOnWindowHandle);
                ShowWindow(focusOnWindowHandle, SW_SHOW);
            }
        }

    }
}
