/*
 * Lays out grid cells as percentage rectangles. Validate first normalises cell positions and
 * spans, grows Rows and Columns to cover every cell and rejects overlaps. It then rescales row
 * heights and column widths so each set sums to about 100, and finally pushes each cell's
 * rectangle to the zone layout if one is attached. GetBoundaries turns a cell's row and column
 * range into a rectangle by summing those percentages, so it only gives meaningful results after
 * Validate has filled every PercentHeight and PercentWidth. The layout is shared state set through
 * SetLayoutController, and Validate skips the layout update until it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.UI.Framework;
using Drawing = System.Drawing;

namespace Ralsanex.Catalog.Cuif
{
	public class GridControl : IGridControl
	{
		/// <summary>
		/// Null until SetLayoutController receives a ZoneLayout; UpdateLayout does nothing while it
		/// is null.
		/// </summary>
		private ZoneLayout layout;

		internal static IGridControl Create()
		{
			return new GridControl();
		}

		internal GridControl()
		{
			Rows = new List<GridRowDefinition>();
			Columns = new List<GridColumnDefinition>();
			Cells = new List<GridCell>();
		}

		public List<GridRowDefinition> Rows { get; private set; }
		public List<GridColumnDefinition> Columns { get; private set; }
		public List<GridCell> Cells { get; private set; }

		/// <summary>
		/// The order matters: ValidateCells adds any missing rows and columns, the rescale steps
		/// then give every row and column a non-null percentage, and only then can UpdateLayout
		/// read them through GetBoundaries.
		/// </summary>
		public void Validate()
		{
			ValidateCells();
			RescaleRows();
			RescaleColumns();
			UpdateLayout();
		}

		private void UpdateLayout()
		{
			if (layout != null)
			{
				// Works on a copy so cells can be removed as they are placed without altering
				// Cells.
				List<GridCell> cellsToLayout = new List<GridCell>();
				foreach (GridCell cell in Cells)
				{
					cellsToLayout.Add(cell);
				}

				// id holds the first cell that failed since the last successful placement and is
				// cleared on success.
				int index = 0;
				string id = string.Empty;
				while (cellsToLayout.Count > 0)
				{
					if (index >= cellsToLayout.Count)
					{
						index = 0;
					}

					GridCell cell = cellsToLayout[index];
					// A cell whose new bounds are rejected is skipped and retried after the others
					// move. For cells A and B where A fails, id becomes A, B succeeds and clears
					// id, and the index wraps back to A for a retry. If a full pass places
					// nothing, the loop returns to the cell stored in id and rethrows.
					try
					{
						layout.SetZoneBounds(cell.ID.ToString(), (Drawing.Rectangle)GetBoundaries(cell));
						cellsToLayout.RemoveAt(index);
						id = string.Empty;
					}
					catch (ArgumentException)
					{
						if (id == cell.ID.ToString())
						{
							throw;
						}
						if (id == string.Empty)
						{
							id = cell.ID.ToString();
						}
						index++;
					}
				}
			}
		}

        /// <summary>
        /// Left and top are the summed percentages of the columns and rows before the cell, and
        /// width and height sum the spanned ones. With column widths 25, 25 and 50 and a cell at
        /// Column 1 spanning 2, left is 25 and width is 75. Each sum is truncated to int, so 33.3
        /// becomes 33.
        /// </summary>
        public virtual object GetBoundaries(GridCell cell)
        {
            double left = 0;
            double top = 0;
            double width = 0;
            double height = 0;

            for (int i = 0; i < cell.Column; i++)
            {
                left += Columns[i].PercentWidth.Value;
            }
            for (int i = 0; i < cell.Row; i++)
            {
                top += Rows[i].PercentHeight.Value;
            }

            for (int i = 0; i < cell.ColumnSpan; i++)
            {
                width += Columns[i + cell.Column].PercentWidth.Value;
            }
            for (int i = 0; i < cell.RowSpan; i++)
            {
                height += Rows[i + cell.Row].PercentHeight.Value;
            }

            return (object)new Drawing.Rectangle((int)left, (int)top, (int)width, (int)height);
        }

		protected virtual void ValidateCells()
		{
			// Max below would throw on an empty sequence, so an empty grid is left untouched.
			if (Cells.Count == 0)
			{
				return;
			}

			// Spans are clamped to at least 1 and positions to at least 0, so every cell covers
			// one or more slots.
			Cells.ForEach(cell =>
			{
				if (cell.ColumnSpan < 1)
				{
					cell.ColumnSpan = 1;
				}
				if (cell.RowSpan < 1)
				{
					cell.RowSpan = 1;
				}
				if (cell.Column < 0)
				{
					cell.Column = 0;
				}
				if (cell.Row < 0)
				{
					cell.Row = 0;
				}
			});

			// The extent is the furthest edge any cell reaches, so a cell at Row 1 with RowSpan 2
			// needs 3 rows. Extra rows and columns that already exist are kept.
			int maxColumn = Cells.Max(cell => cell.Column + cell.ColumnSpan);
			int maxRow = Cells.Max(cell => cell.Row + cell.RowSpan);

			while (Rows.Count < maxRow)
			{
				Rows.Add(new GridRowDefinition());
			}
			while (Columns.Count < maxColumn)
			{
				Columns.Add(new GridColumnDefinition());
			}

			// Marks each slot a cell covers; a slot marked twice means two cells overlap and
			// Validate fails.
			bool[ , ] holeGrid = new bool[maxRow, maxColumn];
			foreach (GridCell cell in Cells)
			{
				for (int i = 0; i < cell.RowSpan; i++)
				{
					for (int j = 0; j < cell.ColumnSpan; j++)
					{
						int row = i + cell.Row;
						int col = j + cell.Column;
						if (holeGrid[row, col])
						{
							throw new InvalidOperationException("Cells overlap exception");
						}
						holeGrid[row, col] = true;
					}
				}
			}
		}

		protected virtual void RescaleRows()
		{
			if (Rows.Count == 0)
			{
				return;
			}

			Rows.ForEach(row =>
			{
				if (row.PercentHeight != null && row.PercentHeight < 0)
				{
					row.PercentHeight = 0;
				}
				if (row.PercentMinimumHeight != null &&
					row.PercentMinimumHeight < 0)
				{
					row.PercentMinimumHeight = 0;
				}
			});

			List<GridRowDefinition> percentList = new List<GridRowDefinition>();

			double sum = 0;
			double minSum = 0;
			// Set heights below their minimum are raised to it and counted in sum. Rows without a
			// height are collected for distribution, and every minimum counts toward minSum
			// whether or not the height is set.
			foreach (GridRowDefinition row in Rows)
			{
				if (row.PercentHeight != null)
				{
					if (row.PercentMinimumHeight != null &&
						row.PercentHeight < row.PercentMinimumHeight)
					{
						row.PercentHeight = row.PercentMinimumHeight;
					}
					sum += row.PercentHeight.Value;
				}
				else
				{
					percentList.Add(row);
				}
				if (row.PercentMinimumHeight != null)
				{
					minSum += row.PercentMinimumHeight.Value;
				}
			}

			// Make sure the sum of rows' min height didn't exceed 100%
			if (minSum > 100)
			{
				throw new InvalidOperationException(
					"Sum of rows' minimum height exceeds 100%");
			}

			// Now determine how to distribute the remaining available height
			// Cases:
			//	- Sum of rows < 100% -->
			//		- Divide the remainder by the number of rows without a
			//		height, but no fewer than their minimum requirement
			//	- Sum of rows >= 100% -->
			//		- Rows without a height get their minimum height; those
			//		without a minimum get the smallest row height
			//  - If the sum then exceeds 100%, rows above their minimum height
			//		are scaled down so that the sum of the row heights <= 100%
			if (percentList.Count > 0)
			{
				// Example: heights 40, unset, and unset with minimum 35 give div 30, so the rows
				// become 40, 30 and 35 and sum becomes 105, which the scale-down below then
				// reduces.
				if (sum < 100)
				{
					double div = (100 - sum) / percentList.Count;
					foreach (GridRowDefinition row in percentList)
					{
						double min = row.PercentMinimumHeight == null ?
							0 : (double)row.PercentMinimumHeight;
						double value = Math.Max(div, min);
						row.PercentHeight = value;
						sum += value;
					}
				}
				else
				{
					foreach (GridRowDefinition row in percentList)
					{
						if (row.PercentMinimumHeight != null)
						{
							row.PercentHeight = row.PercentMinimumHeight;
							sum += (double)row.PercentHeight;
						}
					}
					percentList.RemoveAll(row => row.PercentHeight != null);
					if (percentList.Count > 0)
					{
						// Min over nullable values ignores nulls, so rows without a minimum take
						// the smallest height already assigned, including minimums just copied in.
						double? min = Rows.Min(row => row.PercentHeight);
						foreach (GridRowDefinition row in percentList)
						{
							row.PercentHeight = min;
							sum += (double)min;
						}
					}
				}
				percentList.Clear();
			}

			// Each pass spreads the excess over 99.9 equally across rows still above their
			// minimum, capped at each row's room above it. Continuing the example, 40 and 30 each
			// lose 2.55 while the row at its minimum of 35 is untouched, giving about 99.9. The
			// loop also stops when no row can shrink or a pass leaves sum unchanged.
			if (sum > 100)
			{
				double prevSum = sum;
				while (sum >= 99.9)
				{
					List<GridRowDefinition> safeRows = Rows.Where(row =>
						row.PercentMinimumHeight == null ||
						row.PercentHeight > row.PercentMinimumHeight).ToList();
					if (safeRows.Count == 0)
					{
						break;
					}
					double equalReduction = (sum - 99.9) / safeRows.Count;
					safeRows.ForEach(row =>
					{
						double reduction = Math.Min((double)row.PercentHeight -
							(row.PercentMinimumHeight ?? 0), equalReduction);
						row.PercentHeight = row.PercentHeight - reduction;
						sum -= reduction;
					});
					// To handle rounding issues, bail if sum can't really be reduced.
					if (prevSum == sum)
					{
						break;
					}
					prevSum = sum;
				}
			}
			// To handle rounding issues, sum within margin of 0.1% of 100 is ok
			else if (sum < 99.9)
			{
				// By here every row has a non-null height, so the cast cannot fail. The gap up to
				// 99.9 is added equally to all rows, and sums from 99.9 to 100 are left as they
				// are.
				double equalIncrease = (99.9 - sum) / Rows.Count;
				Rows.ForEach(row => row.PercentHeight = (double)row.PercentHeight +
					equalIncrease);
			}

			// Reached when minimums leave too little room to bring the total to 100 or below.
			if (sum > 100)
			{
				throw new InvalidOperationException(
					"Fail to scale down row height");
			}
		}

		/// <summary>
		/// Same steps as RescaleRows, applied to PercentWidth and PercentMinimumWidth.
		/// </summary>
		protected virtual void RescaleColumns()
		{
			if (Columns.Count == 0)
			{
				return;
			}

			Columns.ForEach(column =>
			{
				if (column.PercentWidth != null && column.PercentWidth < 0)
				{
					column.PercentWidth = 0;
				}
				if (column.PercentMinimumWidth != null &&
					column.PercentMinimumWidth < 0)
				{
					column.PercentMinimumWidth = 0;
				}
			});

			List<GridColumnDefinition> percentList =
				new List<GridColumnDefinition>();

			double sum = 0;
			double minSum = 0;
			foreach (GridColumnDefinition column in Columns)
			{
				if (column.PercentWidth != null)
				{
					if (column.PercentMinimumWidth != null &&
						column.PercentWidth < column.PercentMinimumWidth)
					{
						column.PercentWidth = column.PercentMinimumWidth;
					}
					sum += (double)column.PercentWidth;
				}
				else
				{
					percentList.Add(column);
				}
				if (column.PercentMinimumWidth != null)
				{
					minSum += (double)column.PercentMinimumWidth;
				}
			}

			if (minSum > 100)
			{
				throw new InvalidOperationException(
					"Sum of columns' minimum width exceeds 100%");
			}

			if (percentList.Count > 0)
			{
				if (sum < 100)
				{
					double div = (100 - sum) / percentList.Count;
					foreach (GridColumnDefinition column in percentList)
					{
						double min = column.PercentMinimumWidth == null ?
							0 : (double)column.PercentMinimumWidth;
						double value = Math.Max(div, min);
						column.PercentWidth = value;
						sum += value;
					}
				}
				else
				{
					foreach (GridColumnDefinition column in percentList)
					{
						if (column.PercentMinimumWidth != null)
						{
							column.PercentWidth = column.PercentMinimumWidth;
							sum += (double)column.PercentWidth;
						}
					}
					percentList.RemoveAll(column => column.PercentWidth != null);
					if (percentList.Count > 0)
					{
						double? min = Columns.Min(column => column.PercentWidth);
						foreach (GridColumnDefinition column in percentList)
						{
							column.PercentWidth = min;
							sum += (double)min;
						}
					}
				}
				percentList.Clear();
			}

			if (sum > 100)
			{
				double prevSum = sum;
				while (sum >= 99.9)
				{
					List<GridColumnDefinition> safeColumns = Columns.Where(column =>
						column.PercentMinimumWidth == null ||
						column.PercentWidth > column.PercentMinimumWidth).ToList();
					if (safeColumns.Count == 0)
					{
						break;
					}
					double equalReduction = (sum - 99.9) / safeColumns.Count;
					safeColumns.ForEach(column =>
					{
						double reduction = Math.Min((double)column.PercentWidth -
							(column.PercentMinimumWidth ?? 0), equalReduction);
						column.PercentWidth = column.PercentWidth - reduction;
						sum -= reduction;
					});
					// Handles rounding issues, bail if sum can't really be reduced
					if (prevSum == sum)
					{
						break;
					}
					prevSum = sum;
				}
			}
			// To handle rounding issues, sum within margin of 0.1% of 100 is ok
			else if (sum < 99.9)
			{
				double equalIncrease = (99.9 - sum) / Columns.Count;
				Columns.ForEach(column => column.PercentWidth =
					(double)column.PercentWidth + equalIncrease);
			}

			if (sum > 100)
			{
				throw new InvalidOperationException(
					"Fail to scale down column width");
			}
		}

		/// <summary>
		/// A value that is not a ZoneLayout leaves the field null, so later Validate calls skip the
		/// layout update.
		/// </summary>
		public void SetLayoutController(object layout)
		{
			this.layout = layout as ZoneLayout;
		}
	}
}
