/*
 * Carries the cell GridCellsList.Select newly selected; not raised when the cell was already
 * selected.
 */
using System;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	public class CellSelectEventArgs : EventArgs
	{
		private GridCell m_selectedCell;

		public GridCell SelectedCell
		{
			get { return m_selectedCell; }
		}

		public CellSelectEventArgs(GridCell selectedCell)
		{
			m_selectedCell = selectedCell;
		}
	}
}
