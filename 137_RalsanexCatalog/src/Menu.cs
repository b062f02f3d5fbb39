using System;
using System.Collections.Generic;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Holds the general objects defining the layout of a menu in iLion, such as, item collections; and specific objects defining its state, such as, currently displayed items and selected item.
    /// </summary>
    public class Menu
    {
        /// <summary>
        /// Occurs when the menu's selected item changes.
        /// </summary>
        public event EventHandler<MenuChangedEventArgs> SelectionChanged;
        /// <summary>
        /// Occurs when the state of one of the menu's items changes.
        /// </summary>
        public event EventHandler<MenuChangedEventArgs> ItemStateChanged;

        /// <summary>
        /// Set whenever the item list changes; the next GetItems call then renumbers the Index of
        /// the items of every level and clears the flag.
        /// </summary>
        private bool refreshIndexes;

        /// <summary>
        /// Creates and initializes a new instance of the <see cref="Menu"/> class.
        /// </summary>
        /// <param name="menuId">The menu's id.</param>
        internal Menu(Object menuId)
        {
            MenuId = menuId;
            // Starts empty; the displayed and selected items stay null until the first call to
            // Select.
            AllItems = new List<MenuItem>();
        }

        /// <summary>
        /// Gets the menu's id.
        /// </summary>
        public Object MenuId { get; private set; }
        
        /// <summary>
        /// Gets the menu's all-inclusive collection of items.
        /// </summary>
        internal List<MenuItem> AllItems { get; private set; }
        
        /// <summary>
        /// Gets or sets the menu's collection of displayed items.
        /// </summary>
        internal MenuItem[] DisplayedItems { get; set; }

        /// <summary>
        /// Gets or sets the menu's selected item.
        /// </summary>
        /// <value>The menu's selected item.</value>
        internal MenuItem SelectedItem { get; set; }
        
        /// <summary>
        /// Gets or sets the menu's default selected item.
        /// </summary>
        internal MenuItem DefaultSelectedItem { get; set; }

        /// <summary>
        /// Gets or sets the menu's last selected item.
        /// </summary>
        internal MenuItem LastSelectedItem { get; set; }

        /// <summary>
        /// Gets or sets the value that determines whether the menu accepts no item selected state.
        /// </summary>
        internal bool AcceptsNoSelection { get; set; }

        /// <summary>
        /// Attaches a menu item to the menu.
        /// </summary>
        /// <param name="menuItem">The menu item. </param>
        public void AttachItem(MenuItem menuItem)
        {
            // A repeated attach does nothing, so an item never gets its handlers subscribed twice.
            if (!AllItems.Contains(menuItem))
            {
                AllItems.Add(menuItem);
                menuItem.MenuId = MenuId;
                menuItem.VisibleChanged += OnMenuItemVisibleChanged;
                menuItem.EnabledChanged += OnMenuItemEnabledChanged;
                menuItem.ToggledChanged += OnMenuItemToggledChanged;
                // Indexes are not recomputed here; they are recomputed lazily on the next GetItems
                // call.
                refreshIndexes = true;
            }
        }

        /// <summary>
        /// Detaches a menu item from the menu.
        /// </summary>
        /// <param name="menuItem">The menu item. </param>
        public void DetachItem(MenuItem menuItem)
        {
            if (AllItems.Contains(menuItem))
            {
                // Handlers are removed before the item leaves the list, so a change raised during
                // detach no longer reaches this menu.
                menuItem.VisibleChanged -= OnMenuItemVisibleChanged;
                menuItem.EnabledChanged -= OnMenuItemEnabledChanged;
                menuItem.ToggledChanged -= OnMenuItemToggledChanged;
                menuItem.MenuId = null;
                AllItems.Remove(menuItem);
                refreshIndexes = true;
            }
        }

        /// <summary>
        /// Selects the menu item whose <see cref="MenuItem.Parent"/> property is null and switches to it.
        /// </summary>
        public void GoHome()
        {
            Select(null);
        }

        /// <summary>
        /// Selects the menu item <see cref="MenuItem.Parent"/> of the currently selected menu item and switches to it.
        /// </summary>
        public void GoBack()
        {
            if (SelectedItem != null)
            {
                Select(SelectedItem.Parent);
            }
        }

        /// <summary>
        /// Selects a menu item and switches to it.
        /// </summary>
        /// <param name="itemToSelect">The <see cref="MenuItem"/> to select. Set to null to select the home item.</param>
        /// <remarks>If <paramref name="itemToSelect"/> is not selectable, selects the first selectable item of the current level. If <paramref name="itemToSelect"/> is in the current level and it has not changed, and the menu does not accept a no selection state, the method effectively inverts this menu item's <see cref="MenuItem.Toggled"/> property if its <see cref="MenuItem.Type"/> is <see cref="MenuItemType.AutoToggle"/>; and it will always execute the <see cref="MenuItem.Click"/> event. If <paramref name="itemToSelect"/> is a group or expandable item, selects the current selected item; if the current selected item is a group item, selects null if the menu accepts a no selection state. If <paramref name="itemToSelect"/> is a leaf item, selects null if the menu accepts a no selection state, otherwise, selects the current selected item.</remarks>
        public void Select(MenuItem itemToSelect)
        {
            bool selectionChanged = true;
            // A null or unselectable target falls back to the home level: the top-level ancestor
            // of the default item if it is selectable, otherwise the first selectable root item,
            // otherwise null.
            if ((itemToSelect == null) || !itemToSelect.Selectable)
            {
                itemToSelect = null;
                // When no selection is accepted, a selectable fallback is searched for; if none
                // exists, the selection still ends up null.
                if (!AcceptsNoSelection)
                {
                    if (DefaultSelectedItem != null)
                    {
                        MenuItem topLevelItem = DefaultSelectedItem.TopLevelItem;
                        if (topLevelItem.Selectable)
                        {
                            itemToSelect = topLevelItem;
                        }
                    }
                    if (itemToSelect == null)
                    {
                        foreach (MenuItem menuItem in GetItems(null))
                        {
                            if (menuItem.Selectable)
                            {
                                itemToSelect = menuItem;
                                break;
                            }
                        }
                    }
                }
            }
            else if (itemToSelect.Equals(SelectedItem))
            {
                
                // Reselecting the current group clears the selection only when the menu accepts
                // that; reselecting an expandable item collapses it to its parent.
                if (itemToSelect.Type == MenuItemType.Group)
                {
                    if (AcceptsNoSelection)
                    {
                        itemToSelect = null;
                    }
                }
                else if (itemToSelect.Type == MenuItemType.Expandable)
                {
                    itemToSelect = itemToSelect.Parent;
                }
            }
            else if ((itemToSelect.Type != MenuItemType.Group) && (itemToSelect.Type != MenuItemType.Expandable))
            {
                if (itemToSelect.Type == MenuItemType.AutoToggle)
                {
                    // InvertToggled writes the state directly and raises no ToggledChanged, so
                    // ItemStateChanged is raised here instead.
                    itemToSelect.InvertToggled();
                    if (ItemStateChanged != null)
                    {
                        ItemStateChanged(this, new MenuChangedEventArgs(this, itemToSelect));
                    }
                }
                if (AcceptsNoSelection)
                {
                    itemToSelect = null;
                }
                else
                {
                    // Without a no-selection state the previous selection stays, and
                    // SelectionChanged is suppressed because nothing changed.
                    itemToSelect = SelectedItem;
                    selectionChanged = false;
                }
            }
            // The order matters: LastSelectedItem must capture the old selection before it is
            // overwritten, because the event below reports it.
            LastSelectedItem = SelectedItem;
            SelectedItem = itemToSelect;
            DisplayedItems = GetItems(itemToSelect);
            // A null selection keeps the previous default, so GoHome can later return to the same
            // top-level branch.
            DefaultSelectedItem = (itemToSelect != null) ? itemToSelect.TopLevelItem : DefaultSelectedItem;
            if (selectionChanged && (SelectionChanged != null))
            {
                // The event arguments carry the previously selected item, not the new one;
                // handlers read the new one from SelectedItem.
                SelectionChanged(this, new MenuChangedEventArgs(this, LastSelectedItem));
            }
        }

        /// <summary>
        /// Gets all of the menu's items that descend of a given parent menu item.
        /// </summary>
        /// <param name="parentItem">The parent <see cref="MenuItem"/>. Set to null to get the items with no parent.</param>
        /// <returns>An array of <see cref="MenuItem"/>s that descend of the specified parent.</returns>
        public MenuItem[] GetItems(MenuItem parentItem)
        {
            List<MenuItem> menuItems = new List<MenuItem>();
            foreach (MenuItem menuItem in AllItems)
            {
                if (menuItem.Parent == parentItem)
                {
                    menuItems.Add(menuItem);
                }
            }
            // Items sort by Index, and the sort is stable, so items with equal indexes keep the
            // order they were attached in.
            menuItems.StableSort();
            if (refreshIndexes)
            {
                // The result is renumbered 0..n-1. For example, indexes 5, 2, 9 become 1, 0, 2
                // after the sort.
                for (int count = 0; count < menuItems.Count; count++)
                {
                    menuItems[count].Index = count;
                }
                RenumberAllLevels();
                refreshIndexes = false;
            }
            return menuItems.ToArray();
        }

        /// <summary>
        /// Renumbers the Index of the items of every level 0..n-1 in their sorted order.
        /// </summary>
        private void RenumberAllLevels()
        {
            List<MenuItem> levels = new List<MenuItem>();
            levels.Add(null);
            foreach (MenuItem menuItem in AllItems)
            {
                if ((menuItem.Parent != null) && !levels.Contains(menuItem.Parent))
                {
                    levels.Add(menuItem.Parent);
                }
            }
            foreach (MenuItem level in levels)
            {
                List<MenuItem> levelItems = new List<MenuItem>();
                foreach (MenuItem menuItem in AllItems)
                {
                    if (menuItem.Parent == level)
                    {
                        levelItems.Add(menuItem);
                    }
                }
                levelItems.StableSort();
                for (int count = 0; count < levelItems.Count; count++)
                {
                    levelItems[count].Index = count;
                }
            }
        }

        /// <summary>
        /// Called when a menu item's Enabled property has changed.
        /// </summary>
        private void OnMenuItemEnabledChanged(object sender, EventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            if ((menuItem != null) && menuItem.Visible)
            {
                bool itemStateChanged = true;
                if (SelectedItem != null)
                {
                    if (!menuItem.Enabled)
                    {
                        // When a disabled item is the selection, one of its ancestors, or leaves
                        // the selection unselectable, selection moves to the nearest selectable
                        // ancestor of the disabled item, or home if there is none.
                        if ((menuItem == SelectedItem) || menuItem.IsAncestorOf(SelectedItem) || !SelectedItem.Selectable)
                        {
                            MenuItem parent;
                            // This loop walks up until it finds a selectable parent; it ends at
                            // null, which Select treats as home.
                            for (parent = menuItem.Parent; (parent != null) && !parent.Selectable; parent = parent.Parent)
                            {
                            }
                            Select(parent);
                            // Select has already raised SelectionChanged, so a separate item-state
                            // event is not raised as well.
                            itemStateChanged = false;
                        }
                    }
                    else if ((menuItem.Parent != null) && (menuItem != SelectedItem) && !menuItem.IsDescendantOf(SelectedItem))
                    {
                        itemStateChanged = false;
                    }
                }
                if (itemStateChanged && (ItemStateChanged != null))
                {
                    ItemStateChanged(this, new MenuChangedEventArgs(this, menuItem));
                }
            }
        }

        /// <summary>
        /// Called when a menu item's Visible property has changed.
        /// </summary>
        private void OnMenuItemVisibleChanged(object sender, EventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            bool itemStateChanged = true;
            if (SelectedItem != null)
            {
                if (!menuItem.Visible)
                {
                    // The name describes the wrong relation: this is true when the hidden item
                    // lies below the current selection.
                    bool wasSelectedOrDescendant = menuItem.IsDescendantOf(SelectedItem);
                    if ((menuItem == SelectedItem) || menuItem.IsAncestorOf(SelectedItem) || (wasSelectedOrDescendant && !SelectedItem.Selectable))
                    {
                        MenuItem parent;
                        // When the hidden item is below the selection, the search starts at the
                        // selection's parent; otherwise it starts at the hidden item's parent.
                        for (parent = wasSelectedOrDescendant ? SelectedItem.Parent : menuItem.Parent; (parent != null) && !parent.Selectable; parent = parent.Parent)
                        {
                        }
                        Select(parent);
                        itemStateChanged = false;
                    }
                }
                else if ((menuItem.Parent != null) && (menuItem != SelectedItem) && !menuItem.IsDescendantOf(SelectedItem))
                {
                    itemStateChanged = false;
                }
            }
            if (itemStateChanged && (ItemStateChanged != null))
            {
                ItemStateChanged(this, new MenuChangedEventArgs(this, menuItem));
            }
        }

        /// <summary>
        /// Called when a menu item's Toggled property has changed.
        /// </summary>
        private void OnMenuItemToggledChanged(object sender, EventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            // Toggle changes are reported only for items in the level currently displayed.
            if ((menuItem != null) && (DisplayedItems != null) && (Array.IndexOf(DisplayedItems, menuItem) != -1))
            {
                if (ItemStateChanged != null)
                {
                    ItemStateChanged(this, new MenuChangedEventArgs(this, sender as MenuItem));
                }
            }
        }
    }
}
