using System;
using System.Windows.Forms;

namespace Ralsanex.Catalog.Cuif.Controls
{
    /// <summary>
    /// The grid the Catalog views build on (XDataGridView derives from it): the WinForms grid with
    /// double buffering and, when EnableSwipingCorrection is set, a drag of the finger or mouse over
    /// the rows scrolls them instead of extending the selection.
    /// </summary>
    public class DataGridView : System.Windows.Forms.DataGridView
    {
        private int swipeStartY = -1;
        private int swipeStartRow;

        public DataGridView()
        {
            DoubleBuffered = true;
        }

        public bool EnableSwipingCorrection { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            swipeStartY = e.Y;
            swipeStartRow = Math.Max(0, FirstDisplayedScrollingRowIndex);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (EnableSwipingCorrection && e.Button == MouseButtons.Left && swipeStartY >= 0 && RowCount > 0)
            {
                int rowHeight = Math.Max(1, RowTemplate.Height);
                int rows = (swipeStartY - e.Y) / rowHeight;
                if (rows != 0)
                {
                    FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(RowCount - 1, swipeStartRow + rows));
                    return;
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            swipeStartY = -1;
            base.OnMouseUp(e);
        }
    }
}
