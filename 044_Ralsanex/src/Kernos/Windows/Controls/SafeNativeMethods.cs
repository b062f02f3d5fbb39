using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Monitor and screen DPI queries used by ScaleFactor.
    /// </summary>
    internal static class SafeNativeMethods
    {
        internal enum RetrieveMonitorFlag : uint
        {
            MONITOR_DEFAULTTONEAREST = 2
        }

        internal enum MonitorDpiType
        {
            MDT_Effective_DPI = 0
        }

        internal enum HResult : uint
        {
            S_OK = 0
        }

        internal enum DeviceCap
        {
            LOGPIXELSX = 88,
            LOGPIXELSY = 90
        }

        [DllImport("user32.dll")]
        internal static extern IntPtr MonitorFromWindow(IntPtr hwnd, RetrieveMonitorFlag dwFlags);

        [DllImport("shcore.dll")]
        internal static extern HResult GetDpiForMonitor(IntPtr hmonitor, MonitorDpiType dpiType, out uint dpiX, out uint dpiY);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        internal static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
    }
}
