using System;
using System.Collections;

namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// Typed list of the items of an owner (a combo button's entries, an image's regions...). Each
    /// item added points at the owner through <see cref="ITypedCollectionBaseItem{TOwner}.Parent"/>
    /// and is unlinked when removed. The owner follows the changes through the events: an item
    /// added or removed with its index, and a clear, announced by ItemClearing while the items are
    /// still there and by ItemClear once the list is empty (no removal event per item).
    /// </summary>
    public class TypedCollectionBase<TOwner, TItem> : CollectionBase
        where TItem : ITypedCollectionBaseItem<TOwner>
    {
        private readonly TOwner m_owner;

        public TypedCollectionBase(TOwner owner)
        {
            m_owner = owner;
        }

        public event TypedCollectionBaseEventHandler<TItem> ItemAddedAt;
        public event TypedCollectionBaseEventHandler<TItem> ItemRemovedAt;
        public event EventHandler ItemClearing;
        public event EventHandler ItemClear;

        public TOwner Owner
        {
            get { return m_owner; }
        }

        public TItem this[int index]
        {
            get { return (TItem)List[index]; }
        }

        public virtual int Add(TItem item)
        {
            return List.Add(item);
        }

        public virtual void AddRange(TItem[] items)
        {
            foreach (TItem item in items)
            {
                Add(item);
            }
        }

        public virtual void AddRange(TypedCollectionBase<TOwner, TItem> items)
        {
            foreach (TItem item in items)
            {
                Add(item);
            }
        }

        public virtual void Insert(int index, TItem item)
        {
            List.Insert(index, item);
        }

        public virtual void Remove(TItem item)
        {
            List.Remove(item);
        }

        public int IndexOf(TItem item)
        {
            return List.IndexOf(item);
        }

        public bool Contains(TItem item)
        {
            return List.Contains(item);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            TItem item = (TItem)value;
            item.Parent = m_owner;
            OnItemAddedAt(new TypedCollectionBaseItemArgs<TItem>(item, index));
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            TItem item = (TItem)value;
            item.Parent = default(TOwner);
            OnItemRemoved(new TypedCollectionBaseItemArgs<TItem>(item, index));
        }

        protected override void OnClear()
        {
            base.OnClear();
            if (ItemClearing != null)
            {
                ItemClearing(this, EventArgs.Empty);
            }
            foreach (TItem item in InnerList)
            {
                item.Parent = default(TOwner);
            }
        }

        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            if (ItemClear != null)
            {
                ItemClear(this, EventArgs.Empty);
            }
        }

        protected virtual void OnItemAddedAt(TypedCollectionBaseItemArgs<TItem> e)
        {
            if (ItemAddedAt != null)
            {
                ItemAddedAt(this, e);
            }
        }

        protected virtual void OnItemRemoved(TypedCollectionBaseItemArgs<TItem> e)
        {
            if (ItemRemovedAt != null)
            {
                ItemRemovedAt(this, e);
            }
        }
    }
}
