/*
 * Wraps the framework's default control factory and hands each creation to it. Some created
 * controls are also recorded on static CuifApplication members so they can be reached later. Every
 * tool bar panel is added to a list, the latest menu bar and battery indicator replace earlier
 * ones, and only the first title bar is kept.
 */
namespace Ralsanex.Catalog.Cuif
{
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.UI.Framework.Controls;

	public class CuifControlFactory : IFrameworkControlsFactory
	{
		/// <summary>
		/// The wrapped default factory; each CuifControlFactory instance creates its own when it is
		/// constructed.
		/// </summary>
		private readonly IFrameworkControlsFactory factory = new FrameworkControlsFactory();

		#region IFrameworkControlsFactory Members

		public IToolBarPanel CreateToolBarPanel(int gridRows, int gridColumn)
		{
			IToolBarPanel toolBarPanel = factory.CreateToolBarPanel(gridRows, gridColumn);
			CuifApplication.ToolBars.Add(toolBarPanel);
			return toolBarPanel;
		}

		public ISidePanel CreateSidePanel()
		{
			return factory.CreateSidePanel();
		}

		public ITabBar CreateTabBar()
		{
			return factory.CreateTabBar();
		}

		public ITabButton CreateTabButton()
		{
			return factory.CreateTabButton();
		}

		public IMenuBar CreateMenuBar()
		{
			IMenuBar bar = factory.CreateMenuBar();
			CuifApplication.MenuBar = bar;
			return bar;
		}

		public IMenuItem CreateMenuItem()
		{
			return factory.CreateMenuItem();
		}

		public IPageFolder CreatePageFolder()
		{
			return factory.CreatePageFolder();
		}

		public IPageFolderItem CreatePageFolderItem()
		{
			return factory.CreatePageFolderItem();
		}

		public ITitleBar CreateTitleBar()
		{
			ITitleBar bar = factory.CreateTitleBar();
			// The null check keeps the first title bar created; later ones are returned but not
			// recorded.
			if (CuifApplication.TitleBar == null)
			{
				CuifApplication.TitleBar = bar;
			}
			return bar;
		}

		public IToolBarItem CreateToolBarItem()
		{
			return factory.CreateToolBarItem();
		}

		public IToolBarItem CreateStartButtonToolBarItem()
		{
			return factory.CreateStartButtonToolBarItem();
		}


		public IBatteryIndicator CreateTitleBarBatteryIndicator() 

		{ 
			IBatteryIndicator indicator = factory.CreateTitleBarBatteryIndicator(); 
			// Both battery indicator methods write the same member, so whichever runs last wins.
			CuifApplication.BatteryIndicator = indicator; 
			return indicator; 
		 
		}

		public IBatteryIndicator CreateBatteryIndicator()
		{
			IBatteryIndicator indicator = factory.CreateBatteryIndicator();
			CuifApplication.BatteryIndicator = indicator;
			return indicator;

		}

		#endregion
	}
}
