/*
 * Lays out toolbar items at the Row and Column each item carries, using the same cell-plus-margins
 * formula as the stacked manager. Because positions do not depend on other items, one item can be
 * laid out alone.
 */
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	public class StaticLocationToolbarLayoutManager : IToolbarLayoutManager
	{
		public void UpdateLayout(IToolBarPanel toolBarPanel, ScaleFactor scalingFactor)
		{
			for (int i = 0; i < toolBarPanel.Items.Count; i++) toolBarPanel.Items[i].Control.Bounds = GetBounds(toolBarPanel, toolBarPanel.Items[i]);
		}

		public void UpdateLayout(IToolBarPanel toolBar,IToolBarItem toolbarItem, ScaleFactor scalingFactor)
		{
			// A null item is ignored; otherwise only that item's control is moved.
			if (toolbarItem == null) return;
			toolbarItem.Control.Bounds = GetBounds(toolBar, toolbarItem);
		}

		private Rectangle GetBounds(IToolBarPanel toolBar, IToolBarItem button)
		{
			int left = button.Column * toolBar.GridCellSize.Width + toolBar.Margins.Left + toolBar.ButtonMargins.Left;
			int top = button.Row * toolBar.GridCellSize.Height + toolBar.Margins.Top + toolBar.ButtonMargins.Top;
			int width = (toolBar.GridCellSize.Width * button.NumberOfColumns) - toolBar.ButtonMargins.Left - toolBar.ButtonMargins.Right;
			int height = (toolBar.GridCellSize.Height * button.NumberOfRows) - toolBar.ButtonMargins.Top - toolBar.ButtonMargins.Bottom;
			return new Rectangle(left, top, width, height);
		}
	}
}
