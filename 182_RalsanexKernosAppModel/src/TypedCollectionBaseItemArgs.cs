using System;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// The item added to or removed from a <see cref="TypedCollectionBase{TOwner, TItem}"/>, with
    /// its index in the collection.
    /// </summary>
    public class TypedCollectionBaseItemArgs<TItem> : EventArgs
    {
        private readonly TItem _item;
        private readonly int _index;
        public TypedCollectionBaseItemArgs(TItem item, int index)
        {
            _item = item;
            _index = index;
        }
        public TItem Item
        {
            get
            {
                return _item;
            }
        }
        public int Index
        {
            get
            {
                return _index;
            }
        }
    }
}
