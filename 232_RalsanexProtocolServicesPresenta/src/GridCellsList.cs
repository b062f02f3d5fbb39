using System;
using System.Collections;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	/// <summary>
	/// Ordered list of cells that also tracks a selection subset and raises events on changes.
	/// </summary>
	public class GridCellsList : CollectionBase, IDisposable
	{
		public event CellSelectEventHandler SelectCell;
		public event CellUnselectEventHandler UnselectCell;
		public event CellAddEventHandler AddCell;
		public event CellRemoveEventHandler RemoveCell;
		public event ClearListEventHandler ClearList;

		/// <summary>
		/// Selected cells are kept in their own list; Remove also takes a cell out of it, and
		/// Clear empties both.
		/// </summary>
		private ArrayList m_selectedCells = new ArrayList();
		private bool m_toggleSelection = false;
		private bool m_multipleSelection = false;

		public GridCellsList()
		{
		}

		/// <summary>
		/// Gets the selected cells.
		/// </summary>
		public ArrayList SelectedCells
		{
			get { return m_selectedCells; }
		}

		/// <summary>
		/// Gets or sets the state of selection toggle.
		/// </summary>
		/// <value>The state of ToggleSelection.</value>
		/// <remarks>Toggling selection on the <see cref="GridCellsList.SelectedCells"/>
		/// property, means selected cells gets unselected on click.
		/// <para>This property is most useful when <see cref="GridCellsList.MultipleSelection"/> 
		/// is <c>true</c>.</para></remarks>
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Description("Gets or sets the state of selection toggle.")]
		public bool ToggleSelection
		{
			get { return m_toggleSelection; }
			set { m_toggleSelection = value; }
		}

		/// <summary>
		/// Gets or sets the state of multiple selection.
		/// </summary>
		/// <value>The state of MultipleSelection.</value>
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Description("Gets or sets the state of multiple selection.")]
		public bool MultipleSelection
		{
			get { return m_multipleSelection; }
			set { m_multipleSelection = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="GridCell"/> at the specified index.
		/// </summary>
		public GridCell this[int index]
		{
			get
			{
				// An index past the end gives null instead of throwing, but a negative index still
				// throws.
				if (index < List.Count)
					return (GridCell)List[index];
				return null;
			}
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a <see cref="GridCell"/> to the <see cref="GridCellsList"/> collection.
		/// </summary>
		/// <param name="gridCell">The <see cref="GridCell"/> to be added.</param>
		/// <returns>The zero-based index of the <see cref="GridCell" />
		/// added to the collection.</returns>
		public int Add(GridCell gridCell)
		{
			int result = 0;
			result = List.Add(gridCell);
			if (AddCell != null)
			{
				AddCell(this, new CellAddEventArgs(gridCell));
			}
			return result;
		}

		/// <summary>
		/// Removes the specified <see cref="GridCell"/> from the <see cref="GridCellsList"/> collection.
		/// </summary>
		/// <param name="removedCell">The <see cref="GridCell"/> to remove from the <see cref="GridCellsList"/> collection.</param>
		public void Remove(GridCell removedCell)
		{
			List.Remove(removedCell);
			m_selectedCells.Remove(removedCell);
			if (RemoveCell != null)
			{
				RemoveCell(this, new CellRemoveEventArgs(removedCell));
			}
		}

		/// <summary>
		/// Raises the <see cref="M:System.Collections.CollectionBase.Clear"></see> method operation.
		/// </summary>
		protected override void OnClear()
		{
			m_selectedCells.Clear();
			base.OnClear();
			if (ClearList != null)
			{
				ClearList(this, new ClearListEventArgs());
			}
		}

		/// <summary>
		/// Determines whether a specified <see cref="GridCell"/> is in the <see cref="GridCellsList"/> collection.
		/// </summary>
		/// <param name="compareCell">The <see cref="GridCell"/> to compare.</param>
		/// <returns><c>true</c> if specified <see cref="GridCell"/> contains in the <see cref="GridCellsList"/> collection.</returns>
		public bool Contains(GridCell compareCell)
		{
			// Compares with Equals, which means reference identity since GridCell does not
			// override it.
			foreach (GridCell cell in this)
			{
				if (cell.Equals(compareCell))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Determines the index of a specified <see cref="GridCell"/> in the <see cref="GridCellsList"/> collection.
		/// </summary>
		/// <param name="compareCell">The <see cref="GridCell"/> to locate.</param>
		/// <returns>The index of <paramref name="compareCell"/> if it is in the <see cref="GridCellsList"/> collection; otherwise, 0.</returns>
		public int IndexOf(GridCell compareCell)
		{
			// A missing cell gives 0, which cannot be told apart from the first index.
			int result = 0;
			if (Contains(compareCell))
			{
				result = List.IndexOf(compareCell);
			}
			return result;
		}

		/// <summary>
		/// Gets the selected cell.
		/// </summary>
		/// <param name="location">The location.</param>
		public GridCell GetSelectedCell(int location)
		{
			foreach (GridCell cell in m_selectedCells)
			{
				// Span test with an exclusive end: a cell at 10 of size 5 covers 10 to 14.
				if (cell.Location <= location && (cell.Location + cell.Size) > location)
					return cell;
			}
			return null;
		}

		/// <summary>
		/// Gets the cell.
		/// </summary>
		/// <param name="location">The location.</param>
		public GridCell GetCell(int location)
		{
			foreach (GridCell cell in List)
			{
				// Unlike GetSelectedCell, the end is inclusive here, so a location on a shared
				// border matches the earlier cell first.
				if (cell.Location <= location && (cell.Location + cell.Size) >= location)
					return cell;
			}
			return null;
		}

		/// <summary>
		/// Selects the specified <see cref="GridCell"/>.
		/// </summary>
		/// <param name="cell">The cell.</param>
		public void Select(GridCell cell)
		{
			// Selecting an unselected cell in single mode clears the others first, so watchers see
			// the unselect events before the select event.
			if (cell != null)
			{
				if (!m_selectedCells.Contains(cell))
				{
					if (!m_multipleSelection)
					{
						Unselect(m_selectedCells);
					}
					m_selectedCells.Add(cell);
					RaiseSelectCellEvent(cell);
				}
				else 
				{
					// Clicking a cell that is already selected does nothing unless toggling is on.
					if (m_toggleSelection)
					{
						if (!m_multipleSelection)
						{
							Unselect(m_selectedCells);
						}
						else
						{
							Unselect(cell);
						}
					}
				}
			}
		}

		/// <summary>
		/// Unselects the specified cell.
		/// </summary>
		/// <param name="cell">The cell.</param>
		protected void Unselect(GridCell cell)
		{
			m_selectedCells.Remove(cell);
			RaiseUnselectCellEvent(cell);
		}

		/// <summary>
		/// Unselects all the specified selected cells.
		/// </summary>
		/// <param name="cells">The cells.</param>
		protected void Unselect(ArrayList cells)
		{
			// Always removes element zero because each Unselect shrinks the list; passing
			// m_selectedCells itself is how everything gets cleared.
			while (cells.Count > 0)
			{
				Unselect((GridCell)cells[0]);
			}
		}

		private void RaiseSelectCellEvent(GridCell cell)
		{
			if (SelectCell != null)
			{
				SelectCell(this, new CellSelectEventArgs(cell));
			}
		}

		private void RaiseUnselectCellEvent(GridCell cell)
		{
			if (UnselectCell != null)
			{
				UnselectCell(this, new CellUnselectEventArgs(cell));
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// Drops every cell from the list, and Clear raises ClearList to its handlers.
			m_selectedCells.Clear();
			Clear();
		}

		#endregion
	}
}
