/*
 * Keeps the items of an XAlarmListView in order, giving each one the owner as Parent and its
 * position as Index, and repaints the owner after changes. CollectionBase routes every List add,
 * insert, remove and clear through the On...Complete hooks, which raise ItemAdded, ItemRemoved,
 * ItemClearing and ItemClear. Index values are reassigned on insert and remove so that each item's
 * Index keeps matching its position.
 */
using System;
using System.Collections;

namespace Ralsanex.Selnerix.Windows.Controls
{
    public class XAlarmListViewItemCollection : CollectionBase
    {
        #region Enums

        public delegate void XAlarmListViewItemCollectionUpdateDelegate(XAlarmListViewItem item);


        public event XAlarmListViewItemCollectionUpdateDelegate ItemAdded;

        public event XAlarmListViewItemCollectionUpdateDelegate ItemRemoved;

        public event EventHandler ItemClear;
        public event EventHandler ItemClearing;
        #endregion


        //member variables
        private readonly XAlarmListView m_owner;

        //constructors

        public XAlarmListViewItemCollection(XAlarmListView owner)
        {
            m_owner = owner;

        }


        //accessors
        public XAlarmListViewItem this[int index]
        {
            // Read-only: the cast entry is returned, and no setter is offered for replacing an
            // item.
            get { return ((XAlarmListViewItem)(List[index])); }
        }

        //methods
        public virtual int Add(XAlarmListViewItem item)
        {
            item.Parent = m_owner;
            // Index is taken before the add, so it equals the position the item lands at; adding
            // to three items gives Index 3. The add then runs OnInsertComplete, which raises
            // ItemAdded.
            item.Index = this.Count;
            m_owner.Invalidate();
            return List.Add(item);

        }

        public virtual void AddRange(XAlarmListViewItem[] items)
        {
            // Numbering continues from the current count; each List.Add runs OnInsertComplete, so
            // ItemAdded fires and the owner repaints once per item.
            int i = List.Count;
            foreach (XAlarmListViewItem item in items)
            {

                item.Index = i;
                item.Parent = m_owner;
                List.Add(item);
                i++;
            }
        }

        

        public virtual void AddRange(XAlarmListViewItemCollection items)
        {
            if (List == null) return;
            int i = List.Count;
           

            foreach (XAlarmListViewItem item in items)
            {

                item.Index = i;
                item.Parent = m_owner;
                List.Add(item);
                i++;
            }


        }

        public virtual void Insert(int index, XAlarmListViewItem item)
        {

            // Later items are renumbered after an insert, as after a removal.
            item.Index = index;
            item.Parent = m_owner;
            // Items after the insertion point shift up by one, so they are renumbered from index +
            // 1; inserting at 1 into [a, b] gives a=0, new=1, b=2.
            List.Insert(index, item);
            for (int i = index + 1; i < List.Count; i++)
            {
                ((XAlarmListViewItem)List[i]).Index = i;
            }

        }

        public virtual void Remove(XAlarmListViewItem item)
        {
            // Detaches the item before removal; List.Remove then runs OnRemoveComplete, which
            // renumbers the items that are left.
            item.Parent = null;
            m_owner.Invalidate();
            List.Remove(item);

        }

        public Boolean Contains(XAlarmListViewItem item)
        {
            return List.Contains(item);
        }

        public int IndexOf(XAlarmListViewItem value)
        {
            return List.IndexOf(value);
        }

        protected override void OnInsertComplete(int index, Object value)
        {
            base.OnInsertComplete(index, value);
            // The index carried in the args is not passed on to ItemAdded subscribers, which
            // receive only the item.
            OnItemAddedAt(new XAlarmListViewItemArgs(index, (XAlarmListViewItem)value));
            Owner.Invalidate();
        }


        protected override void OnClear()
        {
            // Runs before the list is emptied, so every item is detached and ItemClearing
            // subscribers still see the full collection.
            foreach (XAlarmListViewItem item in InnerList)
            {
                item.Parent = null;
            }
            m_owner.Invalidate();
            OnItemClearing(EventArgs.Empty);
            base.OnClear();
        }

        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            // Raised once the list is empty.
            OnItemClear(EventArgs.Empty);
            Owner.Invalidate();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            XAlarmListViewItem item = (XAlarmListViewItem)value;
            item.Parent = null;
            base.OnRemoveComplete(index, value);

            // Renumbers every remaining item from zero, not only those after index; removing b
            // from [a, b, c] leaves a=0, c=1.
            int i = 0;
            foreach (object anItem in List)
            {
                XAlarmListViewItem it = (XAlarmListViewItem)anItem;
                it.Index = i;
                i++;
            }
            // ItemRemoved receives the removed item, now with a null Parent but still holding its
            // old Index.
            OnItemRemoved(new XAlarmListViewItemArgs(index, (XAlarmListViewItem)value));
            Owner.Invalidate();
        }



        protected virtual void OnItemRemoved(XAlarmListViewItemArgs e)
        {
            if (ItemRemoved != null)
            {
                ItemRemoved(e.Item);
            }
        }

        protected virtual void OnItemAddedAt(XAlarmListViewItemArgs e)
        {
            if (ItemAdded != null)
            {
                ItemAdded(e.Item);
            }
        }

        protected virtual void OnItemClear(EventArgs e)
        {
            if (ItemClear != null)
            {
                ItemClear(this, e);
            }
        }

        protected virtual void OnItemClearing(EventArgs e)
        {
            if (ItemClearing != null)
            {
                ItemClearing(this, e);
            }
        }

      

        public XAlarmListView Owner
        {
            get { return m_owner; }
        }
    }
}
