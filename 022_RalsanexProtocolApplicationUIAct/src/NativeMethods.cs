/*
 * Declares the user32 calls the indicator uses to read and restore the active and focused windows,
 * to test window validity and visibility, and to enable or disable windows. It also adds helpers
 * that turn an IWin32Window into a checked handle, and that route window-long reads and writes to
 * the export matching the process bitness.
 */
namespace Ralsanex.Protocol.Application.UIActivityIndicator
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal static class NativeMethods
    {
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        internal static extern IntPtr GetActiveWindow();

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        internal static extern bool IsWindow(HandleRef hWnd);

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        internal static extern bool IsWindowEnabled(HandleRef hWnd);

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        internal static extern bool EnableWindow(HandleRef hWnd, bool enable);

        /// <summary>
        /// ExactSpelling is not set here, so CharSet.Auto lets the runtime pick the Unicode or ANSI
        /// export of these functions.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetWindowLong32(HandleRef hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "GetWindowLongPtr", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetWindowLongPtr64(HandleRef hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong", CharSet = CharSet.Auto)]
        internal static extern IntPtr SetWindowLongPtr32(HandleRef hWnd, int nIndex, HandleRef dwNewLong);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr", CharSet = CharSet.Auto)]
        internal static extern IntPtr SetWindowLongPtr64(HandleRef hWnd, int nIndex, HandleRef dwNewLong);

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        internal static extern bool IsWindowVisible(HandleRef hWnd);

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        internal static extern IntPtr SetActiveWindow(HandleRef hWnd);

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        internal static extern IntPtr SetFocus(HandleRef hWnd);

        /// <summary>
        /// A Control yields its own Handle, which creates the window if it does not exist yet. Any
        /// other wrapper's handle is accepted when it is zero or names an existing window;
        /// otherwise a Win32Exception with code 6 is thrown.
        /// </summary>
        internal static IntPtr GetSafeHandle(IWin32Window window)
        {
            var control = window as Control;
            if (control != null)
            {
                return control.Handle;
            }

            var handle = window.Handle;
            if (handle == IntPtr.Zero || IsWindow(new HandleRef(null, handle)))
            {
                return handle;
            }

            throw new Win32Exception(6);
        }

        internal static IntPtr GetWindowLong(HandleRef hWnd, int nIndex)
        {
            // IntPtr.Size is 4 in a 32-bit process, where the GetWindowLong export is used; a
            // 64-bit process goes to GetWindowLongPtr.
            if (IntPtr.Size == 4)
            {
                return GetWindowLong32(hWnd, nIndex);
            }

            return GetWindowLongPtr64(hWnd, nIndex);
        }

        internal static IntPtr SetWindowLong(HandleRef hWnd, int nIndex, HandleRef dwNewLong)
        {
            // Uses the same bitness switch as GetWindowLong: SetWindowLong for 4-byte pointers and
            // SetWindowLongPtr otherwise.
            if (IntPtr.Size == 4)
            {
                return SetWindowLongPtr32(hWnd, nIndex, dwNewLong);
            }

            return SetWindowLongPtr64(hWnd, nIndex, dwNewLong);
        }
    }
}
