using System;
using System.Collections;

namespace Ralsanex.Kernos.Windows.Forms
{
    //================================================================

    /// <summary>
    /// Wraps list operations for the <see cref="ListBoxItem"/> collection as a class.
    /// </summary>

    public class ListBoxItemCollection : CollectionBase
    {
        /// <summary>
        /// Holds the last index only; a later removal overwrites it, so readers must handle
        /// ItemRemovedAt right away.
        /// </summary>
        private int indexRemovedAt;
        private int indexAddedAt;
        private EventHandler listBoxItemItemChanged;
        private EventHandler listBoxItemItemChecked;

        #region events

        /// <summary>
        /// Internal events that tell the owner the index of the change through RemovedAtIndex and
        /// AddedIndex.
        /// </summary>
        internal event EventHandler ItemRemovedAt;
        internal event EventHandler ItemAddedAt;
        /// <summary>
        /// Occurs when the collection changes.
        /// </summary>

        public event EventHandler ItemChanged;
        /// <summary>
        /// Occurs when the collection is cleared.
        /// </summary>

        public event EventHandler ItemClear;
        /// <summary>
        /// Occurs when a <see cref="ListBoxItem"/> in the collection is checked.
        /// </summary>

        public event EventHandler ItemChecked;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ListBoxItemCollection"/> class.
        /// </summary>

        public ListBoxItemCollection()
        {
            // Handlers are stored once so the same delegate instances can be unsubscribed when
            // items leave.
            listBoxItemItemChanged = new EventHandler(listBoxItem_ItemChanged);
            listBoxItemItemChecked = new EventHandler(listBoxItem_ItemChecked);
        }

        //================================================================

        /// <summary>
        /// Performs additional custom processes when validating a value.
        /// </summary>

        protected override void OnValidate(object value)
        {
            // The cast makes insertion of a non-ListBoxItem throw InvalidCastException; a null
            // value passes the cast but later fails when subscribing.
            base.OnValidate((ListBoxItem)value);
        }

        //================================================================

        /// <summary>
        /// Performs additional custom processes after inserting a new element into the <see cref="CollectionBase"/> instance.
        /// </summary>

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            // The index is stored before the event is raised so handlers can read AddedIndex.
            indexAddedAt = index;
            ListBoxItem item = (ListBoxItem)value;
            item.ItemChanged += listBoxItemItemChanged;
            item.ItemChecked += listBoxItemItemChecked;
            OnItemAddedAt(EventArgs.Empty);
        }

        /// <summary>
        /// Performs additional custom processes after setting a value in the <see cref="CollectionBase"/> instance.
        /// </summary>

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            base.OnSetComplete(index, oldValue, newValue);
            ListBoxItem itemOld = (ListBoxItem)oldValue;
            ListBoxItem itemNew = (ListBoxItem)newValue;
            // Unsubscribe from the replaced item so it no longer raises this collection's events.
            itemOld.ItemChanged -= listBoxItemItemChanged;
            itemOld.ItemChecked -= listBoxItemItemChecked;
            itemNew.ItemChanged += listBoxItemItemChanged;
            itemNew.ItemChecked += listBoxItemItemChecked;
            OnItemChanged(EventArgs.Empty);
        }

        //================================================================

        /// <summary>
        /// Performs additional custom processes when clearing the contents of the <see cref="CollectionBase"/> instance.
        /// </summary>

        protected override void OnClear()
        {
            // Handlers are detached before the list is emptied, while the items can still be
            // reached.
            foreach (ListBoxItem item in InnerList)
            {
                item.ItemChanged -= listBoxItemItemChanged;
                item.ItemChecked -= listBoxItemItemChecked;
            }
            base.OnClear();
        }

        /// <summary>
        /// Performs additional custom processes after clearing the contents of the <see cref="CollectionBase"/> instance.
        /// </summary>

        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            // ItemClear is raised only after the list is empty; no per-item removal events are
            // raised.
            OnItemClear(EventArgs.Empty);
        }

        /// <summary>
        /// Performs additional custom processes after removing an element from the <see cref="CollectionBase"/> instance.
        /// </summary>

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            // Stored before the event is raised so handlers can read RemovedAtIndex.
            indexRemovedAt = index;
            ListBoxItem item = (ListBoxItem)value;
            item.ItemChanged -= listBoxItemItemChanged;
            item.ItemChecked -= listBoxItemItemChecked;
            OnItemRemoved(EventArgs.Empty);
        }

        /// <summary>
        /// Gets/ sets the <see cref="ListBoxItem"/> at a specified index.
        /// </summary>

        public ListBoxItem this[int index]
        {
            get
            {
                return (ListBoxItem)List[index];
            }
            set
            {
                // Setting goes through List so OnSetComplete moves the subscriptions from the old
                // item to the new one.
                List[index] = value;
            }
        }


        /// <summary>
        /// Adds the specified <see cref="ListBoxItem"/> to the collection.
        /// </summary>
        /// <param name="listBoxItem">The <see cref="ListBoxItem"/> to add.</param>
        /// <returns>The index at which the new element was inserted. </returns>

        public int Add(ListBoxItem listBoxItem)
        {
            return List.Add(listBoxItem);
        }

        /// <summary>
        /// Adds a string to the collection.
        /// </summary>

        public int Add(string text)
        {
            ListBoxItem item = new ListBoxItem();
            item.Text = text;
            return List.Add(item);
        }

        /// <summary>
        /// Removes a specific <see cref="ListBoxItem"/> from the collection.
        /// </summary>
        /// <param name="listBoxItem">The <see cref="ListBoxItem"/> to remove from the collection.</param>

        public void Remove(ListBoxItem listBoxItem)
        {
            List.Remove(listBoxItem);
        }

        /// <summary>
        /// Inserts a specified <see cref="ListBoxItem"/> to the collection at a specified index.
        /// </summary>

        public void Insert(int index, ListBoxItem listBoxItem)
        {
            List.Insert(index, listBoxItem);
        }

        /// <summary>
        /// Determines whether the collection contains a specified <see cref="ListBoxItem"/>.
        /// </summary>
        /// <param name="listBoxItem">The <see cref="ListBoxItem"/> to search for.</param>
        /// <returns><see langword="true"/> if the collection contains the specified <see cref="ListBoxItem"/>; otherwise, <see langword="false"/>.</returns>

        public bool Contains(ListBoxItem listBoxItem)
        {
            return List.Contains(listBoxItem);
        }

        /// <summary>
        /// Determines whether the collection contains the specified value.
        /// </summary>

        public bool Contains(string text)
        {
            foreach (ListBoxItem item in InnerList)
            {
                // Compares text exactly and case-sensitively, and returns on the first match.
                if (item.Text == text)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Converts the contents of this collection to a string.
        /// </summary>

        public override string ToString()
        {
            System.Text.StringBuilder strbld = new System.Text.StringBuilder();
            foreach (ListBoxItem item in List)
            {
                strbld.Append(item);
                strbld.Append("\n\n");
            }
            return strbld.ToString();
        }

        /// <summary>
        /// Adds a new item for each string of an array to the end of this <see cref="ListBoxItemCollection"/> instance.
        /// </summary>

        public void AddRange(string[] items)
        {
            ListBoxItem newItem;
            // Each string becomes its own new item; duplicates are allowed, and each addition
            // raises its own event.
            foreach (string item in items)
            {
                newItem = new ListBoxItem();
                newItem.Text = item;
                List.Add(newItem);
            }
        }



        /// <summary>
        /// Copies the elements of an array to the end of this <see cref="ListBoxItemCollection"/> instance.
        /// </summary>

        public void AddRange(ListBoxItem[] items)
        {
            foreach (ListBoxItem item in items)
            {
                List.Add(item);
            }
        }

        /// <summary>
        /// Gets the index of a specified <see cref="ListBoxItem"/>.
        /// </summary>
        /// <param name="value">The <see cref="ListBoxItem"/> to search for.</param>
        /// <returns>The index of the <see cref="ListBoxItem"/>.</returns>

        public int IndexOf(ListBoxItem value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Copies the <see cref="ListBoxItemCollection"/> values to a one-dimensional <see cref="Array"/> instance starting at the specified index.
        /// </summary>

        public void CopyTo(ListBoxItem[] array, int index)
        {
            List.CopyTo(array, index);
        }

        #region methods to raise events

        /// <summary>
        /// Raises the ItemRemovedAt event.
        /// </summary>

        protected virtual void OnItemRemoved(EventArgs e)
        {
            if (ItemRemovedAt != null)
            {
                ItemRemovedAt(this, e);
            }
        }

        /// <summary>
        /// Raises the ItemAddedAt event.
        /// </summary>

        protected virtual void OnItemAddedAt(EventArgs e)
        {
            if (ItemAddedAt != null)
            {
                ItemAddedAt(this, e);
            }
        }

        /// <summary>
        /// Raises the ItemChanged event.
        /// </summary>

        protected virtual void OnItemChanged(EventArgs e)
        {
            if (ItemChanged != null)
            {
                ItemChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the ItemClear event.
        /// </summary>

        protected virtual void OnItemClear(EventArgs e)
        {
            if (ItemClear != null)
            {
                ItemClear(this, e);
            }
        }
        #endregion

        #region item notifications

        //================================================================

        /// <summary>Gets the index of the item that was removed last</summary>

        internal int RemovedAtIndex
        {
            get { return indexRemovedAt; }
        }

        /// <summary>Gets the index of the item that was added last</summary>

        internal int AddedIndex
        {
            get { return indexAddedAt; }
        }

        private void listBoxItem_ItemChecked(object sender, EventArgs e)
        {
            // Checks on any contained item are re-raised with the collection as sender.
            OnItemChecked(e);
        }

        private void listBoxItem_ItemChanged(object sender, EventArgs e)
        {
            // Changes inside an item are reported through the same ItemChanged event as
            // replacements in the collection.
            OnItemChanged(e);
        }

        /// <summary>
        /// Raises the ItemChecked event.
        /// </summary>

        protected virtual void OnItemChecked(EventArgs e)
        {
            if (ItemChecked != null)
            {
                ItemChecked(this, e);
            }
        }
        #endregion
    }
}
