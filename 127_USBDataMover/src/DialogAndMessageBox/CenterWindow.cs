namespace USBDataMover.DialogAndMessageBox
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using global::USBDataMover.Win32API;
    using global::USBDataMover.Win32API.Hook;

    /// <summary>
    /// While it exists, centers the first dialog box (window class "#32770": message boxes and
    /// common dialogs) that this thread activates over the owner window, or over the screen when
    /// the owner handle is zero. It watches through a CBT hook on the current thread; Dispose
    /// removes the hook.
    /// </summary>
    internal sealed class CenterWindow : IDisposable
    {
        private const int WH_CBT = 5;
        private const int HCBT_ACTIVATE = 5;

        private delegate IntPtr HookProc(int code, IntPtr wParam, IntPtr lParam);

        private readonly IntPtr m_owner;

        /// <summary>
        /// Kept in a field so that the delegate lives as long as the hook.
        /// </summary>
        private readonly HookProc m_hookProc;
        private IntPtr m_hook;
        private bool m_centered;

        public CenterWindow(IntPtr owner)
        {
            m_owner = owner;
            m_hookProc = new HookProc(CbtProc);
            m_hook = SetWindowsHookEx(WH_CBT, m_hookProc, IntPtr.Zero, AppDomain.GetCurrentThreadId());
        }

        public void Dispose()
        {
            if (m_hook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(m_hook);
                m_hook = IntPtr.Zero;
            }
        }

        private IntPtr CbtProc(int code, IntPtr wParam, IntPtr lParam)
        {
            if (code == HCBT_ACTIVATE && !m_centered)
            {
                CbtEventArgs e = new CbtEventArgs(wParam, lParam);
                if (e.IsDialog)
                {
                    m_centered = true;
                    Center(wParam);
                }
            }

            return CallNextHookEx(m_hook, code, wParam, lParam);
        }

        private void Center(IntPtr dialog)
        {
            RECT rect = new RECT();
            USER32.GetWindowRect(dialog, ref rect);
            Rectangle area = API.TrueScreenRect;
            if (m_owner != IntPtr.Zero)
            {
                RECT owner = new RECT();
                USER32.GetWindowRect(m_owner, ref owner);
                area = Rectangle.FromLTRB(owner.left, owner.top, owner.right, owner.bottom);
            }

            int width = rect.right - rect.left;
            int height = rect.bottom - rect.top;
            USER32.MoveWindow(dialog, area.Left + (area.Width - width) / 2, area.Top + (area.Height - height) / 2, width, height, 1);
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);
    }
}
