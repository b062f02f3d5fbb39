using System;
using System.Collections.Generic;
using Ralsanex.A200.UI.Controls;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Ralsanex.A200.UI.Controls
{
    internal class WindowRegionBuilder
    {
        [DllImport("Coredll.dll", EntryPoint = "CombineRgn", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int CombineRegion(IntPtr dst, IntPtr src1,
                IntPtr src2, CombineRegionOptions options);

        public enum CombineRegionOptions
        {
            RGN_AND = 1,
            RGN_OR = 2,
            RGN_XOR = 3,
            RGN_DIFF = 4,
            RGN_COPY = 5,
            RGN_MIN = 1,
            RGN_MAX = 5
        }

        [System.Runtime.InteropServices.DllImport("Coredll.dll", EntryPoint = "SetWindowRgn", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int SetWindowRegion(IntPtr hWnd, IntPtr hRgn,
                int visible);

        [System.Runtime.InteropServices.DllImport("Coredll.dll", EntryPoint = "CreateRectRgn", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreateRectangleRegion(int left, int top,
                int right, int bottom);

        [System.Runtime.InteropServices.DllImport("Coredll.dll", EntryPoint = "DeleteObject", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int DeleteObject(IntPtr obj);


        public static void CreateRegion(Form form, List<Rectangle> regionList)
        {
            // The result starts as an empty region; the whole window rectangle is kept only to be
            // XORed in at the end.
            IntPtr finalregionHandle = CreateRectangleRegion(0, 0, 0, 0);
            IntPtr rectRegionHandle = CreateRectangleRegion(0, 0, form.Width, form.Height);

            foreach(Rectangle region in regionList)
            {
                IntPtr tempregionHandle = CreateRectangleRegion(region.Left, region.Top, region.Right, region.Bottom);
                // XOR toggles each listed rectangle, so overlapping rectangles cancel where they
                // overlap instead of both being cut.
                CombineRegion(finalregionHandle, finalregionHandle, tempregionHandle, CombineRegionOptions.RGN_XOR);
                DeleteObject(tempregionHandle);
            }

            // XOR with the full window inverts the toggled area, leaving the region covering only
            // what the loop did not toggle on. Example: window 240x320 with one rectangle (0,0,20,20)
            // ends as the full window minus that corner.
            CombineRegion(finalregionHandle, finalregionHandle, rectRegionHandle, CombineRegionOptions.RGN_XOR);
            DeleteObject(rectRegionHandle);
            // The final region handle is passed to the window and is not deleted here; only the
            // temporary handles are freed.
            SetWindowRegion(form.Handle, finalregionHandle, 0);
        }
    }
}
