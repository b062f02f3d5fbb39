/*
 * Rescales WinForms controls from a 96 DPI design baseline to CurrentDpi, which callers must set
 * before scaling. When a control's Tag holds a DpiSettings, its stored location, size and font are
 * the source values; otherwise the control's present values are scaled.
 */
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public static class DpiSetter
    {
        private static int currentDpi = 96;

        public static int CurrentDpi {
            get {
                return currentDpi;
            }
            set {
                currentDpi = value;
                // DpiFactor is recomputed on every set so it stays in step, for example 144 gives
                // 1.5.
                DpiFactor = currentDpi / 96f;
            }
        }

        public static float DpiFactor { get; private set; } = 1;

        public static void SetLocation (Control ctrl) {
            // At the 96 baseline the control is left as it is, even when its Tag holds
            // DpiSettings.
            if (currentDpi == 96) {
                return;
            }
            var dpiSettings = ctrl.Tag as DpiSettings;
            if (dpiSettings != null) {
                // The multiply comes before the integer divide to limit truncation: X = 10 at 144
                // DPI gives 1440 / 96 = 15.
                ctrl.Location = new System.Drawing.Point (dpiSettings.Location.X * currentDpi / 96, dpiSettings.Location.Y * currentDpi / 96);
                return;
            }
            // With no DpiSettings tag the present location is scaled, so calling this twice scales
            // it twice.
            ctrl.Location = new System.Drawing.Point (ctrl.Location.X * currentDpi / 96, ctrl.Location.Y * currentDpi / 96);
        }

        public static void SetSize (Control ctrl) {
            if (currentDpi == 96) {
                return;
            }
            var dpiSettings = ctrl.Tag as DpiSettings;
            if (dpiSettings != null) {
                ctrl.Size = new System.Drawing.Size (dpiSettings.Size.Width * currentDpi / 96, dpiSettings.Size.Height * currentDpi / 96);
                return;
            }
            ctrl.Size = new System.Drawing.Size (ctrl.Width * currentDpi / 96, ctrl.Height * currentDpi / 96);
        }

        public static void SetSizeAndLocation (Control ctrl) {
            // The font from the tag is applied first, then size, then location.
            if (ctrl.Tag is DpiSettings)
                SetFont (ctrl);
            SetSize (ctrl);
            SetLocation (ctrl);
        }

        private static void SetFont (Control ctrl) {
            if (currentDpi != 96) {
                var dpiSettings = ctrl.Tag as DpiSettings;
                if (dpiSettings != null)
                    ctrl.Font = dpiSettings.Font;
            }
        }

        /// <summary>
        /// Fits the grid to all rows and columns at their default sizes, plus 3 pixels of height: 5
        /// rows of 20 give a height of 103.
        /// </summary>
        public static void SetHeightWidthCFlexGridDpi(C1FlexGrid grd) {
            int height = grd.Rows.Count * grd.Rows.DefaultSize;
            int width = grd.Cols.Count * grd.Cols.DefaultSize;
            grd.Size = new System.Drawing.Size(width, height + 3);
        }
    }
}
