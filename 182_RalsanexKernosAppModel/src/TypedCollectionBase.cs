using System;
using System.Collections;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Typed list of the items of an owner (a tab bar's tabs, a menu item's sub-items...). Each
    /// item added points at the owner through <see cref="ITypedCollectionBaseItem{TOwner}.ParentItem"/>
    /// and is unlinked when removed; the owner follows the changes through the events.
    /// </summary>
    public class TypedCollectionBase<TOwner, TItem> : CollectionBase
        where TItem : ITypedCollectionBaseItem<TOwner>
    {
        private readonly TOwner _owner;

        public TypedCollectionBase(TOwner owner)
        {
            _owner = owner;
        }

        public event EventHandler<TypedCollectionBaseItemArgs<TItem>> ItemAddedAt;
        public event EventHandler<TypedCollectionBaseItemArgs<TItem>> ItemRemovedAt;
        public event EventHandler ItemsClearing;
        public event EventHandler ItemsCleared;

        public TOwner Owner
        {
            get
            {
                return _owner;
            }
        }

        public TItem this[int index]
        {
            get
            {
                return (TItem)List[index];
            }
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
            item.ParentItem = _owner;
            OnItemAddedAt(new TypedCollectionBaseItemArgs<TItem>(item, index));
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            TItem item = (TItem)value;
            item.ParentItem = default(TOwner);
            OnItemRemoved(new TypedCollectionBaseItemArgs<TItem>(item, index));
        }

        protected override void OnClear()
        {
            base.OnClear();
            if (ItemsClearing != null)
                ItemsClearing(this, EventArgs.Empty);
            foreach (TItem item in InnerList)
            {
                item.ParentItem = default(TOwner);
            }
        }

        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            if (ItemsCleared != null)
                ItemsCleared(this, EventArgs.Empty);
        }

        protected virtual void OnItemAddedAt(TypedCollectionBaseItemArgs<TItem> e)
        {
            if (ItemAddedAt != null)
                ItemAddedAt(this, e);
        }

        protected virtual void OnItemRemoved(TypedCollectionBaseItemArgs<TItem> e)
        {
            if (ItemRemovedAt != null)
                ItemRemovedAt(this, e);
        }
    }
}
