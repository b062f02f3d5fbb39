/*
 * Sizes one edge column of a WinForms DataGridView so that the visible columns fill the grid. The
 * first or last column gets whatever width the other visible columns leave, minus a fixed 3, and
 * the result is clamped at zero. Each method is a single pass, so a caller can run it again after
 * the grid or its columns resize.
 */
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.Catalog.Optical.Cuif.Extensions
{
	public static class DataGridExtensions
	{
		/// <summary>
		/// Gives column 0 all the width the other columns leave free, so the grid fills its visible
		/// width. Hidden columns are skipped.
		/// </summary>
		public static void FitFirstColumnWidth(this DataGridView dataGridView)
		{
			if (dataGridView.Columns == null || dataGridView.Columns.Count <= 0)
			{
				return;
			}

			int totalColumnsWidth = 0;
			int columnCount = dataGridView.Columns.Count - 1;
			// Counts down to 1, so column 0 never adds to the total. For example, width 500, other
			// visible columns 120 and 80, and a visible 17-wide scroll bar give 500 - 200 - 3 - 17
			// = 280.
			for (int i = columnCount; i > 0; i--)
			{
				if (dataGridView.Columns[i].Visible)
				{
					totalColumnsWidth += dataGridView.Columns[i].Width;
				}
			}

			int scrollBarWidth = 0;
			VScrollBar firstVerticalScrollBar = dataGridView.Controls.OfType<VScrollBar>().FirstOrDefault();
			if (firstVerticalScrollBar != null && firstVerticalScrollBar.Visible)
			{
				scrollBarWidth = firstVerticalScrollBar.Width;
			}

			int firstColumnWidth = dataGridView.Width - totalColumnsWidth - 3 - scrollBarWidth;

			dataGridView.Columns[0].Width = System.Math.Max(0, firstColumnWidth);
		}

		public static void FitLastColumnWidth(this DataGridView dataGridView)
		{
			if (dataGridView.Columns == null || dataGridView.Columns.Count <= 0)
			{
				return;
			}

			int totalColumnsWidth = 0;
			int columnCount = dataGridView.Columns.Count - 1;
			// Stops before index Count - 1, so only the columns ahead of the last one are summed;
			// with a single column the whole display width goes to it.
			for (int i = 0; i < columnCount; i++)
			{
				if (dataGridView.Columns[i].Visible)
				{
					totalColumnsWidth += dataGridView.Columns[i].Width;
				}
			}

			int lastColumnWidth = dataGridView.DisplayRectangle.Width - totalColumnsWidth - 3;

			dataGridView.Columns[columnCount].Width = System.Math.Max(0, lastColumnWidth);
		}
	}
}
