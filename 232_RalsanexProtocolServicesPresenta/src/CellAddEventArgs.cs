/*
 * Carries the cell GridCellsList.Add just appended to AddCell handlers, raised after the insert.
 */
using System;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	public class CellAddEventArgs : EventArgs
	{
		private GridCell m_addedCell;

		public GridCell AddedCell
		{
			get { return m_addedCell; }
		}

		public CellAddEventArgs(GridCell addedCell)
		{
			m_addedCell = addedCell;
		}
	}
}
