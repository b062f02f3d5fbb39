using System;

namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// The item added to or removed from a <see cref="TypedCollectionBase{TOwner, TItem}"/>, with
    /// its index in the collection.
    /// </summary>
    public class TypedCollectionBaseItemArgs<TItem> : EventArgs
    {
        private readonly TItem m_item;
        private readonly int m_index;

        public TypedCollectionBaseItemArgs(TItem item, int index)
        {
            m_item = item;
            m_index = index;
        }

        public TItem Item
        {
            get { return m_item; }
        }

        public int Index
        {
            get { return m_index; }
        }
    }
}
