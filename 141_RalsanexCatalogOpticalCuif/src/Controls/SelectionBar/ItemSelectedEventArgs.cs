/*
 * Event data that carries the selected Item, which is set once in the constructor.
 */
using System;

namespace Ralsanex.Catalog.Optical.Cuif.Controls.SelectionBar
{
    public class ItemSelectedEventArgs : EventArgs
    {
        public ItemSelectedEventArgs(Item item)
        {
            this.Item = item;
        }

        public Item Item { get; private set; }
    }
}
