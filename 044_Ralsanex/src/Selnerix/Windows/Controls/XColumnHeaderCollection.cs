/*
 * Keeps the ordered column headers of an XSortableDetailedListView. Add, AddRange and Remove keep
 * each header's Index equal to its position in the list. Adding a header subscribes to its
 * Invalidated event and asks the owner to lay out its bounds. While AutoUpdates is true, a later
 * change to a header makes the owner recompute that header's bounds and repaint that area.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Ralsanex.Selnerix.Windows.Controls
{
	public class XColumnHeaderCollection : IEnumerable<XColumnHeader>
	{
		private XSortableDetailedListView m_owner;
		private List<XColumnHeader> m_columns;
		private bool m_autoUpdate = true;

		public XColumnHeaderCollection(XSortableDetailedListView owner)
		{
			m_owner = owner;
			m_columns = new List<XColumnHeader>();
		}

		public void Add(XColumnHeader columnHeader)
		{
			columnHeader.Invalidated += new EventHandler(columnHeader_Invalidated);
			// Index is the position at add time. Remove renumbers the remaining headers.
			columnHeader.Index = m_columns.Count;
			m_columns.Add(columnHeader);
			m_owner.SetColumnBounds(columnHeader);
		}

		public void AddRange(XColumnHeader[] columnHeaders)
		{
			foreach (XColumnHeader ch in columnHeaders)
			{
				ch.Invalidated += new EventHandler(columnHeader_Invalidated);
				ch.Index = m_columns.Count;
				m_columns.Add(ch);
				m_owner.SetColumnBounds(ch);
			}
		}

		public void Remove(XColumnHeader columnHeader)
		{
			if (m_columns.Contains(columnHeader) == true)
			{
				// Unsubscribing stops the removed header from reaching the owner. The removed
				// header keeps its old Index.
				columnHeader.Invalidated -= new EventHandler(columnHeader_Invalidated);
				m_columns.Remove(columnHeader);
				for (int i = 0; i < m_columns.Count; i++)
				{
					m_columns[i].Index = i;
				}
				if (m_columns.Count > 0)
				{
					// After a removal only the last header's bounds are recomputed, and nothing is
					// recomputed once the list is empty.
					m_owner.SetColumnBounds(m_columns[m_columns.Count-1]);
				}
			}
		}

		public void Clear()
		{
			foreach (XColumnHeader ch in m_columns)
			{
				ch.Invalidated -= new EventHandler(columnHeader_Invalidated);
			}
			// Clear unsubscribes every header but asks the owner for no layout.
			m_columns.Clear();
		}

		public bool AutoUpdates
		{
			get { return m_autoUpdate; }
			set { m_autoUpdate = value; }
		}

		private void columnHeader_Invalidated(Object sender, EventArgs e)
		{
			if (m_autoUpdate)
			{
				XColumnHeader ch = (sender as XColumnHeader);
				m_owner.SetColumnBounds(ch);
				m_owner.Invalidate(ch.Bounds);
			}
		}
		#region IEnumerable<XColumnHeader> Members

		IEnumerator<XColumnHeader> IEnumerable<XColumnHeader>.GetEnumerator()
		{
			return m_columns.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return m_columns.GetEnumerator();
		}

		#endregion

		public XColumnHeader this[int index]
		{
			get { return m_columns[index]; }
			// Assigning through the indexer neither subscribes to the new header nor sets its
			// Index.
			set { m_columns[index] = value; }
		}

		public int Count
		{
			get { return m_columns.Count; }
		}

	}
}
