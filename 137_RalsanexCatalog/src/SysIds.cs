namespace Ralsanex.Catalog {
    /// <summary>
    /// Application HMI system identifiers.
    /// </summary>
    /// <seealso cref="Ralsanex.Catalog.Command">Command</seealso>
    /// <seealso cref="Ralsanex.Catalog.Idle">Idle</seealso>
    /// <seealso cref="Ralsanex.Catalog.Menu">Menu</seealso>
    /// <seealso cref="Ralsanex.Catalog.MenuItem">MenuItem</seealso>
    /// <seealso cref="Ralsanex.Catalog.StatusItem">StatusItem</seealso>
    /// <seealso cref="Ralsanex.Catalog.StatusPane">StatusPane</seealso>
    /// <seealso cref="Ralsanex.Catalog.Topic">Topic</seealso>
    /// <seealso cref="Ralsanex.Catalog.TopicGroup">TopicGroup</seealso>
    /// <seealso cref="Ralsanex.Catalog.View">View</seealso>
    public static class SysIds {
		/// <summary>
		/// Prefix for a view id.
		/// </summary>
		public const string ViewPrefix = "Vw";
		/// <summary>
		/// Prefix for a topic id.
		/// </summary>
		public const string TopicPrefix = "Tpc";
		/// <summary>
		/// Prefix for a topic group id.
		/// </summary>
		public const string TopicGroupPrefix = "Grp";
		/// <summary>
		/// Prefix for a menu id.
		/// </summary>
		public const string MenuPrefix = "Mnu";
		/// <summary>
		/// Prefix for a menu item id.
		/// </summary>
		public const string MenuItemPrefix = "MnuItm";
		/// <summary>
		/// Prefix for a status pane id.
		/// </summary>
		public const string StatusPanePrefix = "StsPnl";
		/// <summary>
		/// Prefix for a status item id.
		/// </summary>
		public const string StatusItemPrefix = "StsItm";
		/// <summary>
		/// System menu toolbar id.
		/// </summary>
		public const string MenuToolbar = "MnuTbar";
		/// <summary>
		/// Work area menu id (the one on the startup view).
		/// </summary>
		public const string MenuStart = "MnuStart";
		/// <summary>
		/// Main work area menu.
		/// </summary>
		public const string MenuMain = "MnuMain";
		/// <summary>
		/// System menu id.
		/// </summary>
		public const string MenuSystem = "MnuSys";
		/// <summary>
		/// Status information pane id.
		/// </summary>
		public const string StatusInformation1 = StatusPanePrefix + "Info1";
		/// <summary>
		/// Close menu item id.
		/// </summary>
		public const string MenuItemClose = MenuItemPrefix + "Close";
		/// <summary>
		/// Help menu item id.
		/// </summary>
		public const string MenuItemHelp =  MenuItemPrefix + "Help";
		/// <summary>
		/// About menu item id.
		/// </summary>
		public const string MenuItemAbout =  MenuItemPrefix + "About";
		/// <summary>
		/// Virtual keyboard menu item id.
		/// </summary>
		public const string MenuItemVirtualKeyboard = MenuItemPrefix + "VKeyb";

		/// <summary>
		/// Special id that specifies the default layer.
		/// </summary>
		public const string DefaultLayerId = "LayerDefault";

		/// <summary>
		/// Creates a view id.
		/// </summary>
		/// <param name="suffix">Suffix of the view id.</param>
		/// <returns>A complete view id.</returns>
		public static string MakeViewId(string suffix) { return ViewPrefix + suffix; }
		/// <summary>
		/// Creates a topic id.
		/// </summary>
		/// <param name="suffix">Suffix of the topic id.</param>
		/// <returns>A complete topic id.</returns>
		public static string MakeTopicId(string suffix) { return TopicPrefix + suffix; }
		/// <summary>
		/// Creates a topic group id.
		/// </summary>
		/// <param name="suffix">Suffix of the topic group id.</param>
		/// <returns>A complete topic group id.</returns>
		public static string MakeTopicGroupId(string suffix) { return TopicGroupPrefix + suffix; }
		/// <summary>
		/// Creates a menu id.
		/// </summary>
		/// <param name="suffix">Suffix of the menu id.</param>
		/// <returns>A complete menu id.</returns>
		public static string MakeMenuId(string suffix) { return MenuPrefix + suffix; }
		/// <summary>
		/// Creates a menu item id.
		/// </summary>
		/// <param name="suffix">Suffix of the menu item id.</param>
		/// <returns>A complete menu item id.</returns>
		public static string MakeMenuItemId(string suffix) { return MenuItemPrefix + suffix; }
		/// <summary>
		/// Creates a status pane id.
		/// </summary>
		/// <param name="suffix">Suffix of the status pane id.</param>
		/// <returns>A complete status pane id.</returns>
		public static string MakeStatusPaneId(string suffix) { return StatusPanePrefix + suffix; }
		/// <summary>
		/// Creates a status item id.
		/// </summary>
		/// <param name="suffix">Suffix of the statur item id.</param>
		/// <returns>A complete status item id.</returns>
		public static string MakeStatusItemId(string suffix) { return StatusItemPrefix + suffix; }
    }
}
