using System;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    /// <summary>
    /// Carries an item together with its position. The position may be -1 until the collection sets
    /// it.
    /// </summary>
    public class XListItemEventArgs : EventArgs
    {
        /// <summary>
        /// Encapsulates the item that was selected.
        /// </summary>
        private readonly XListItem _item;

        /// <summary>
        /// Encapsulates the index of the selected item.
        /// </summary>
        private int _index;

        public XListItemEventArgs(int index, XListItem item)
        {
            _index = index;
            _item = item;
        }

        /// <summary>
        /// Gets the integer index associated with Item in the collection of items.
        /// Note: This index is only valid at the time of the event.
        /// </summary>
        public int Index
        {
            get
            {
                return _index;
            }

            // The setter is internal so the collection can fill in the real index before it
            // forwards an item event.
            internal set
            {
                _index = value;
            }
        }

        /// <summary>
        /// Gets the XListItem object associated with this event
        /// </summary>
        public XListItem Item
        {
            get
            {
                return _item;
            }
        }
    }
}
