using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Holds the definition of a menu item in a iLion menu.
    /// </summary>
    public class MenuItem : IContentElement, IComparable<MenuItem>
    {
        /// <summary>
        /// Occurs when the <see cref="MenuItem.Visible"/> property changes.
        /// </summary>
        public event EventHandler VisibleChanged;
        /// <summary>
        /// Occurs when the <see cref="MenuItem.Enabled"/> property changes.
        /// </summary>
        public event EventHandler EnabledChanged;
        /// <summary>
        /// Occurs when the <see cref="MenuItem.Toggled"/> property changes.
        /// </summary>
        public event EventHandler ToggledChanged;
        /// <summary>
        /// Occurs when the <see cref="MenuItem.Execute"/> method is called.
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// Backing fields for texts that fall back to other values when they are null.
        /// </summary>
        private string textToggled;
        private string shortText;
        private string shortTextToggled;
        /// <summary>
        /// Holds the item's state object.
        /// </summary>
        protected IMenuItemState state;

        /// <summary>
        /// Creates and initializes a new instance of the <see cref="MenuItem"/> class.
        /// </summary>
        /// <param name="menuId">The item's menu's id.</param>
        /// <param name="menuItemId">The item's id.</param>
        /// <param name="parent">The item's parent menu item.</param>
        /// <param name="type">The item's type.</param>
        internal MenuItem(Object menuId, Object menuItemId, MenuItem parent, MenuItemType type)
        {
            MenuId = menuId;
            MenuItemId = menuItemId;
            Parent = parent;
            Type = type;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the item's menu's id.
        /// </summary>
        public Object MenuId { get; internal set; }

        /// <summary>
        /// Gets the item's id.
        /// </summary>
        public Object MenuItemId { get; private set; }

        /// <summary>
        /// Gets the item's parent menu item.
        /// </summary>
        public MenuItem Parent { get; private set; }

        /// <summary>
        /// Gets the item's type.
        /// </summary>
        public MenuItemType Type { get; private set; }

        /// <summary>
        /// Gets or sets the item's index within its parent.
        /// </summary>
        /// <value>
        /// The item's index.
        /// </value>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the text to display when there is sufficient room.
        /// </summary>
        /// <value>
        /// The item's text.
        /// </value>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the item's description text.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the text to display when there is not sufficient room.
        /// </summary>
        /// <value>
        /// The item's text.
        /// </value>
        public string ShortText
        {
            get
            {
                // With no short text, the full Text is used.
                return shortText ?? Text;
            }
            set
            {
                shortText = value;
            }
        }

        /// <summary>
        /// Gets or sets the toggled text to display when there is not sufficient room.
        /// </summary>
        public string ShortTextToggled
        {
            get
            {
                // This falls back to TextToggled, which itself has no fallback and may be null.
                return shortTextToggled ?? TextToggled;
            }
            set
            {
                shortTextToggled = value;
            }
        }

        /// <summary>
        /// Gets or sets the text to display when the item's <see cref="MenuItem.Toggled"/> property is set to true.
        /// </summary>
        /// <value>
        /// The item's text.
        /// </value>
        public string TextToggled
        {
            get
            {
                return textToggled;
            }
            set
            {
                // This is an ordinal, case-sensitive comparison; null and null count as equal.
                if (String.Compare(textToggled, value, false) != 0)
                {
                    textToggled = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the item's back.
        /// </summary>
        /// <value>The back color.</value>
        public object BackColor { get; set; }
        
        /// <summary>
        /// Gets or sets the color of the item's back when its <see cref="MenuItem.Toggled"/> property is set to true.
        /// </summary>
        /// <value>The back color.</value>
        public object BackColorToggled { get; set; }
        
        /// <summary>
        /// Gets or sets the item's image.
        /// </summary>
        /// <value>
        /// The item's image.
        /// </value>
        public object Image { get; set; }
        
        /// <summary>
        /// Gets or sets the image to display when the item's <see cref="MenuItem.Toggled"/> property is set to true.
        /// </summary>
        /// <value>
        /// The item's image.
        /// </value>
        public object ImageToggled { get; set; }

        /// <summary>
        /// Gets or sets the item's content factory.
        /// </summary>
        public IContentFactory ContentFactory { get; set; }
        
        /// <summary>
        /// Gets the item's top level parent item.
        /// </summary>
        public MenuItem TopLevelItem
        {
            get
            {
                MenuItem item = this;
                // A parent cycle would make this loop run forever; the hierarchy must be a tree.
                while (item.Parent != null)
                {
                    item = item.Parent;
                }
                return item;
            }
        }

        /// <summary>
        /// Gets the item's level starting from 0.
        /// </summary>
        public int Level
        {
            get
            {
                int level = 0;
                for (MenuItem parent = Parent; parent != null; parent = parent.Parent)
                {
                    level++;
                }
                return level;
            }
        }

        /// <summary>
        /// Gets the item's state object.
        /// </summary>
        public virtual IMenuItemState State
        {
            get
            {
                // The state is fetched once from the client state service and cached for the
                // lifetime of the item.
                return state ?? (state = Context.Get<IClientStateService>().GetMenuItemState(this));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Executes the menu item's <see cref="MenuItem.Click"/> event and selects it on its menu.
        /// </summary>
        public void Execute()
        {
            // The item is selected before Click is raised, so handlers see the new selection. This
            // throws if the item has no menu id, as after DetachItem.
            MainApplication.Instance.FindMenu(MenuId).Select(this);
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the children items of this menu item.
        /// </summary>
        /// <returns>An array of the children menu items.</returns>
        public MenuItem[] Children
        {
            get
            {
                List<MenuItem> children = new List<MenuItem>();
                // This scans every menu item in the application, so each call costs O(n).
                foreach (MenuItem menuItem in MainApplication.Instance.MenuItems)
                {
                    if (menuItem.Parent == this)
                    {
                        children.Add(menuItem);
                    }
                }
                children.StableSort();
                return children.ToArray();
            }
        }

        /// <summary>
        /// Gets a value that indicates whether this item has children.
        /// </summary>
        /// <returns>A bool that indicates if the item has children.</returns>
        public bool HasChildren()
        {
            foreach (MenuItem menuItem in MainApplication.Instance.MenuItems)
            {
                if (menuItem.Parent == this)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets a value that indicates whether this menuItem is an ancestor of the given item.
        /// </summary>
        /// <returns>A bool that indicates if the item is an ancestor.</returns>
        public bool IsAncestorOf(MenuItem item)
        {
            if (item != null)
            {
                for (MenuItem parent = item.Parent; parent != null; parent = parent.Parent)
                {
                    if (parent == this)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gets a value that indicates whether this menuItem is a descendant of the given item.
        /// </summary>
        /// <returns>A bool that indicates if the item is a descendant.</returns>
        public bool IsDescendantOf(MenuItem item)
        {
            if (item != null)
            {
                for (MenuItem parent = Parent; parent != null; parent = parent.Parent)
                {
                    if (parent == item)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region State

        /// <summary>
        /// Gets or sets a value indicating whether this menu item is visible (includes state inherited from the parent item's visibility).
        /// </summary>
        public bool Visible
        {
            get
            {
                // A group or expandable item counts as visible only while at least one child is
                // visible, checked recursively; a group with no children is never visible.
                bool visible = State.Visible;
                if (visible)
                {
                    if ((Type == MenuItemType.Group) || (Type == MenuItemType.Expandable))
                    {
                        visible = false;
                        foreach (MenuItem child in Children)
                        {
                            if (child.Visible)
                            {
                                visible = true;
                                break;
                            }
                        }
                    }
                }
                return visible;
            }
            set
            {
                IMenuItemState state = State;
                if (state.Visible != value)
                {
                    // The old effective value is read before the write. The event fires only when
                    // the effective visibility changes, which can differ from the stored flag for
                    // a group.
                    bool oldVisible = Visible;
                    state.Visible = value;
                    if ((oldVisible != Visible) && (VisibleChanged != null))
                    {
                        VisibleChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this menu item is enabled (includes state inherited from the parent item's enabled).
        /// </summary>
        public bool Enabled
        {
            get
            {
                bool enabled = State.Enabled;
                if (enabled)
                {
                    if ((Type == MenuItemType.Group) || (Type == MenuItemType.Expandable))
                    {
                        enabled = false;
                        foreach (MenuItem child in Children)
                        {
                            if (child.Visible)
                            {
                                // A group is enabled when any child is visible; an expandable item
                                // also needs a child that is enabled.
                                if ((Type == MenuItemType.Group) || child.Enabled)
                                {
                                    enabled = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                return enabled;
            }
            set
            {
                IMenuItemState state = State;
                if (state.Enabled != value)
                {
                    bool oldEnabled = Enabled;
                    state.Enabled = value;
                    if ((oldEnabled != Enabled) && (EnabledChanged != null))
                    {
                        EnabledChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether this item is currently selectable.
        /// </summary>
        public bool Selectable
        {
            get
            {
                // Both checks may recurse through the children, so this can be costly for deep
                // menus.
                return Enabled && Visible;
            }
        }
        
        /// <summary>
        /// Gets or sets whether this item should display its toggled content items.
        /// </summary>
        public bool Toggled
        {
            get
            {
                // Items that are not toggle items always report false, whatever their stored
                // state.
                return ((Type == MenuItemType.Toggle) || (Type == MenuItemType.AutoToggle)) && State.Toggled;
            }
            set
            {
                // Setting this is ignored for items that are not toggle items.
                if ((Type == MenuItemType.Toggle) || (Type == MenuItemType.AutoToggle))
                {
                    IMenuItemState state = State;
                    if (state.Toggled != value)
                    {
                        state.Toggled = value;
                        if (ToggledChanged != null)
                        {
                            ToggledChanged(this, EventArgs.Empty);
                        }
                    }
                }
            }
        }

        #endregion

        #region IComparable<MenuItem> Members

        /// <summary>
        /// Compares to the given <see cref="MenuItem"/>.
        /// </summary>
        /// <param name="otherItem">The other <see cref="MenuItem"/>.</param>
        public int CompareTo(MenuItem otherItem)
        {
            if (otherItem == null)
            {
                // Null sorts after every item.
                return -1;
            }
            else
            {
                return Index.CompareTo(otherItem.Index);
            }
        }

        #endregion

        #region Others

        /// <summary>
        /// Inverts the Toggled value of this item.
        /// </summary>
        internal void InvertToggled()
        {
            if ((Type == MenuItemType.Toggle) || (Type == MenuItemType.AutoToggle))
            {
                IMenuItemState state = State;
                // This raises no ToggledChanged; callers must notify on their own, as Menu.Select
                // does.
                state.Toggled = !state.Toggled;
            }
        }

        #endregion
    }
}
