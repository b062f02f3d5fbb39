/*
 * Keeps the child items of one menu item and links each one to the owner's paint provider as it is
 * added or inserted, then clears that link on Remove. After a clear, a removal, an insert or a
 * positional add, it asks the owner's provider to repaint, but only while IsCurrentlyDisplayed is
 * true. If an insert happens while this list is hidden, the parent's provider is asked to repaint
 * instead when the parent's own list is displayed.
 */
using System.Collections.Generic;


namespace Ralsanex.Kernos.UI.Framework.Controls
{
    public class MenuItemsCollection : TypedCollectionBase<IMenuItem, IMenuItem>
    {

        /// <summary>
        /// Backing field for IsCurrentlyDisplayed. It starts false, so no repaints are requested
        /// until the list is marked as displayed.
        /// </summary>
        private bool m_visiblity;
        public MenuItemsCollection(IMenuItem menuItem) : base(menuItem)
        {
        }


        public override int Add(IMenuItem item)
        {
            item.PaintProvider = Owner.PaintProvider;
            return base.Add(item);
        }


        public override void AddRange(IMenuItem[] items)
        {
            foreach (IMenuItem item in items)
            {
                item.PaintProvider = Owner.PaintProvider;
            }

            base.AddRange(items);
        }


        public override void AddRange(TypedCollectionBase<IMenuItem, IMenuItem> items)
        {
            foreach (IMenuItem item in items)
            {
                item.PaintProvider = Owner.PaintProvider;
            }

            base.AddRange(items);
        }


        public override void Insert(int index, IMenuItem item)
        {
            item.PaintProvider = Owner.PaintProvider;
            base.Insert(index, item);
        }

        public override void Remove(IMenuItem item)
        {
            // Unlinks the item from the owner's provider before the base removal runs.
            item.PaintProvider = null;

            base.Remove(item);
        }


        protected override void OnClearComplete()
        {
            base.OnClearComplete();

            if (m_visiblity == true)
                Owner.PaintProvider.PaintRequest();
        }


        protected override void OnItemRemoved(TypedCollectionBaseItemArgs<IMenuItem> e)
        {
            base.OnItemRemoved(e);

            if (m_visiblity == true)
                Owner.PaintProvider.PaintRequest();
        }


        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);

            if (m_visiblity == true)
                Owner.PaintProvider.PaintRequest();
            else
            {
                // An owner with no parent gets no fallback repaint, and neither does one whose
                // parent list is not displayed.
                if (Owner.Parent != null)
                    if (Owner.Parent.MenuItems.IsCurrentlyDisplayed == true)
                        Owner.Parent.PaintProvider.PaintRequest();
            }
        }


        protected override void OnItemAddedAt(TypedCollectionBaseItemArgs<IMenuItem> e)
        {
            base.OnItemAddedAt(e);

            if (m_visiblity == true)
                Owner.PaintProvider.PaintRequest();
        }


        internal bool IsCurrentlyDisplayed
        {
            get { return m_visiblity; }
            set { m_visiblity = value; }
        }
    }
}
