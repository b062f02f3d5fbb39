/*
 * Carries the cell GridCellsList.Remove took out to RemoveCell handlers, raised after it left both
 * lists.
 */
using System;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	public class CellRemoveEventArgs : EventArgs
	{
		private GridCell m_removedCell;

		public GridCell RemovedCell
		{
			get { return m_removedCell; }
		}

		public CellRemoveEventArgs(GridCell removedCell)
		{
			m_removedCell = removedCell;
		}
	}
}
