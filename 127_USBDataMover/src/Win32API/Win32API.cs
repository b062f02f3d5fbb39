namespace USBDataMover.Win32API
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    // handles definitions of the apis that are been used in this application
    public sealed class API
    {
        /// <summary>
        /// The private constructor prevents instances, so this class only holds static members.
        /// </summary>
        private API()
        {
        }

        // gets the screen resolution
        public static Rectangle TrueScreenRect
        {
            get
            {
                // The result starts from the primary screen's working area and grows to the union
                // of all screens. For two 1920x1040 screens side by side it gives (0, 0, 3840,
                // 1040). Left or Top is negative when a screen lies left of or above the primary
                // one.
                Rectangle rect = Screen.PrimaryScreen.WorkingArea;
                int left = rect.Left;
                int top = rect.Top;
                int right = rect.Right;
                int bottom = rect.Bottom;
                foreach (Screen screen in Screen.AllScreens)
                {
                    left = Math.Min(left, screen.WorkingArea.Left);
                    right = Math.Max(right, screen.WorkingArea.Right);
                    top = Math.Min(top, screen.WorkingArea.Top);
                    bottom = Math.Max(bottom, screen.WorkingArea.Bottom);
                }

                return new Rectangle(left, top, right - left, bottom - top);
            }
        }
    }

    // handles user 32.dll functionality
    public sealed class USER32
    {
        /// <summary>
        /// The private constructor prevents instances, so this class is only a holder for the
        /// imports.
        /// </summary>
        private USER32()
        {
        }

        /////////////////////////////////////////////////////////////////////////
        // Definitions of DLLImports
        /////////////////////////////////////////////////////////////////////////

        // gets the size of the given window handle
        [DllImport("user32", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        internal extern static int GetWindowRect(IntPtr hWnd, ref RECT rect);

        // moves the window to the given position
        [DllImport("user32", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        internal extern static int MoveWindow(IntPtr hWnd, int x, int y, int w, int h, int repaint);

        // gets the active window handle
        [DllImport("user32", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        internal extern static IntPtr GetActiveWindow();

        // gets the class name of the active window handle
        [DllImport("user32", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        internal extern static int GetClassName(IntPtr hwnd, StringBuilder lpClassName, int nMaxCount);

        /////////////////////////////////////////////////////////////////////////
        // End definitions of Imports
        /////////////////////////////////////////////////////////////////////////
    }
}
