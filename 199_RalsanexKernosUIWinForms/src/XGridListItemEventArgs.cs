/*
 * Carries an item and its position to handlers of the grid list events, plus an optional mouse
 * position and sub-item index.
 */
using System;
using System.Drawing;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class XGridListItemEventArgs : EventArgs
    {
        private readonly XGridListItem item;
        private int index;
        private Point mousePosition;
        private int subItemIndex;
        /// <summary>
        /// Uses Point.Empty and sub-item 0 for events not caused by the mouse.
        /// </summary>
        public XGridListItemEventArgs(int index, XGridListItem item) : this(index, item, Point.Empty, 0)
        {
        }
        public XGridListItemEventArgs(int index, XGridListItem item, Point mousePosition, int subItemIndex)
        {
            this.index = index;
            this.item = item;
            this.mousePosition = mousePosition;
            this.subItemIndex = subItemIndex;
        }
        public int Index
        {
            get { return index; }
            // Settable so the collection can replace the -1 an item raises with the item's actual
            // position before forwarding the event.
            set { index = value; }
        }
        public XGridListItem Item
        {
            get { return item; }
        }
        public Point MousePosition
        {
            get { return mousePosition; }
        }
        public int SubItemIndex
        {
            get { return subItemIndex; }
        }
    }
}
