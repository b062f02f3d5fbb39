/*
 * Keeps an ordered list of XGridChatItem objects, either filled by hand or mirrored from a
 * GridChatItemTable. Add, Remove and Insert raise CollectionChanged. Loading a table, setting
 * through the indexer and Clear do not, so row changes and clears are reported through
 * GridChatItemRowChanged and GridChatCleared instead. Assigning DataSource detaches the old table
 * and copies the new table's rows in order. It then follows that table's added, changed, deleting
 * and cleared notifications, updating the list and forwarding each event.
 */
using System;
using System.Collections;

using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class XGridChatItemCollection : CollectionBase
    {
        private GridChatItemTable dataSource;

        public event EventHandler CollectionChanged;

        public event EventHandler<GridChatItemRowEventArgs> GridChatItemRowAdded;

        public event EventHandler<GridChatItemRowEventArgs> GridChatItemRowChanged;

        public event EventHandler<GridChatItemRowEventArgs> GridChatItemRowDeleting;

        public event EventHandler GridChatCleared;

        public int Add(XGridChatItem item)
        {
            int ret = this.List.Add(item);

            // RaiseSelectedItemChanged raises CollectionChanged, which XGridChat uses to relayout.
            RaiseSelectedItemChanged();

            return ret;
        }

        public void Remove(XGridChatItem item)
        {
            this.List.Remove(item);

            RaiseSelectedItemChanged();
        }

        public void Insert(int index, XGridChatItem item)
        {
            this.List.Insert(index, item);

            RaiseSelectedItemChanged();
        }

        public bool Contains(XGridChatItem listItem)
        {
            return this.List.Contains(listItem);
        }

        public XGridChatItem this[int index]
        {
            get { return ((XGridChatItem)List[index]); }
            set { List[index] = value; }
        }

        /// <summary>
        /// A linear search returns the first item with that key. A null or empty key, or one that
        /// is not present, gives null, and with duplicate keys later items are unreachable here.
        /// </summary>
        public XGridChatItem this[string key]
        {
            get
            {
                if (string.IsNullOrEmpty(key) == false)
                {
                    foreach (XGridChatItem item in List)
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

        public int IndexOf(XGridChatItem value)
        {
            return this.List.IndexOf(value);
        }

        /// <summary>
        /// Old handlers are removed before Clear, so the previous table no longer alters this list.
        /// Rows go in through List.Add, so no CollectionChanged fires during the load.
        /// </summary>
        protected internal GridChatItemTable DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                if (dataSource != null)
                {
                    dataSource.GridChatItemRowAdded -= DataSource_RowAdded;
                    dataSource.GridChatItemRowChanged -= DataSource_RowChanged;
                    dataSource.GridChatItemRowDeleting -= DataSource_RowDeleting;
                    dataSource.GridChatCleared -= dataSource_GridChatCleared;
                }
                Clear();
                dataSource = value;
                if (dataSource != null)
                {
                    foreach (GridChatItemRow row in dataSource.Rows)
                    {
                        XGridChatItem xgli = new XGridChatItem(row);
                        List.Add(xgli);
                    }
                    dataSource.GridChatItemRowAdded += DataSource_RowAdded;
                    dataSource.GridChatItemRowChanged += DataSource_RowChanged;
                    dataSource.GridChatItemRowDeleting += DataSource_RowDeleting;
                    dataSource.GridChatCleared += dataSource_GridChatCleared;
                }
            }
        }

        private void DataSource_RowAdded(object sender, GridChatItemRowEventArgs e)
        {
            // Inserting at the row's position in the table keeps the table's order; Insert raises
            // CollectionChanged before GridChatItemRowAdded is forwarded.
            Insert(dataSource.Rows.IndexOf(e.Row), new XGridChatItem(e.Row));

            EventHandler<GridChatItemRowEventArgs> handler = GridChatItemRowAdded;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void DataSource_RowChanged(object sender, GridChatItemRowEventArgs e)
        {
            // The item is replaced by a fresh copy, which also drops its Tag layout. An unknown
            // key is ignored and no event is forwarded.
            XGridChatItem listItem = this[e.Row.Key];
            if (listItem != null)
            {
                this[IndexOf(listItem)] = new XGridChatItem(e.Row);

                EventHandler<GridChatItemRowEventArgs> handler = GridChatItemRowChanged;
                if (handler != null)
                {
                    handler(this, e);
                }
            }
        }

        private void DataSource_RowDeleting(object sender, GridChatItemRowEventArgs e)
        {
            // If no item has the key, nothing is removed.
            XGridChatItem listItem = this[e.Row.Key];
            if (listItem != null)
            {
                Remove(listItem);
            }

            // Forwarded even when no item matched.
            EventHandler<GridChatItemRowEventArgs> handler = GridChatItemRowDeleting;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void dataSource_GridChatCleared(object sender, EventArgs e)
        {
            // Clear raises no CollectionChanged; listeners learn of it through GridChatCleared.
            Clear();

            EventHandler handler = GridChatCleared;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void RaiseSelectedItemChanged()
        {
            EventHandler handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

    }
}
