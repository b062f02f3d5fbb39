/*
 * Places toolbar items in a grid without using any position the items carry. Items are sorted by
 * GridPositionPriority and filled row by row, wrapping after the configured column count. Each
 * control then gets bounds from its cell, the panel margins and the button margins. Laying out one
 * item recomputes the whole panel, because every position depends on the sort order of all items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	public class StackedToolbarLayoutManager : IToolbarLayoutManager
	{
		public void UpdateLayout(IToolBarPanel toolBarPanel, ScaleFactor scalingFactor)
		{
			// A null panel leaves every control untouched.
			if (toolBarPanel == null) return;
			List<SortedToolBarItem> sorted = SortToolbarItem(toolBarPanel);
			for (int i = 0; i < sorted.Count; i++) sorted[i].ToolbarItem.Control.Bounds = GetBounds(toolBarPanel, sorted[i]);
		}

		public void UpdateLayout(IToolBarPanel toolBar, IToolBarItem toolbarItem, ScaleFactor scalingFactor)
		{
			// If either argument is null, nothing is laid out; otherwise the whole panel is
			// redone.
			if (toolBar == null || toolbarItem == null) return;
			UpdateLayout(toolBar, scalingFactor);
		}

		/// <summary>
		/// Example: cell 50x40, panel margins left 5 and top 3, button margins 2 on every side,
		/// item at row 1, column 2, spanning 1x1. This gives left 2*50+5+2=107, top 1*40+3+2=45,
		/// width 50-2-2=46, height 40-2-2=36.
		/// </summary>
		private Rectangle GetBounds(IToolBarPanel toolBar, SortedToolBarItem button)
		{
			int left = button.Column * toolBar.GridCellSize.Width + toolBar.Margins.Left + toolBar.ButtonMargins.Left;
			int top = button.Row * toolBar.GridCellSize.Height + toolBar.Margins.Top + toolBar.ButtonMargins.Top;
			int width = (toolBar.GridCellSize.Width * button.ToolbarItem.NumberOfColumns) - toolBar.ButtonMargins.Left - toolBar.ButtonMargins.Right;
			int height = (toolBar.GridCellSize.Height * button.ToolbarItem.NumberOfRows) - toolBar.ButtonMargins.Top - toolBar.ButtonMargins.Bottom;
			return new Rectangle(left, top, width, height);
		}

		private List<SortedToolBarItem> SortToolbarItem(IToolBarPanel toolBar)
		{
			List<IToolBarItem> items = new List<IToolBarItem>();
			foreach (IToolBarItem i in toolBar.Items) items.Add(i);

			// List.Sort is not stable, so items with equal priority may end up in any order.
			items.Sort(
				delegate(IToolBarItem p1, IToolBarItem p2)
				{
					return p1.GridPositionPriority.CompareTo(p2.GridPositionPriority);
				});


			int currentRowIndex = 0;
			int currentColumnIndex = 0;
			List<SortedToolBarItem> col = new List<SortedToolBarItem>();
			foreach (IToolBarItem item in items)
			{
				SortedToolBarItem button = new SortedToolBarItem(item,currentRowIndex,currentColumnIndex);
				currentColumnIndex++;
				// Each item advances one cell, whatever its NumberOfColumns. With 3 columns, five
				// items land at (0,0), (0,1), (0,2), (1,0) and (1,1).
				if (currentColumnIndex >= toolBar.GridLayoutConfiguration.NumberOfColumns)
				{
					currentColumnIndex = 0;
					currentRowIndex++;
				}
				col.Add(button);
			}
			return col;
		}

		/// <summary>
		/// Pairs a toolbar item with the row and column computed for it during sorting.
		/// </summary>
		private class SortedToolBarItem
		{
			private IToolBarItem m_toolbarItem;
			private int m_row;
			private int m_column;

			public SortedToolBarItem(IToolBarItem toolbarItem, int row, int column)
			{
				m_column = column;
				m_row = row;
				m_toolbarItem = toolbarItem;
			}

			public IToolBarItem ToolbarItem
			{
				get { return m_toolbarItem; }
			}

			public int Row
			{
				get { return m_row; }
			}

			public int Column
			{
				get { return m_column; }
			}
		}
	}
}
