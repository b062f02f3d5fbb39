/*
 * Extends the C1FlexGrid control with keyboard, scrollbar and message handling. The constructor
 * creates the component container and hooks PreviewKeyDown so copy, paste, cut and Delete
 * keystrokes reach the grid as input keys. HasVerticalScrollbar reads the window style bits
 * through user32. WndProc rewrites 64-bit message parameters that overflow 32 bits before the base
 * grid handles them, and Dispose releases the container.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public class ExtendedGrid : C1.Win.C1FlexGrid.C1FlexGrid
    {
        private const int GWL_STYLE = -16;
        private const int WS_VSCROLL = 0x200000; // 2097152;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        private System.ComponentModel.IContainer components;

        public ExtendedGrid()
        {
            InitializeComponent();

            this.PreviewKeyDown += ExtendedGrid_PreviewKeyDown;
        }

        void ExtendedGrid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marking these as input keys stops WinForms from treating them as dialog keys, so the
            // grid receives KeyDown for them.
            if ((e.Control && e.KeyCode == Keys.C)
                || (e.Control && e.KeyCode == Keys.V)
                || (e.Control && e.KeyCode == Keys.X)
                || e.KeyCode == Keys.Delete)

                e.IsInputKey = true;
        }

        public bool HasVerticalScrollbar()
        {
            // Reading Handle creates the window if it does not exist yet.
            int style = GetWindowLong(this.Handle, GWL_STYLE);
            return ((style & WS_VSCROLL) != 0);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            try
            {
                base.OnMouseWheel(e);
            }
            catch { }
        }

        protected override void WndProc(ref Message m)
        {
            try
            {
                if (System.Environment.Is64BitOperatingSystem && IntPtr.Size == 8)
                {
                    Int64 tmpInt = m.WParam.ToInt64();
                    // A wParam outside Int32 range is replaced: a wheel message with such a wParam
                    // becomes message 277 with wParam 3, and any other message keeps its number
                    // with wParam 0.
                    if (tmpInt > Int32.MaxValue || tmpInt < Int32.MinValue)
                    {
                        int argWParam = 0;

                        if (m.Msg == 522)  //WM_MOUSEWHEEL
                        {
                            argWParam = 3;
                            m.Msg = 277;  //WM_VSCROLL
                        }

                        IntPtr wParamIntPtr = new IntPtr(argWParam);
                        m.WParam = wParamIntPtr;
                    }

                }


                base.WndProc(ref m);
            }
            catch { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Base disposal runs after the container is released, and it runs whether or not
            // disposing is true.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
