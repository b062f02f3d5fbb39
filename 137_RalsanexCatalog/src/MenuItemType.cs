namespace Ralsanex.Catalog
{
    /// <summary>
    /// Kinds of menu items.
    /// </summary>
    public enum MenuItemType
    {
        /// <summary>
        /// Command item.
        /// </summary>
        Command = 0,
        /// <summary>
        /// System command item.
        /// </summary>
        SystemCommand = 1,
        /// <summary>
        /// Toggle item.
        /// </summary>
        Toggle = 2,
        /// <summary>
        /// Automatically toggled item.
        /// </summary>
        AutoToggle = 3,
        /// <summary>
        /// Group item.
        /// </summary>
        Group = 4,
        /// <summary>
        /// Expandable item.
        /// </summary>
        Expandable = 5
    }
}
