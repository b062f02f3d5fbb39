namespace Ralsanex.Catalog
{
    /// <summary>
    /// Holds the definition of a item for the start menu in a iLion menu in a Ralsanex application.
    /// </summary>
    public class StartMenuItem : MenuItem
    {
        /// <summary>
        /// Creates and initializes a new instance of the <see cref="MenuItem"/> class.
        /// </summary>
        /// <param name="menuItemId">The item's id.</param>
        /// <param name="type">The item's type.</param>
        internal StartMenuItem(object menuItemId, MenuItemType type)
            : base("MnuStart", menuItemId, null, type)
        {
        }

        /// <summary>
        /// Gets the item's state object.
        /// </summary>
        public override IMenuItemState State
        {
            get
            {
                // This uses the single shared start-item state instead of the per-item state, so
                // every StartMenuItem shares the same visible, enabled and toggled flags.
                return state ?? (state = Context.Get<IClientStateService>().GetStartItemState());
            }
        }

        /// <summary>
        /// Gets or sets the image to display with the mouse over the start/stop button.
        /// </summary>
        public object ImageStartHover { get; set; }

        /// <summary>
        /// Gets or sets the image to display when the start button is disabled.
        /// </summary>
        public object ImageStartDisabled { get; set; }

        /// <summary>
        /// Gets or sets the image to display when the start button is pressed.
        /// </summary>
        public object ImageStartPressed { get; set; }

        /// <summary>
        /// Gets or sets the image to display with the mouse over the stop button.
        /// </summary>
        public object ImageStopHover { get; set; }

        /// <summary>
        /// Gets or sets the image to display when the stop button is disabled.
        /// </summary>
        public object ImageStopDisabled { get; set; }

        /// <summary>
        /// Gets or sets the image to display when the stop button is pressed.
        /// </summary>
        public object ImageStopPressed { get; set; }
    }
}
