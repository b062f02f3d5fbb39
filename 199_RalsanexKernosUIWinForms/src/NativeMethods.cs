using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// Windows calls of this library: monitor and screen DPI (ScaleFactor), GDI bitmap handles
    /// (StreamExtensions), redraw switching (ControlExtensions), battery status (TitleBatteryIndicator), and whether a window can be
    /// seen (ToastManager).
    /// </summary>
    internal static class NativeMethods
    {
        internal enum RetrieveMonitorFlag : uint
        {
            MONITOR_DEFAULTTONEAREST = 2
        }

        internal enum MonitorDpiType
        {
            MDT_Effective_DPI = 0
        }

        internal enum DeviceCap
        {
            HorizontalDPICapIndex = 88,
            VerticalDPICapIndex = 90
        }

        [DllImport("user32.dll")]
        internal static extern IntPtr MonitorFromWindow(IntPtr hwnd, RetrieveMonitorFlag dwFlags);

        [DllImport("shcore.dll")]
        internal static extern int GetDpiForMonitor(IntPtr hmonitor, MonitorDpiType dpiType, out uint dpiX, out uint dpiY);

        internal const int WM_SETREDRAW = 0x000B;

        [DllImport("user32.dll")]
        internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, bool wParam, int lParam);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        internal static extern int GetDeviceCaps(IntPtr hdc, DeviceCap nIndex);

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool DeleteObject(IntPtr hObject);

        [DllImport("kernel32.dll", EntryPoint = "GetSystemPowerStatus")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetBatteryStatus(out SYSTEM_POWER_STATUS_EX status);

        /// <summary>
        /// A form can be seen when it is shown and neither it nor its owner is minimized.
        /// </summary>
        internal static bool IsVisibleToTheUser(Form form)
        {
            Form owner = form.Owner ?? form;
            return form.Visible && owner.Visible
                && form.WindowState != FormWindowState.Minimized
                && owner.WindowState != FormWindowState.Minimized;
        }
    }
}
