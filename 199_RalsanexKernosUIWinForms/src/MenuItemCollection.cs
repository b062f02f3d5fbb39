using System;
using System.Collections.Generic;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// Collection that manages a collection of menu items. 
    /// </summary>
    public class MenuItemCollection
        : Ralsanex.Kernos.AppModel.TypedCollectionBase<MenuItem, MenuItem>
    {
        // Section : Instance variables        
        #region Instance variables

        private bool _displayed;
        
        #endregion Instance variables

        // Section : Constructors
        #region Constructors

        public MenuItemCollection(MenuItem menuItem)
            : base(menuItem)
        {
        }

        #endregion Constructors
        #region Overridden methods

        /// <summary>
        /// Add a menu item to the collection
        /// </summary>
        /// <param name="item">The menu item to add</param>
        /// <returns>Index of the menu item</returns>
        public override int Add(MenuItem item)
        {
            // Initialize the menu item with the correct menu
            item.MenuBar = this.Owner.MenuBar;
            // MenuBar is set before the base add, so insert notifications already see the item
            // tied to the owner's menu bar. A null item throws here.
            return( base.Add(item) );
        }

        /// <summary>
        /// Adds an array of menu items to the collection. 
        /// </summary>
        /// <param name="items"></param>
        public override void AddRange(MenuItem[] items)
        {
            // Every item is stamped before any of them is added.
            foreach(MenuItem item in items)
            {
                item.MenuBar = this.Owner.MenuBar;                
            }
            base.AddRange (items);
        }

        public override void AddRange(Ralsanex.Kernos.AppModel.TypedCollectionBase<MenuItem, MenuItem> items)
        {
            // Each item is added singly through the base Add, so notifications fire once per item.
            foreach (MenuItem item in items)
            {
                item.MenuBar = this.Owner.MenuBar;
                base.Add(item);
            }
        }

        /// <summary>
        /// Insert a menu item into the collection
        /// </summary>
        /// <param name="index">The index of the collection to insert at</param>
        /// <param name="item">The menu item to insert</param>
        public override void Insert(int index, MenuItem item)
        {
            // Initialize the menu item with the correct menu
            item.MenuBar = this.Owner.MenuBar;
            base.Insert (index, item);
        }

        /// <summary>
        /// Remove an item from the collection
        /// </summary>
        /// <param name="item">The item to remove</param>
        public override void Remove (MenuItem item)
        {
            // The link to the menu bar is cleared before removal.
            item.MenuBar = null;
            base.Remove(item);
        }

        /// <summary>
        /// Called after the collection is cleared.
        /// </summary>
        protected override void OnClearComplete()
        {
            base.OnClearComplete ();
            // Repaint only while this level is shown.
            if(_displayed)
                this.Owner.MenuBar.PaintRequest();
        }

        /// <summary>
        /// Called after an item is removed
        /// </summary>
        /// <param name="e">Items removed</param>
        protected override void OnItemRemoved(Ralsanex.Kernos.AppModel.TypedCollectionBaseItemArgs<MenuItem> e)
        {
            base.OnItemRemoved (e);
            if(_displayed)
                this.Owner.MenuBar.PaintRequest();
        }

        /// <summary>
        /// Called after new items are inserted
        /// </summary>
        /// <param name="index">Index where the items were inserted</param>
        /// <param name="value">Items inserted</param>
        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete (index, value);
            // A hidden sub-level gaining items repaints the parent's shown level, where its arrow
            // depends on Items.Count.
            if(_displayed)
                this.Owner.MenuBar.PaintRequest();
            else if(this.Owner.ParentItem != null && this.Owner.ParentItem.Items.IsCurrentlyDisplayed)
                this.Owner.ParentItem.MenuBar.PaintRequest();
        }

        protected override void OnItemAddedAt(Ralsanex.Kernos.AppModel.TypedCollectionBaseItemArgs<MenuItem> e)
        {
            base.OnItemAddedAt(e);
            if(_displayed)
                this.Owner.MenuBar.PaintRequest();
        }

        #endregion Overridden methods
    
        // Section : Properties
        #region Properties

        internal bool IsCurrentlyDisplayed
        {
            // Set by whoever shows or hides this level; it controls the repaint requests above.
            get { return (this._displayed ); }
            set { this._displayed = value; }
        }
        #endregion Properties
    }
}
