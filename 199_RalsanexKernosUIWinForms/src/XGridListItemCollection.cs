/*
 * Keeps an ordered list of XGridListItem objects, either filled by callers or mirrored from a
 * GridListItemTable assigned to DataSource. When bound, the table's row added, changed and
 * deleting events become an insert at the row's table position, a replacement of the item with the
 * same key, and a removal. The CollectionBase completion hooks keep the collection subscribed to
 * each item's change event while the item is listed, recompute the HasStatus and HasDiag summary
 * flags, record the last add and remove positions, and raise the add, replace, remove and clear
 * events. A loading flag suppresses the full rescan while a data source is first copied in.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class XGridListItemCollection : CollectionBase
    {
        /// <summary>
        /// Last positions where an item was added and removed, read internally through AddedIndex
        /// and RemovedAtIndex.
        /// </summary>
        private int indexRemovedAt = 0;
        private int indexAddedAt = 0;
        internal event EventHandler<XGridListItemEventArgs> ItemRemovedAt;
        internal event EventHandler<XGridListItemEventArgs> ItemAddedAt;

        public event EventHandler<XGridListItemEventArgs> ItemReplaced;
        public event EventHandler<XGridListItemEventArgs> ItemTextChanged;
        public event EventHandler ItemClear;

        private EventHandler<XGridListItemEventArgs> itemTextChangedHandler;

        private GridListItemTable dataSource;
        private bool hasStatus;
        private bool hasDiag;

        public XGridListItemCollection() : base()
        {
            itemTextChangedHandler = new EventHandler<XGridListItemEventArgs>(Item_ItemTextChanged);
        }
        public bool HasStatus
        {
            get
            {
                return hasStatus;
            }
        }
        public bool HasDiag
        {
            get
            {
                return hasDiag;
            }
        }
        protected internal GridListItemTable DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                // Unhooks the previous table before clearing, so its events no longer reach this
                // collection.
                if (dataSource != null)
                {
                    dataSource.GridListItemRowAdded -= DataSource_RowAdded;
                    dataSource.GridListItemRowChanged -= DataSource_RowChanged;
                    dataSource.GridListItemRowDeleting -= DataSource_RowDeleting;
                }

                // Clearing runs OnClearComplete while loading is still false, which resets both
                // flags to false before the new rows are counted.
                Clear();
                dataSource = value;

                if (dataSource != null)
                {
                    // While loading, each Add still subscribes the item and raises ItemAddedAt,
                    // but the full rescan is skipped; the flags are set here from each row
                    // instead.
                    loading = true;
                    foreach (GridListItemRow row in dataSource.Rows)
                    {
                        XGridListItem item = new XGridListItem(row);
                        if (item.HasStatus)
                        {
                            hasStatus = true;
                        }
                        if (item.HasDiag)
                        {
                            hasDiag = true;
                        }
                        List.Add(item);
                    }
                    loading = false;

                    // Subscribes after the copy is complete, so row events are only applied to a
                    // list that already matches the table.
                    dataSource.GridListItemRowAdded += DataSource_RowAdded;
                    dataSource.GridListItemRowChanged += DataSource_RowChanged;
                    dataSource.GridListItemRowDeleting += DataSource_RowDeleting;
                }
            }
        }
        private void DataSource_RowAdded(object sender, GridListItemRowEventArgs e)
        {
            // Inserts at the row's position in the table's Rows so the two orders stay aligned;
            // for example, a row that becomes the third table row is inserted as item 2.
            Insert(dataSource.Rows.IndexOf(e.Row), new XGridListItem(e.Row));
        }
        private void DataSource_RowChanged(object sender, GridListItemRowEventArgs e)
        {
            // Finds the item by key and ignores the change if none matches. The replacement is a
            // fresh item, so listeners get ItemReplaced rather than ItemTextChanged.
            XGridListItem item = this[e.Row.Key];
            if (item != null)
            {
                this[IndexOf(item)] = new XGridListItem(e.Row);
            }
        }
        private void DataSource_RowDeleting(object sender, GridListItemRowEventArgs e)
        {
            // If no item has this key, nothing is removed.
            XGridListItem item = this[e.Row.Key];
            if (item != null)
            {
                Remove(item);
            }
        }
        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            // Recorded before ItemAddedAt is raised, so handlers reading AddedIndex see this
            // insert's position.
            indexAddedAt = index;

            XGridListItem added = (XGridListItem)value;
            added.ItemTextChanged += itemTextChangedHandler;

            UpdateHasStatusAndDiag();

            if (ItemAddedAt != null)
            {
                ItemAddedAt(this, new XGridListItemEventArgs(index, added));
            }
        }
        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            base.OnSetComplete(index, oldValue, newValue);
            XGridListItem old = (XGridListItem)oldValue;
            XGridListItem added = (XGridListItem)newValue;
            // Moves the change subscription from the replaced item to its successor, so later
            // edits to the old object no longer reach listeners.
            old.ItemTextChanged -= itemTextChangedHandler;
            added.ItemTextChanged += itemTextChangedHandler;

            UpdateHasStatusAndDiag();

            if (ItemReplaced != null)
            {
                ItemReplaced(this, new XGridListItemEventArgs(index, added));
            }
        }
        protected override void OnClear()
        {
            // Runs before the base clears, while the items are still in InnerList, so every item
            // is unsubscribed.
            foreach (XGridListItem item in InnerList)
            {
                item.ItemTextChanged -= itemTextChangedHandler;
            }
            base.OnClear();
        }
        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            // With no items left, this sets both flags to false.
            UpdateHasStatusAndDiag();

            if (ItemClear != null)
            {
                ItemClear(this, EventArgs.Empty);
            }
        }
        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);

            indexRemovedAt = index;

            XGridListItem removed = (XGridListItem)value;
            removed.ItemTextChanged -= itemTextChangedHandler;
            UpdateHasStatusAndDiag();

            if (ItemRemovedAt != null)
            {
                ItemRemovedAt(this, new XGridListItemEventArgs(index, removed));
            }
        }
        private void Item_ItemTextChanged(object sender, XGridListItemEventArgs e)
        {
            UpdateHasStatusAndDiag();

            if (ItemTextChanged != null)
            {
                // Items raise with index -1, so the current position is looked up here; this
                // happens only when someone listens, since IndexOf scans the list.
                e.Index = IndexOf(e.Item);
                ItemTextChanged(this, e);
            }
        }
        public XGridListItem this[int index]
        {
            get 
            {
                return (XGridListItem)List[index];
            }
            set
            {
                List[index] = value;
            }
        }
        public XGridListItem this[string key]
        {
            get
            {
                // A null or empty key returns null without searching. Otherwise the first item
                // whose key matches is returned, so with duplicate keys the later items are never
                // found by key.
                if (!String.IsNullOrEmpty(key))
                {
                    foreach (XGridListItem item in List)
                    {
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
            get { return indexRemovedAt; }
        }

        internal int AddedIndex
        {
            get { return indexAddedAt; }
        }

        public int Add(XGridListItem item)
        {
            return List.Add(item);
        }

        public void Remove(XGridListItem item)
        {
            List.Remove(item);
        }

        public void Insert(int index, XGridListItem item)
        {
            List.Insert(index, item);
        }

        public bool Contains(XGridListItem listItem)
        {
            return List.Contains(listItem);
        }

        public int IndexOf(XGridListItem value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Rescans every item after any change, since one removal or edit can clear a flag that
        /// only that item set; for example, removing the only item with a status image turns
        /// HasStatus false.
        /// </summary>
        private void UpdateHasStatusAndDiag()
        {
            if (loading)
            {
                return;
            }
            hasStatus = false;
            hasDiag = false;
            foreach (XGridListItem item in List)
            {
                if (item.HasStatus)
                {
                    hasStatus = true;
                }
                if (item.HasDiag)
                {
                    hasDiag = true;
                }
            }
        }
        private bool loading;
    }
}
