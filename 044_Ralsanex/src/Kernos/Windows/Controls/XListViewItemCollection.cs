using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Ralsanex.Kernos.Windows.Controls
{
	/// <summary>
	/// Description résumée de XListViewItemCollection.
	/// </summary>
	public class XListViewItemCollection : CollectionBase
	{
		/// <summary>
		/// List view that receives the bounds, repaint and parent links of every item added.
		/// </summary>
		private readonly XSortableDetailedListView m_owner;
		private bool m_autoUpdate = true;

		#region Events
		/// <summary>
		/// Item Collection update Delegate.
		/// </summary>
		public delegate void ItemCollectionUpdateDelegate(XListViewItem item);

		/// <summary>
		/// Event raised when an item is added to the collection.
		/// </summary>
		public event ItemCollectionUpdateDelegate ItemAdded;

		/// <summary>
		/// Event raised when an item is removed to the collection.
		/// </summary>
		public event ItemCollectionUpdateDelegate ItemRemoved;

		/// <summary>
		/// Event raised when the collection is cleared.
		/// </summary>
		public event EventHandler ItemClear;

		/// <summary>
		/// Event raised when the collection is clearing.
		/// </summary>
		public event EventHandler ItemClearing;
		#endregion

		/// <summary>
		/// Initialize a XListViewItemCollection with an owner.
		/// </summary>
		/// <param name="owner">The listView item.</param>
		public XListViewItemCollection(XSortableDetailedListView owner)
		{
			m_owner = owner;
		}

		/// <summary>
		/// Gets the item according to a specified index.
		/// </summary>
		public XListViewItem this[int index] { get { return (XListViewItem) List[index]; } }

		/// <summary>
		/// Add a specified item to the collection. 
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public virtual int Add(XListViewItem item)
		{
			// Each added item gets the owner as parent, a repaint handler, its position as index,
			// a fresh unchecked checkbox and computed bounds before it is stored.
			item.Parent = m_owner;
			item.Invalidated += new EventHandler(listViewItem_Invalidated);
			// Index is taken before List.Add, so the first item gets 0, matching the position it
			// is stored at.
			item.Index = Count;
			item.CheckboxControl = new XCheckBox(false);
			m_owner.SetItemBounds(item);
			m_owner.Invalidate();
			// List.Add triggers OnInsertComplete, which raises ItemAdded.
			return List.Add(item);
		}
		/// <summary>
		/// Unlike Add, the owner is not invalidated here, so the caller must repaint after adding a
		/// range.
		/// </summary>
		public virtual void AddRange(XListViewItem[] items)
		{
			foreach(XListViewItem item in items)
			{
				item.Invalidated += new EventHandler(listViewItem_Invalidated);
				item.Index = List.Count;
				m_owner.SetItemBounds(item);
				item.CheckboxControl = new XCheckBox(false);
				item.Parent = m_owner;
				List.Add(item);
			}
		}
		public virtual void AddRange(XListViewItemCollection items)
		{
			// Passing this collection itself throws, because List.Add changes it during
			// enumeration.
			foreach(XListViewItem item in items)
			{
				item.Invalidated += new EventHandler(listViewItem_Invalidated);
				item.Index = List.Count;
				m_owner.SetItemBounds(item);
				item.CheckboxControl = new XCheckBox(false);
				item.Parent = m_owner;
				if (List != null)
					List.Add(item);
			}
		}
		public virtual void Insert(int index, XListViewItem item)
		{
			item.Invalidated += new EventHandler(listViewItem_Invalidated);
			// Index is set to the insert position, and the items after it are renumbered so every
			// index matches its place in the list.
			item.Index = index;
			m_owner.SetItemBounds(item);
			item.CheckboxControl = new XCheckBox(false);
			item.Parent = m_owner;
			List.Insert(index, item);
			for (int i = index + 1; i < List.Count; i++)
			{
				this[i].Index = i;
				m_owner.SetItemBounds(this[i]);
			}
			m_owner.Invalidate();
		}
		public virtual void Remove(XListViewItem item)
		{
			// A new delegate with the same target and method removes the earlier subscription, as
			// delegate equality compares target and method.
			item.Invalidated -= new EventHandler(listViewItem_Invalidated);
			item.Parent = null;
			m_owner.Invalidate();
			// Throws NullReferenceException for an item whose checkbox was never set, such as one
			// never added here.
			item.CheckboxControl.Visible = false;
			List.Remove(item);
		}
		/// <summary>
		/// Gets whether the specified item is in the collection.
		/// </summary>
		public bool Contains(XListViewItem item) { return List.Contains(item); }

		/// <summary>
		/// Gets the index of specified item in the collection.
		/// </summary>
		public int IndexOf(XListViewItem value) { return List.IndexOf(value); }

		#region Generated Messages
		protected override void OnInsertComplete(int index, Object value)
		{
			base.OnInsertComplete(index, value);
			OnItemAddedAt(new XListViewItemArgs(index, (XListViewItem)value));
		}
		protected override void OnClear()
		{
			// Links are cut and checkboxes hidden before the base clear empties InnerList, while
			// the items can still be reached.
			foreach(XListViewItem item in InnerList)
			{
				item.Invalidated -= new EventHandler(listViewItem_Invalidated);
				item.Parent = null;
				item.CheckboxControl.Visible = false;
			}
			m_owner.Invalidate();
			// ItemClearing is raised while the items are still present; ItemClear follows in
			// OnClearComplete once the list is empty.
			OnItemClearing(EventArgs.Empty);
			base.OnClear();
		}
		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			OnItemClear(EventArgs.Empty);
		}
		protected override void OnRemoveComplete(int index, Object value)
		{
			base.OnRemoveComplete(index, value);
			XListViewItem item = (XListViewItem)value;
			// Parent is cleared again so removals through the base RemoveAt, which skip Remove,
			// also unlink the item.
			item.Parent = null;
			item.Invalidated -= new EventHandler(listViewItem_Invalidated);
			item.CheckboxControl.Visible = false;
			for (int i = index; i < List.Count; i++)
			{
				this[i].Index = i;
				m_owner.SetItemBounds(this[i]);
			}
			m_owner.Invalidate();
			OnItemRemoved(new XListViewItemArgs(index, (XListViewItem)value));
		}
		/// <summary>
		/// Raises ItemRemoved event.
		/// </summary>
		protected virtual void OnItemRemoved(XListViewItemArgs e)
		{
			if (ItemRemoved != null)
				ItemRemoved(e.Item);
		}
		/// <summary>
		/// Raises ItemAddedAt event.
		/// </summary>
		protected virtual void OnItemAddedAt(XListViewItemArgs e)
		{
			if (ItemAdded != null)
				ItemAdded(e.Item);
		}
		/// <summary>
		/// Raises ItemClear event.
		/// </summary>
		protected virtual void OnItemClear(EventArgs e)
		{
			if (ItemClear != null)
				ItemClear(this, e);
		}
		/// <summary>
		/// Raises ItemClearing event.
		/// </summary>
		protected virtual void OnItemClearing(EventArgs e)
		{
			if (ItemClearing != null)
				ItemClearing(this, e);
		}
		#endregion

		/// <summary>
		/// Gets the owner of this collection.
		/// </summary>
		public XSortableDetailedListView Owner { get { return m_owner; } }

		/// <summary>
		/// Repaints only the changed item or subitem area; nothing is repainted while AutoUpdates
		/// is false.
		/// </summary>
		private void listViewItem_Invalidated(object sender, EventArgs e)
		{
			if (m_autoUpdate)
			{
				if (sender is XListViewItem)
				{
					XListViewItem item = sender as XListViewItem;
					m_owner.Invalidate(item.Bounds);
				}
				if (sender is XListViewSubItem)
				{
					XListViewSubItem subItem = sender as XListViewSubItem;
					m_owner.Invalidate(subItem.Bounds);
				}
			}
		}

		/// <value>Indicates whether updates of the ListView will be automatically refreshed each time an event is raised</value>
		public bool AutoUpdates
		{
			get { return m_autoUpdate; }
			set { m_autoUpdate = value; }
		}
	}

	/// <summary>
	/// Represents the list view item events attributes.
	/// </summary>
	public class XListViewItemArgs
	{
		private readonly int m_index;
		private XListViewItem m_item;
		/// <summary>
		/// Initializes a new instance with a specified index and a specified item.
		/// </summary>
		public XListViewItemArgs(int index, XListViewItem item)
		{
			m_index = index;
			m_item = item;
		}
		/// <summary>
		/// Gets the index of the item.
		/// </summary>
		public int Index { get { return m_index; } }

		/// <summary>
		/// Gets the item.
		/// </summary>
		public XListViewItem Item { get { return m_item; } }
	}
}
