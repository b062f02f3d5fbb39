/*
 * Carries a cell GridCellsList just dropped from its selection; a multi-cell unselect raises one
 * per cell.
 */
using System;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	public class CellUnselectEventArgs : EventArgs
	{
		private GridCell m_unselectedCell;

		public GridCell UnselectedCell
		{
			get { return m_unselectedCell; }
		}

		public CellUnselectEventArgs(GridCell unselectedCell)
		{
			m_unselectedCell = unselectedCell;
		}
	}
}
