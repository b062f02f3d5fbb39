using System;
using System.Collections;
using System.Data;

using Ralsanex.Catalog.Optical.Cuif.Models;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    /// <summary>
    /// Represents the collection of items in the <see cref="HyperGrid"/>
    /// </summary>
    public class XListItemCollection : CollectionBase
    {
        /// <summary>
        /// The last remove operation index.
        /// </summary>
        private int indexRemovedAt;

        /// <summary>
        /// Encapsulates the last added index
        /// </summary>
        private int indexAddedAt;

        /// <summary>
        /// Encapsulates the event handler that will handle the item text changed event.
        /// </summary>
        private readonly EventHandler<XListItemEventArgs> itemTextChangedHandler;

        /// <summary>
        /// Encapsulates the event handler that will handle the item checked changed event.
        /// </summary>
        private readonly EventHandler<XListItemEventArgs> itemCheckedChangedHandler;

        /// <summary>
        /// Encapsulates the data source for this item collection.
        /// </summary>
        private ListItemTable dataSource;

        /// <summary>
        /// Event fired when item is removed from the list.
        /// </summary>
        internal event EventHandler<XListItemEventArgs> ItemRemovedAt;

        /// <summary>
        /// Event fired when item is added to the list.
        /// </summary>
        internal event EventHandler<XListItemEventArgs> ItemAddedAt;

        /// <summary>
        /// Event fired when item replaced at a certain index.
        /// </summary>
        public event EventHandler<XListItemEventArgs> ItemReplaced;

        /// <summary>
        /// Event fired when an items checked state changes.
        /// </summary>
        public event EventHandler<XListItemEventArgs> ItemCheckedChanged;

        /// <summary>
        /// Event fired when item text changes.
        /// </summary>
        public event EventHandler<XListItemEventArgs> ItemTextChanged;

        /// <summary>
        /// Event fired when the list has been cleared.
        /// </summary>
        public event EventHandler ItemClear;

        /// <summary>
        /// Initializes a new instance of the <see cref="XListItemCollection"/> class.
        /// </summary>
        public XListItemCollection()
        {
            itemTextChangedHandler = Item_ItemTextChanged;
            itemCheckedChangedHandler = Item_ItemCheckedChanged;
        }

        /// <summary>
        /// Returns or sets the data source for this item collection, which contains internal references to the actual represented data.
        /// </summary>
        protected internal ListItemTable DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                // Unhook from the old table before clearing, so rows from that table cannot change
                // this collection after the switch.
                if (dataSource != null)
                {
                    dataSource.ListItemRowAdded -= DataSource_RowAdded;
                    dataSource.ListItemRowChanged -= DataSource_RowChanged;
                    dataSource.ListItemRowDeleting -= DataSource_RowDeleting;
                    dataSource.TableCleared -= DataSource_TableCleared;
                }

                // Clear runs through OnClear, which detaches the item handlers and raises
                // ItemClear before the new rows are loaded.
                Clear();

                dataSource = value;

                if (dataSource != null)
                {
                    foreach (ListItemRow row in dataSource.Rows)
                    {
                        // The items are added through List, so OnInsertComplete hooks each item
                        // and raises ItemAddedAt for every row. The table events are attached only
                        // afterwards, so the rows loaded here are not added twice.
                        List.Add(new XListItem(row));
                    }

                    dataSource.ListItemRowAdded += DataSource_RowAdded;
                    dataSource.ListItemRowChanged += DataSource_RowChanged;
                    dataSource.ListItemRowDeleting += DataSource_RowDeleting;
                    dataSource.TableCleared += DataSource_TableCleared;
                }
            }
        }

        private void DataSource_RowAdded(object sender, ListItemRowEventArgs e)
        {
            // The item is inserted at the row's own position in the table, so the item order keeps
            // matching the row order.
            Insert(dataSource.Rows.IndexOf(e.Row), new XListItem(e.Row));
        }

        private void DataSource_RowChanged(object sender, ListItemRowEventArgs e)
        {
            // Rows are matched by key, not by position. If no item has this key, for example
            // because the key is empty, the change is ignored.
            XListItem item = this[e.Row.Key];

            if (item != null)
            {
                // The item is replaced rather than updated, so OnSetComplete moves the handlers to
                // the new item and raises ItemReplaced.
                this[IndexOf(item)] = new XListItem(e.Row);
            }
        }

        private void DataSource_RowDeleting(object sender, ListItemRowEventArgs e)
        {
            // If no item has the key, the item at the row's own position in the table is removed.
            XListItem item = this[e.Row.Key];
            if (item != null)
            {
                Remove(item);
            }
            else
            {
                int index = dataSource.Rows.IndexOf(e.Row);
                if (index >= 0 && index < Count)
                {
                    RemoveAt(index);
                }
            }
        }

        private void DataSource_TableCleared(object sender, DataTableClearEventArgs e)
        {
            // List.Clear goes through OnClear, so the item handlers are detached here as well.
            List.Clear();
        }

        /// <summary>
        /// Called when it is Insert
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);

            // Stored so that AddedIndex can report the position of the most recent insert.
            indexAddedAt = index;
            XListItem addedItem = (XListItem) value;

            addedItem.ItemTextChanged += itemTextChangedHandler;
            
            addedItem.ItemCheckedChanged += itemCheckedChangedHandler;

            if (ItemAddedAt != null)
            {
                ItemAddedAt(this, new XListItemEventArgs(index, addedItem));
            }
        }

        /// <summary>
        /// Called when it is Set
        /// </summary>
        /// <param name="index"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            base.OnSetComplete(index, oldValue, newValue);
            XListItem oldItem = (XListItem) oldValue;
            XListItem newItem = (XListItem) newValue;

            // The handlers are detached from the old item, so a replaced item that is still
            // referenced elsewhere no longer raises events through this collection.
            oldItem.ItemTextChanged -= itemTextChangedHandler;
            oldItem.ItemCheckedChanged -= itemCheckedChangedHandler;

            newItem.ItemTextChanged += itemTextChangedHandler;
            newItem.ItemCheckedChanged += itemCheckedChangedHandler;

            if (ItemReplaced != null)
            {
                ItemReplaced(this, new XListItemEventArgs(index, newItem));    
            }
        }

        /// <summary>
        /// Called when it is Clear
        /// </summary>
        protected override void OnClear()
        {
            /*
             * remove the hooked text changed event
             */
            foreach (XListItem item in InnerList)
            {
                item.ItemTextChanged -= itemTextChangedHandler;
                item.ItemCheckedChanged -= itemCheckedChangedHandler;
            }

            // The handlers are detached before the base clear runs, while InnerList still holds
            // the items.
            base.OnClear();
        }

        protected override void OnClearComplete()
        {
            base.OnClearComplete();

            if (ItemClear != null)
            {
                ItemClear(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called when it is Remove()
        /// </summary>
        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);

            // Stored so that RemovedAtIndex can report the position of the most recent removal.
            indexRemovedAt = index;
            XListItem removedItem = (XListItem) value;

            removedItem.ItemTextChanged -= itemTextChangedHandler;
            removedItem.ItemCheckedChanged -= itemCheckedChangedHandler;

            if (ItemRemovedAt != null)
            {
                ItemRemovedAt(this, new XListItemEventArgs(index, removedItem));
            }
        }

        /// <summary>
        /// Called when any item within the collection is checked.  This also will commit CHECKED to the DataSource, if available.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_ItemCheckedChanged(object sender, XListItemEventArgs e)
        {
            if (dataSource != null)
            {
                // The checked state is written back to the row with the same key, which keeps the
                // table and the list in agreement.
                ListItemRow row = dataSource[e.Item.Key];

                if (row != null)
                {
                    row.Checked = e.Item.Checked;
                }
            }

            if (ItemCheckedChanged != null)
            {
                // Replaces the -1 index set by the item. It is only computed when someone is
                // listening.
                e.Index = IndexOf(e.Item);
                ItemCheckedChanged(this, e);
            }
        }

        /// <summary>
        /// Called when any item within the collection changes its text.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_ItemTextChanged(object sender, XListItemEventArgs e)
        {
            if (ItemTextChanged != null)
            {
                e.Index = IndexOf(e.Item);
                ItemTextChanged(this, e);
            }
        }

        /// <summary>
        /// Returns or sets the item at the specified index
        /// </summary>
        public XListItem this[int index]
        {
            get
            {
                return (XListItem) List[index];
            }
            set
            {
                List[index] = value;
            }
        }
        
        /// <summary>
        /// Returns the item at the specified key
        /// </summary>
        public XListItem this[string key]
        {
            get
            {
                // Null or empty keys never match, so they always return null.
                if (!string.IsNullOrEmpty(key))
                {
                    foreach (XListItem item in List)
                    {
                        // A linear scan that returns the first item whose key matches; if keys
                        // repeat, the later items cannot be found by key.
                        if (item.Key == key)
                        {
                            return item;
                        }
                    }
                }

                return null;
            }
        }

        internal int RemovedAtIndex
        {
            get
            {
                return indexRemovedAt;
            }
        }

        internal int AddedIndex
        {
            get
            {
                return indexAddedAt;
            }
        }

        /// <summary>
        /// Adds an item to the HyperGrid
        /// </summary>
        /// <param name="item"></param>
        public int Add(XListItem item)
        {
            return List.Add(item);
        }

        /// <summary>
        /// Removes an item from the HyperGrid.
        /// </summary>
        public void Remove(XListItem item)
        {
            List.Remove(item);
        }

        /// <summary>
        /// Inserts the item in the specified location.
        /// </summary>
        public void Insert(int index, XListItem item)
        {
            List.Insert(index, item);
        }

        /// <summary>
        /// Returns whether or not the item exists in the collection.
        /// </summary>
        public bool Contains(XListItem listItem)
        {
            return List.Contains(listItem);
        }

        /// <summary>
        /// Returns the index of the specified XListItem.
        /// </summary>
        public int IndexOf(XListItem value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Returns the index of the first checked item, skipping diffThanIndex, or -1 if there is
        /// none. Passing -1 checks every item.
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
    }
}
