/*
 * Describes the shared UI of the Ethernet test applications. This covers a side bar with a global
 * status indicator and a start/stop button, a 3×3 toolbar, and a page folder with Setup and Result
 * pages. It also covers status-strip indicators for the test application, the general status and
 * per-port datacom state. The constructor registers each item id with the SharedUILayout base,
 * together with a builder source and a configure callback. Each callback asks the configuration
 * factory for a configuration object, sets its position, size or slot, and hands it to the builder
 * configuration. The side-bar heights are summed in m_sideBarItemOffset, which ResetLayout returns
 * to zero.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Ethernet.Framework
{
	public class EthernetSharedUILayout : SharedUILayout
	{
	    /// <summary>
	    /// Running sum of the side-bar heights added by the global status indicator and start/stop
	    /// callbacks. After both have run once it holds 80 + 75 = 155, until ResetLayout sets it
	    /// back to 0.
	    /// </summary>
	    private int m_sideBarItemOffset;

	    /// <summary>
	    /// The indicator takes 80 units from a top of 0 and so ends at 80; the start/stop button
	    /// starts one unit later, at 81.
	    /// </summary>
	    private const int GlobalStatusIndicatorHeight = 80;
	    private const int GlobalStatusIndicatorTop = 0;

	    private const int StartStopButtonHeight = 75;
	    private const int StartStopButtonTop = 81;

	    private const int ToolbarHeight = 155;
	    private const int ToolBarTop = 124;

		private const int PageFolderHeight = 150;
        private const int PageFolderTop = 298;

		/// <summary>
		/// Applied only to the global status indicator and the start/stop button; the toolbar and
		/// page folder callbacks set no margin.
		/// </summary>
		private const int ItemsMargin = 3;

		/// <summary>
		/// Source of the configuration object that each configure callback fills in and passes on.
		/// </summary>
		private readonly ISharedUIItemConfigurationFactory m_itemConfigurationFactory;
		/// <summary>
		/// Creates item builders, both for the generic Register path and for the global status
		/// indicator's own create method.
		/// </summary>
		private readonly ISharedUIItemBuilderFactory m_itemBuilderFactory;
		private readonly ISharedUILayoutServicesProvider m_servicesProvider;

		/// <summary>
		/// Registers the items the Ethernet test applications show, each with its configuration below.
		/// </summary>
		public EthernetSharedUILayout(ISharedUIItemConfigurationFactory itemConfigurationFactory,
			ISharedUIItemBuilderFactory itemBuilderFactory, ISharedUILayoutServicesProvider servicesProvider)
		{
			m_itemConfigurationFactory = itemConfigurationFactory;
			m_itemBuilderFactory = itemBuilderFactory;
			m_servicesProvider = servicesProvider;

			// The global status indicator is the one item registered through RegisterItem
			// directly, with a dedicated create method. Every other item goes through Register,
			// which supplies the builder factory's generic create method instead.
			RegisterItem<GlobalStatusIndicatorSharedUIItem, GlobalStatusIndicatorItemConfiguration>(SharedUIItems.GlobalStatusIndicator, CreateGlobalStatusIndicatorItemBuilder, ConfigureGlobalStatusIndicatorItemBuilder);
			Register<SideBarItemStartStop, StartStopButtonSideBarItemConfiguration>(SharedUIItems.StartStopButton, ConfigureStartStopButtonItemBuilder);
			Register<PageFolderSharedUIItem, PageFolderSharedUIItemConfiguration>(SharedUIItems.PageFolder, ConfigurePageFolderBuilder);
			Register<ToolBarSharedUIItem, ToolBarSharedUIItemConfiguration>(SharedUIItems.ToolBar, ConfigureToolBarBuilder);
			// Setup and Result share item and configuration types. They are told apart by id and
			// by their callbacks, which set InternalName and PriorityIndex 0 and 1.
			Register<PageFolderItemSharedUIItem, PageFolderItemSharedUIItemConfiguration>(SharedUIItems.SetupPageFolderItem, ConfigureSetupPageFolderItemBuilder);
			Register<PageFolderItemSharedUIItem, PageFolderItemSharedUIItemConfiguration>(SharedUIItems.ResultPageFolderItem, ConfigureResultPageFolderItemBuilder);
			// Six toolbar buttons share one item type; each callback gives its button a distinct
			// InternalName and a distinct GridPosition in the 3×3 toolbar grid.
			Register<ToolBarItemSharedUIItem, ToolBarItemSharedUIItemConfiguration>(SharedUIItems.SaveLoadToolBarItem, ConfigureSaveLoadToolBarItemBuilder);
			Register<ToolBarItemSharedUIItem, ToolBarItemSharedUIItemConfiguration>(SharedUIItems.RemoteDiscoveryToolBarItem, ConfigureRemoteDiscoveryToolBarItemBuilder);
			Register<ToolBarItemSharedUIItem, ToolBarItemSharedUIItemConfiguration>(SharedUIItems.ReportToolBarItem, ConfigureReportToolBarItemBuilder);
			Register<ToolBarItemSharedUIItem, ToolBarItemSharedUIItemConfiguration>(SharedUIItems.ResetToolBarItem, ConfigureResetToolBarItemBuilder);
			Register<ToolBarItemSharedUIItem, ToolBarItemSharedUIItemConfiguration>(SharedUIItems.GlobalInjectionToolBarItem, ConfigureGlobalInjectionToolBarItemBuilder);
			Register<ToolBarItemSharedUIItem, ToolBarItemSharedUIItemConfiguration>(SharedUIItems.LaserToolBarItem, ConfigureLaserToolBarItemBuilder);
			Register<TestApplicationIndicatorSharedUIItem, ToolStripSharedUIItemConfiguration>(SharedUIItems.TestApplicationIndicator, ConfigureTestApplicationIndicatorBuilder);
			Register<DatacomGeneralStatusIndicatorSharedUIItem, ToolStripSharedUIItemConfiguration>(SharedUIItems.DatacomGeneralStatusIndicator, ConfigureGeneralStatusIndicatorBuilder);
			// Both ports get an electrical and an optical indicator. The two indicators of one
			// port differ only in PerPortStatusConfiguration and receive the same strip alignment,
			// index and separator.
			Register<DatacomElectricalPerPortStatusIndicatorSharedUIItem, PerPortStatusSharedUIItemConfiguration>(SharedUIItems.Port1DatacomElectricalPortStatusIndicator, ConfigurePort1DatacomElectricalStatusIndicatorBuilder);
			Register<DatacomOpticalPerPortStatusIndicatorSharedUIItem, PerPortStatusSharedUIItemConfiguration>(SharedUIItems.Port1DatacomOpticalPortStatusIndicator, ConfigurePort1DatacomOpticalStatusIndicatorBuilder);
			Register<DatacomElectricalPerPortStatusIndicatorSharedUIItem, PerPortStatusSharedUIItemConfiguration>(SharedUIItems.Port2DatacomElectricalPortStatusIndicator, ConfigurePort2DatacomElectricalStatusIndicatorBuilder);
			Register<DatacomOpticalPerPortStatusIndicatorSharedUIItem, PerPortStatusSharedUIItemConfiguration>(SharedUIItems.Port2DatacomOpticalPortStatusIndicator, ConfigurePort2DatacomOpticalStatusIndicatorBuilder);
		}

		/// <summary>
		/// Shortcut for items whose builder comes straight from the builder factory. The method
		/// group CreateSharedUIItemBuilder&lt;TSharedUIItem, TSharedUIItemConfiguration&gt; is
		/// handed over as the create delegate, so this call itself builds nothing.
		/// </summary>
		private void Register<TSharedUIItem, TSharedUIItemConfiguration>(ViewID id, SharedUIItemBuilderConfiguratorDelegate<TSharedUIItemConfiguration> configure)
			where TSharedUIItem : class, ISharedUIItem<TSharedUIItemConfiguration>
			where TSharedUIItemConfiguration : class, ISharedUIItemConfiguration
		{
			RegisterItem<TSharedUIItem, TSharedUIItemConfiguration>(id, m_itemBuilderFactory.CreateSharedUIItemBuilder<TSharedUIItem, TSharedUIItemConfiguration>, configure);
		}

        /// <summary>
        /// Returns the same thing the generic factory call in Register would return for these type
        /// arguments; it serves the single direct RegisterItem call in the constructor.
        /// </summary>
        private ISharedUIItemBuilder<GlobalStatusIndicatorSharedUIItem, GlobalStatusIndicatorItemConfiguration> CreateGlobalStatusIndicatorItemBuilder()
		{
            return m_itemBuilderFactory.CreateSharedUIItemBuilder<GlobalStatusIndicatorSharedUIItem, GlobalStatusIndicatorItemConfiguration>();
		}

		/// <summary>
		/// Places the indicator at the top of the side bar with the shared margin, and turns on
		/// both alarm status and pass/fail status display.
		/// </summary>
		private void ConfigureGlobalStatusIndicatorItemBuilder(ISharedUIItemBuilderConfiguration<GlobalStatusIndicatorItemConfiguration> itemBuilderConfiguration)
		{
            var globalStatusIndiccatorItemCfg = m_itemConfigurationFactory.CreateGlobalStatusIndicatorItemConfiguration();
            globalStatusIndiccatorItemCfg.TopPosition = GlobalStatusIndicatorTop;
		    globalStatusIndiccatorItemCfg.Margin = ItemsMargin;
            globalStatusIndiccatorItemCfg.Height = GlobalStatusIndicatorHeight;
		    globalStatusIndiccatorItemCfg.AlarmStatusEnabled = true;
		    globalStatusIndiccatorItemCfg.PassFailStatusEnabled = true;

			itemBuilderConfiguration.SetItemConfiguration(globalStatusIndiccatorItemCfg);

			// Adds 80 to the side-bar offset. Each call adds it again, so the sum returns to 0
			// only through ResetLayout.
			m_sideBarItemOffset += GlobalStatusIndicatorHeight;
		}

        /// <summary>
        /// Configures a small two-state button in AutoTransition mode. It is placed at 81, just
        /// below the status indicator's 80 units, and takes its colors mostly from RalsanexColors.
        /// </summary>
        private void ConfigureStartStopButtonItemBuilder(ISharedUIItemBuilderConfiguration<StartStopButtonSideBarItemConfiguration> itemBuilderConfiguration)
        {
            var startStopButtonItemCfg = m_itemConfigurationFactory.CreateSideBarItemStartStopButtonConfiguration();
            startStopButtonItemCfg.TopPosition = StartStopButtonTop;
            startStopButtonItemCfg.Margin = ItemsMargin;
            startStopButtonItemCfg.Height = StartStopButtonHeight;
            startStopButtonItemCfg.ButtonSize = StartButtonSize.Small;
		    startStopButtonItemCfg.ButtonStyle = StartButtonStyle.TwoState;
            startStopButtonItemCfg.ButtonTransitionMode = StartButtonTransitionMode.AutoTransition;
            startStopButtonItemCfg.StartButtonBackColor = RalsanexColors.StartButtonBackColor;
            startStopButtonItemCfg.StartButtonForeColor = RalsanexColors.NormalText;
            // Near-black, set by value, while the other button colors come from RalsanexColors.
            startStopButtonItemCfg.StopButtonBackColor = Color.FromArgb(0x01, 0x01, 0x01);
            startStopButtonItemCfg.StopButtonForeColor = RalsanexColors.HightlightText;

            itemBuilderConfiguration.SetItemConfiguration(startStopButtonItemCfg);

            // Adds 75, bringing the offset to 155 once both side-bar callbacks have run after a
            // reset.
            m_sideBarItemOffset += StartStopButtonHeight;
        }

		/// <summary>
		/// Sets the folder's height, top and top-left title alignment only; its Setup and Result
		/// pages are configured as separate items with their own callbacks.
		/// </summary>
		private void ConfigurePageFolderBuilder(ISharedUIItemBuilderConfiguration<PageFolderSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    var pageFolderItemBuilderCfg = m_itemConfigurationFactory.CreatePageFolderConfiguration();
			pageFolderItemBuilderCfg.Height = PageFolderHeight;
			pageFolderItemBuilderCfg.TopPosition = PageFolderTop;
			pageFolderItemBuilderCfg.TitleAlignment = ContentAlignment.TopLeft;

			itemBuilderConfiguration.SetItemConfiguration(pageFolderItemBuilderCfg);
		}

		private void ConfigureToolBarBuilder(ISharedUIItemBuilderConfiguration<ToolBarSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    var toolBarItemBuilderCfg = m_itemConfigurationFactory.CreateToolBarConfiguration();
			toolBarItemBuilderCfg.Height = ToolbarHeight;
			toolBarItemBuilderCfg.TopPosition = ToolBarTop;
			// The 3×3 grid has nine cells of 40×64. The six toolbar items fill (0,0), (0,1),
			// (0,2), (1,0), (1,1) and (1,2), so no item uses a position whose first coordinate is
			// 2.
			toolBarItemBuilderCfg.ColumnCount = 3;
			toolBarItemBuilderCfg.RowCount = 3;
			toolBarItemBuilderCfg.GridCellSize = new Size(40, 64);

			itemBuilderConfiguration.SetItemConfiguration(toolBarItemBuilderCfg);
		}

		private void ConfigureSetupPageFolderItemBuilder(ISharedUIItemBuilderConfiguration<PageFolderItemSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    var pageFolderItemBuilderCfg = m_itemConfigurationFactory.CreatePageFolderItemConfiguration();
			// InternalName names the page, and PriorityIndex 0 here against 1 for Result sets the
			// relative order of the two pages.
			pageFolderItemBuilderCfg.InternalName = "Setup";
			pageFolderItemBuilderCfg.PriorityIndex = 0;

			itemBuilderConfiguration.SetItemConfiguration(pageFolderItemBuilderCfg);
		}

		private void ConfigureResultPageFolderItemBuilder(ISharedUIItemBuilderConfiguration<PageFolderItemSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    var pageFolderItemBuilderCfg = m_itemConfigurationFactory.CreatePageFolderItemConfiguration();
			pageFolderItemBuilderCfg.InternalName = "Result";
			pageFolderItemBuilderCfg.PriorityIndex = 1;

			itemBuilderConfiguration.SetItemConfiguration(pageFolderItemBuilderCfg);
		}

		private void ConfigureSaveLoadToolBarItemBuilder(ISharedUIItemBuilderConfiguration<ToolBarItemSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    var toolBarItemBuilderCfg = m_itemConfigurationFactory.CreateToolBarItemConfiguration();
			toolBarItemBuilderCfg.InternalName = "SaveLoad";
			toolBarItemBuilderCfg.Position = new GridPosition(0, 0);

			itemBuilderConfiguration.SetItemConfiguration(toolBarItemBuilderCfg);
		}

		private void ConfigureRemoteDiscoveryToolBarItemBuilder(ISharedUIItemBuilderConfiguration<ToolBarItemSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    var toolBarItemBuilderCfg = m_itemConfigurationFactory.CreateToolBarItemConfiguration();
			toolBarItemBuilderCfg.InternalName = "RemoteDiscovery";
			toolBarItemBuilderCfg.Position = new GridPosition(0, 1);

			itemBuilderConfiguration.SetItemConfiguration(toolBarItemBuilderCfg);
		}

		private void ConfigureReportToolBarItemBuilder(ISharedUIItemBuilderConfiguration<ToolBarItemSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    var toolBarItemBuilderCfg = m_itemConfigurationFactory.CreateToolBarItemConfiguration();
			toolBarItemBuilderCfg.InternalName = "Report";
			toolBarItemBuilderCfg.Position = new GridPosition(0, 2);

			itemBuilderConfiguration.SetItemConfiguration(toolBarItemBuilderCfg);
		}

		private void ConfigureResetToolBarItemBuilder(ISharedUIItemBuilderConfiguration<ToolBarItemSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    var toolBarItemBuilderCfg = m_itemConfigurationFactory.CreateToolBarItemConfiguration();
			toolBarItemBuilderCfg.InternalName = "Reset";
			toolBarItemBuilderCfg.Position = new GridPosition(1, 1);

			itemBuilderConfiguration.SetItemConfiguration(toolBarItemBuilderCfg);
		}

		private void ConfigureGlobalInjectionToolBarItemBuilder(ISharedUIItemBuilderConfiguration<ToolBarItemSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    var toolBarItemBuilderCfg = m_itemConfigurationFactory.CreateToolBarItemConfiguration();
			toolBarItemBuilderCfg.InternalName = "GlobalInjection";
			toolBarItemBuilderCfg.Position = new GridPosition(1, 2);

			itemBuilderConfiguration.SetItemConfiguration(toolBarItemBuilderCfg);
		}

		private void ConfigureLaserToolBarItemBuilder(ISharedUIItemBuilderConfiguration<ToolBarItemSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    var toolBarItemBuilderCfg = m_itemConfigurationFactory.CreateToolBarItemConfiguration();
            toolBarItemBuilderCfg.InternalName = "Laser";
            // Position comes from GridPosition, not from registration order: Laser is registered
            // last yet takes (1,0), before Reset at (1,1) and GlobalInjection at (1,2) in the
            // second coordinate.
            toolBarItemBuilderCfg.Position = new GridPosition(1, 0);

			itemBuilderConfiguration.SetItemConfiguration(toolBarItemBuilderCfg);
		}

		private void ConfigureTestApplicationIndicatorBuilder(ISharedUIItemBuilderConfiguration<ToolStripSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    // Takes left slot 0; the per-port indicators use left slots 1 and 2 after it.
		    var statusStripItemBuilderCfg = m_itemConfigurationFactory.CreateStatusStripItemConfiguration();
			statusStripItemBuilderCfg.Alignment = ToolStripItemAlignment.Left;
		    statusStripItemBuilderCfg.Index = 0;
			
			itemBuilderConfiguration.SetItemConfiguration(statusStripItemBuilderCfg);
		}

		private void ConfigureGeneralStatusIndicatorBuilder(ISharedUIItemBuilderConfiguration<ToolStripSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    var statusStripItemBuilderCfg = m_itemConfigurationFactory.CreateStatusStripItemConfiguration();
			statusStripItemBuilderCfg.Alignment = ToolStripItemAlignment.Right;
			statusStripItemBuilderCfg.Index = 1;
			// The general status indicator is the only right-aligned item and the only one with
			// separators on both sides, given here as two flag values combined with |.
			statusStripItemBuilderCfg.SeparatorPosition = ToolStripSeparatorPosition.After | ToolStripSeparatorPosition.Before;
			
			itemBuilderConfiguration.SetItemConfiguration(statusStripItemBuilderCfg);
		}

		private void ConfigurePort1DatacomElectricalStatusIndicatorBuilder(ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    // Only the port configuration kind is set here; alignment, index and separator come
		    // from the shared port-1 helper, which also passes the result to the builder.
		    var perPortStatusItemBuilderCfg = m_itemConfigurationFactory.CreatePerPortStatusItemConfiguration();
            perPortStatusItemBuilderCfg.PerPortStatusConfiguration = PerPortStatusConfiguration.DatacomElectrical;
			ConfigurePort1StatusIndicatorBuilder(itemBuilderConfiguration, perPortStatusItemBuilderCfg);
		}

		private void ConfigurePort1DatacomOpticalStatusIndicatorBuilder(ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    var perPortStatusItemBuilderCfg = m_itemConfigurationFactory.CreatePerPortStatusItemConfiguration();
            perPortStatusItemBuilderCfg.PerPortStatusConfiguration = PerPortStatusConfiguration.DatacomOptical;
			ConfigurePort1StatusIndicatorBuilder(itemBuilderConfiguration, perPortStatusItemBuilderCfg);
		}

		private void ConfigurePort2DatacomElectricalStatusIndicatorBuilder(ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    var perPortStatusItemBuilderCfg = m_itemConfigurationFactory.CreatePerPortStatusItemConfiguration();
            perPortStatusItemBuilderCfg.PerPortStatusConfiguration = PerPortStatusConfiguration.DatacomElectrical;
			ConfigurePort2StatusIndicatorBuilder(itemBuilderConfiguration, perPortStatusItemBuilderCfg);
		}

		private void ConfigurePort2DatacomOpticalStatusIndicatorBuilder(ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration)
		{
		    var perPortStatusItemBuilderCfg = m_itemConfigurationFactory.CreatePerPortStatusItemConfiguration();
            perPortStatusItemBuilderCfg.PerPortStatusConfiguration = PerPortStatusConfiguration.DatacomOptical;
			ConfigurePort2StatusIndicatorBuilder(itemBuilderConfiguration, perPortStatusItemBuilderCfg);
		}

        /// <summary>
        /// Shared by both port-1 indicators and the last step for them. It sets left slot 1 with a
        /// separator before it and then calls SetItemConfiguration, so callers must set their own
        /// fields before calling it.
        /// </summary>
        private void ConfigurePort1StatusIndicatorBuilder(ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration, PerPortStatusSharedUIItemConfiguration itemConfiguration)
		{
		    itemConfiguration.Alignment = ToolStripItemAlignment.Left;
		    itemConfiguration.Index = 1;
		    itemConfiguration.SeparatorPosition = ToolStripSeparatorPosition.Before;

            itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
		}

        /// <summary>
        /// Same as the port-1 helper except for the index: port 2 takes left slot 2, one after port
        /// 1.
        /// </summary>
        private void ConfigurePort2StatusIndicatorBuilder(ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration, PerPortStatusSharedUIItemConfiguration itemConfiguration)
		{
            itemConfiguration.Alignment = ToolStripItemAlignment.Left;
            itemConfiguration.Index = 2;
            itemConfiguration.SeparatorPosition = ToolStripSeparatorPosition.Before;

		    itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
		}

        /// <summary>
        /// Zeroes the running side-bar offset, the only field of this class that changes after
        /// construction.
        /// </summary>
        protected override void ResetLayout()
	    {
	        m_sideBarItemOffset = 0;
	    }
	}
}
