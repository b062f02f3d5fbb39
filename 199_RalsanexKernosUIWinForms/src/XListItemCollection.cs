/*
 * Keeps an ordered list of XListItem objects, optionally mirroring a ListItemTable. Inserting,
 * replacing, removing or clearing entries moves the shared text and check handlers onto or off the
 * items, so item edits come back out as collection events with the item's current index. When a
 * table is bound, its row added, changed and deleting events become Insert, indexer set and Remove
 * calls, and item check changes are written back to the matching row by key.
 */
using System;
using System.Collections;
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class XListItemCollection : CollectionBase
    {
	#region Events
	internal event EventHandler<XListItemEventArgs> ItemRemovedAt;
	internal event EventHandler<XListItemEventArgs> ItemAddedAt;

	public event EventHandler<XListItemEventArgs> ItemReplaced;
	public event EventHandler<XListItemEventArgs> ItemCheckedChanged;
	public event EventHandler<XListItemEventArgs> ItemTextChanged;
	public event EventHandler ItemClear;
	#endregion // Events

	#region Constructors and Member Variables
	private int indexRemovedAt, indexAddedAt;
	/// <summary>
	/// Stored so the same delegate instances are attached in OnInsertComplete and OnSetComplete and
	/// detached in OnSetComplete, OnClear and OnRemoveComplete.
	/// </summary>
	private EventHandler<XListItemEventArgs> itemTextChangedHandler;
	private EventHandler<XListItemEventArgs> itemCheckedChangedHandler;
	private ListItemTable dataSource;

	public XListItemCollection()
	{
	    itemTextChangedHandler = new EventHandler<XListItemEventArgs>(Item_ItemTextChanged);
	    itemCheckedChangedHandler = new EventHandler<XListItemEventArgs>(Item_ItemCheckedChanged);
	}
	#endregion // Constructors and Member Variables

	#region Bound DataSource Support
	protected internal ListItemTable DataSource
	{
	    get { return dataSource; }
	    set
	    {
		// Unsubscribing from the old table first stops its later row events from editing this
		// list.
		if (dataSource != null)
		{
		    dataSource.ListItemRowAdded -= DataSource_RowAdded;
		    dataSource.ListItemRowChanged -= DataSource_RowChanged;
		    dataSource.ListItemRowDeleting -= DataSource_RowDeleting;
		}
		// Clear runs even when the same table is assigned again; it detaches item handlers and
		// raises ItemClear before the rows are reloaded.
		Clear();
		dataSource = value;

		if (dataSource != null)
		{
		    foreach (ListItemRow row in dataSource.Rows)
		    {
			// List.Add goes through OnInsertComplete, so each loaded item gets handlers and raises
			// ItemAddedAt.
			List.Add(new XListItem(row));
		    }
		    dataSource.ListItemRowAdded += DataSource_RowAdded;
		    dataSource.ListItemRowChanged += DataSource_RowChanged;
		    dataSource.ListItemRowDeleting += DataSource_RowDeleting;

		}
	    }
	}

	private void DataSource_RowAdded(object sender, ListItemRowEventArgs e)
	{
	    // Inserts at the row's position in the table, so the list index follows the table index.
	    Insert(dataSource.Rows.IndexOf(e.Row), new XListItem(e.Row));
	}

	private void DataSource_RowChanged(object sender, ListItemRowEventArgs e)
	{
	    // Looks up by key rather than position, and a row whose key matches no item is ignored.
	    // The replacement is a fresh item, so OnSetComplete moves the handlers to it and raises
	    // ItemReplaced.
	    XListItem bound = this[e.Row.Key];
	    if (bound != null)
	    {
		this[IndexOf(bound)] = new XListItem(e.Row);
	    }
	}

	private void DataSource_RowDeleting(object sender, ListItemRowEventArgs e)
	{
	    // When no item has that key the item at the row's table position is removed.
	    XListItem bound = this[e.Row.Key];
	    if (bound != null)
		Remove(bound);
	    else
	    {
		int index = dataSource.Rows.IndexOf(e.Row);
		// The bounds check keeps a table index past the list's end from removing anything.
		if (index >= 0 && index < Count)
		    RemoveAt(index);
	    }
	}
	
	#endregion // Bound DataSource Support

	#region Overrides (OnInsertComplete, OnSetComplete, OnClear, OnRemoveComplete)
	protected override void OnInsertComplete(int index, object value)
	{
	    base.OnInsertComplete(index, value);
	    indexAddedAt = index;

	    // Add handlers for the changed events...
	    XListItem item = (XListItem)value;
	    item.ItemTextChanged += itemTextChangedHandler;
	    item.ItemCheckedChanged += itemCheckedChangedHandler;

	    if (ItemAddedAt != null)
		ItemAddedAt(this, new XListItemEventArgs(index, item));
	}

	protected override void OnSetComplete(int index, object oldValue, object newValue)
	{
	    base.OnSetComplete(index, oldValue, newValue);

	    XListItem oldItem = (XListItem)oldValue, newItem = (XListItem)newValue;

	    // Move handlers for the changed events to the new item...
	    oldItem.ItemTextChanged -= itemTextChangedHandler;
	    oldItem.ItemCheckedChanged -= itemCheckedChangedHandler;
	    newItem.ItemTextChanged += itemTextChangedHandler;
	    newItem.ItemCheckedChanged += itemCheckedChangedHandler;

	    if (ItemReplaced != null)
		ItemReplaced(this, new XListItemEventArgs(index, newItem));
	}

	protected override void OnClear()
	{
	    // Handlers are detached here, before the list empties, because OnClearComplete no longer
	    // has the items.
	    foreach (XListItem item in InnerList)
	    {
		item.ItemTextChanged -= itemTextChangedHandler;
		item.ItemCheckedChanged -= itemCheckedChangedHandler;
	    }
	    base.OnClear();
	}

	protected override void OnClearComplete()
	{
	    base.OnClearComplete();

	    if (ItemClear != null)
		ItemClear(this, EventArgs.Empty);
	}

	protected override void OnRemoveComplete(int index, object value)
	{
	    base.OnRemoveComplete(index, value);
	    indexRemovedAt = index;

	    // Remove event handlers...
	    XListItem item = (XListItem)value;
	    item.ItemTextChanged -= itemTextChangedHandler;
	    item.ItemCheckedChanged -= itemCheckedChangedHandler;

	    if (ItemRemovedAt != null)
		ItemRemovedAt(this, new XListItemEventArgs(index, item));
	}
	#endregion // Overrides (OnInsertComplete, OnSetComplete, OnClear, OnRemoveComplete)

	#region Public Methods (Add, Remove, Insert, Contains, IndexOf, this[int])
	public XListItem this[int index]
	{
	    get { return (XListItem)List[index]; }
	    set { List[index] = value; }
	}

	public XListItem this[string key]
	{
	    get
	    {
		// Returns null for a null or empty key or no match; with duplicate keys the first item in
		// list order wins. The search is linear.
		if (!string.IsNullOrEmpty(key))
		{
		    foreach (XListItem bln in List)
		    {
			if (bln.Key == key)
			{
			    return bln;
			}
		    }
		}
		return null;
	    }
	}

	internal int RemovedAtIndex
	{
	    get { return indexRemovedAt; }
	}

	internal int AddedIndex
	{
	    get { return indexAddedAt; }
	}

	public int Add(XListItem item)
	{
	    return List.Add(item);
	}

	public void Remove(XListItem item)
	{
	    List.Remove(item);
	}

	public void Insert(int index, XListItem item)
	{
	    List.Insert(index, item);
	}

	public bool Contains(XListItem listItem)
	{
	    return List.Contains(listItem);
	}

	public int IndexOf(XListItem value)
	{
	    return List.IndexOf(value);
	}

	#endregion // Public Methods (Add, Remove, Insert, Contains, IndexOf, this[int])

	#region Private Methods (Event Handlers, GetFirstCheckedItemIndex)
	private void Item_ItemCheckedChanged(object sender, XListItemEventArgs e)
	{
		// propagate back to data source
	    if (dataSource != null)
	    {
		// Keyed lookup in the table; an item without a matching row only raises the event.
		ListItemRow row = dataSource[e.Item.Key];
		if (row != null)
		{
		    row.Checked = e.Item.Checked;
		}
	    }

	    if (ItemCheckedChanged != null)
	    {
		// IndexOf scans the list, so the item's -1 index is only replaced when someone listens.
		e.Index = IndexOf(e.Item);
		ItemCheckedChanged(this, e);
	    }
	}

	private void Item_ItemTextChanged(object sender, XListItemEventArgs e)
	{
	    if (ItemTextChanged != null)
	    {
		e.Index = IndexOf(e.Item);
		ItemTextChanged(this, e);
	    }
	}

	/// <summary>
	/// Returns the first checked index other than diffThanIndex, or -1. Example: items 0 and 3
	/// checked, diffThanIndex 0 returns 3; diffThanIndex -1 returns 0.
	/// </summary>
	internal int GetFirstCheckedItemIndex(int diffThanIndex)
	{
	    for (int i = 0; i < List.Count; i++)
	    {
		if (i != diffThanIndex && this[i].Checked)
		{
		    return i;
		}
	    }
	    return -1;
	}

	#endregion // Private Methods (Event Handlers, GetFirstCheckedItemIndex)


    }
}
