/*
 * Carries a clicked cell to event handlers; the cell is set once at construction and exposed
 * read-only.
 */
using System;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	public class CellClickedEventArgs : EventArgs
	{
		private GridCell m_selectedCell;

		/// <summary>
		/// The clicked cell.
		/// </summary>
		public GridCell SelectedCell
		{
			get { return m_selectedCell; }
		}

		public CellClickedEventArgs(GridCell selectedCell)
		{
			m_selectedCell = selectedCell;
		}
	}
}
