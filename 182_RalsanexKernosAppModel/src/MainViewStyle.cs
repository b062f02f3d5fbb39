namespace Ralsanex.Kernos.AppModel
{
	/// <summary> Class containing the MainView style settings for a platform model </summary>
	public sealed class MainViewStyle
	{
		/// <summary> Status Bar styles </summary>
		public enum StatusBarStyle
		{
			/// <summary> No status bar is displayed </summary>
			None,
			/// <summary> The status bar is displayed below the window area </summary>
			UnderWorkspace,
			/// <summary> The status bar is displayed in its full capacity </summary>
			Full,
			/// <summary> The status bar is displayed in full capcity with battery meter and time clock </summary>
			FullWithBatteryAndTime
		}

		/// <summary> Title bar style </summary>
		public enum TitleBarStyle
		{
			/// <summary> Standard title bar </summary>
			Default,
			/// <summary> Title bar is in the sidebar, top </summary>
			SideBarTop,
			/// <summary> Title bar is in the sidebar, top. Battery indicator is reinstated from the
			/// status bar </summary>
			SideBarTopWithBattery
		}

		/// <summary> The default width to use </summary>
		public int DefaultWidth
		{
			get;
			private set;
		}

		/// <summary> The default height to use </summary>
		public int DefaultHeight
		{
			get;
			private set;
		}

		/// <summary> Value specifying whether to set our minimum size </summary>
		public bool ApplyMinimumSize
		{
			get;
			private set;
		}

		/// <summary> Value specifying whether the main view is maximized on startup </summary>
		public bool MaximizedOnStartup
		{
			get;
			private set;
		}

		/// <summary> The title bar style </summary>
		public TitleBarStyle TitleBar
		{
			get;
			private set;
		}

		/// <summary> Status bar style </summary>
		public StatusBarStyle StatusBar
		{
			get;
			private set;
		}

		/// <summary>
		/// Builds a new style for each call; the setters are private, so the result cannot be
		/// changed afterwards.
		/// </summary>
		internal static MainViewStyle FromPlatformModel(PlatformModel model)
		{
			// ApplyMinimumSize and MaximizedOnStartup stay false unless a branch sets them.
			var style = new MainViewStyle();

			// FTB1 and MAX700
			if ((model == PlatformModel.Ftb500)
				|| (model == PlatformModel.Mts5000)
				|| (model == PlatformModel.Ftb1)
				|| (model == PlatformModel.Max700))
			{
				// Gives 800x480 for Ftb1 and Max700 and 640x480 for Ftb500 and Mts5000.
				style.DefaultWidth = (model == PlatformModel.Ftb1) || (model == PlatformModel.Max700)
					? 800
					: 640;

				style.DefaultHeight = 480;
				style.TitleBar = TitleBarStyle.SideBarTopWithBattery;
				style.StatusBar = StatusBarStyle.UnderWorkspace;
			}
			else
			{
				// All other models get 800x600, maximized, with a minimum size applied.
				style.DefaultWidth = 800;
				style.DefaultHeight = 600;
				style.ApplyMinimumSize = true;
				style.MaximizedOnStartup = true;
				style.TitleBar = TitleBarStyle.Default;
				style.StatusBar = model == PlatformModel.Ftb500
					? StatusBarStyle.FullWithBatteryAndTime
					: StatusBarStyle.Full;
			}

			return style;
		}
	}
}
