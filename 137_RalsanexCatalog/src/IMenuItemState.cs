using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Interface of a menu item state corresponding to a view.
    /// </summary>
    public interface IMenuItemState
    {
        /// <summary>
        /// Enabled state.
        /// </summary>
        Boolean Enabled { get; set; }

        /// <summary>
        /// Visible state.
        /// </summary>
        Boolean Visible { get; set; }

        /// <summary>
        /// Toggled state.
        /// </summary>
        Boolean Toggled { get; set; }

        /// <summary>
        /// Focus this item.
        /// </summary>
        void Focus();
    }
}
