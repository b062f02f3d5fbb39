/*
 * Places the application's shared UI items (side-bar status indicator and start/stop button,
 * tool-bar, page folder, tool-bar buttons and status-strip indicators) by registering each one
 * with a builder and a configure callback. The constructor pairs each item id with an item type
 * and its configuration type, either directly through the inherited RegisterItem or through the
 * Register helper, which supplies the factory's default builder. Each configure callback asks the
 * configuration factory for a fresh configuration object, sets its position, size and ordering
 * values, and hands it to the builder configuration through SetItemConfiguration. The two side-bar
 * configure callbacks also add their heights to a running offset, which ResetLayout sets back to
 * zero.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Framework
{
   /// <summary>
   /// The default shared UI layout.
   /// </summary>
   public class DefaultSharedUILayout : SharedUILayout
   {
      /// <summary>
      /// Sizes and top positions of the side-bar and page-area items, plus a shared margin; each
      /// Top value is assigned as-is by its configure callback and is not computed from
      /// m_sideBarItemOffset.
      /// </summary>
      private const int GlobalStatusIndicatorHeight = 80;
      private const int GlobalStatusIndicatorTop = 0;
      private const int StartStopButtonHeight = 75;
      private const int StartStopButtonTop = 81;
      private const int ToolbarHeight = 155;
      private const int ToolBarTop = 124;
      private const int PageFolderHeight = 150;
      private const int PageFolderTop = 261;
      private const int ItemsMargin = 3;
      /// <summary>
      /// Running total of side-bar item heights added by the global status indicator and start/stop
      /// configure callbacks; if each runs once after a reset it holds 80 + 75 = 155, and
      /// ResetLayout returns it to 0.
      /// </summary>
      private int m_sideBarItemOffset;
      /// <summary>
      /// Supplies a new configuration object for every configure callback, so no configuration
      /// instance is shared between items.
      /// </summary>
      private readonly ISharedUIItemConfigurationFactory m_itemConfigurationFactory;
      /// <summary>
      /// Supplies item builders: Register passes its generic CreateSharedUIItemBuilder method as
      /// the create delegate, and CreateGlobalStatusIndicatorItemBuilder returns one of its
      /// builders too.
      /// </summary>
      private readonly ISharedUIItemBuilderFactory m_itemBuilderFactory;
      /// <summary>
      /// Only read by CreateGlobalStatusIndicatorItemBuilder, for its main form service.
      /// </summary>
      private readonly ISharedUILayoutServicesProvider m_servicesProvider;

      /// <summary>
      /// Registers the side-bar, tool-bar, page-folder and status-strip items this layout places,
      /// each with the builder that creates it and the method above or below that configures it.
      /// </summary>
      public DefaultSharedUILayout(ISharedUIItemConfigurationFactory itemConfigurationFactory,
         ISharedUIItemBuilderFactory itemBuilderFactory, ISharedUILayoutServicesProvider servicesProvider)
      {
         // The three dependencies are stored before any registration, because the method groups
         // passed below read these fields when they are later invoked.
         m_itemConfigurationFactory = itemConfigurationFactory;
         m_itemBuilderFactory = itemBuilderFactory;
         m_servicesProvider = servicesProvider;

         // The global status indicator is the only item registered with its own create method;
         // every following line uses Register and so the factory's default builder.
         RegisterItem<GlobalStatusIndicatorSharedUIItem, GlobalStatusIndicatorItemConfiguration>(SharedUIItems.GlobalStatusIndicator, CreateGlobalStatusIndicatorItemBuilder, ConfigureGlobalStatusIndicatorItemBuilder);
         Register<SideBarItemStartStop, StartStopButtonSideBarItemConfiguration>(SharedUIItems.StartStopButton, ConfigureStartStopButtonItemBuilder);
         Register<PageFolderSharedUIItem, PageFolderSharedUIItemConfiguration>(SharedUIItems.PageFolder, ConfigurePageFolderBuilder);
         Register<ToolBarSharedUIItem, ToolBarSharedUIItemConfiguration>(SharedUIItems.ToolBar, ConfigureToolBarBuilder);
         // Setup, Result and Function share one item type and one configuration type; only the id
         // and the configure callback differ, and those callbacks give priority indices 0, 1 and
         // 2.
         Register<PageFolderItemSharedUIItem, PageFolderItemSharedUIItemConfiguration>(SharedUIItems.SetupPageFolderItem, ConfigureSetupPageFolderItemBuilder);
         Register<PageFolderItemSharedUIItem, PageFolderItemSharedUIItemConfiguration>(SharedUIItems.ResultPageFolderItem, ConfigureResultPageFolderItemBuilder);
         Register<PageFolderItemSharedUIItem, PageFolderItemSharedUIItemConfiguration>(SharedUIItems.FunctionPageFolderItem, ConfigureFunctionPageFolderItemBuilder);
         // Six tool-bar buttons, each given its own cell of the 3-by-3 grid set up in
         // ConfigureToolBarBuilder.
         Register<ToolBarItemSharedUIItem, ToolBarItemSharedUIItemConfiguration>(SharedUIItems.SaveLoadToolBarItem, ConfigureSaveLoadToolBarItemBuilder);
         Register<ToolBarItemSharedUIItem, ToolBarItemSharedUIItemConfiguration>(SharedUIItems.RemoteDiscoveryToolBarItem, ConfigureRemoteDiscoveryToolBarItemBuilder);
         Register<ToolBarItemSharedUIItem, ToolBarItemSharedUIItemConfiguration>(SharedUIItems.ReportToolBarItem, ConfigureReportToolBarItemBuilder);
         Register<ToolBarItemSharedUIItem, ToolBarItemSharedUIItemConfiguration>(SharedUIItems.ResetToolBarItem, ConfigureResetToolBarItemBuilder);
         Register<ToolBarItemSharedUIItem, ToolBarItemSharedUIItemConfiguration>(SharedUIItems.GlobalInjectionToolBarItem, ConfigureGlobalInjectionToolBarItemBuilder);
         Register<ToolBarItemSharedUIItem, ToolBarItemSharedUIItemConfiguration>(SharedUIItems.LaserToolBarItem, ConfigureLaserToolBarItemBuilder);
         // Status-strip items follow: the test application indicator on the left, then the
         // general, clock sync, override and injection indicators on the right.
         Register<TestApplicationIndicatorSharedUIItem, ToolStripSharedUIItemConfiguration>(SharedUIItems.TestApplicationIndicator, ConfigureTestApplicationIndicatorBuilder);
         // The transport and datacom general indicators are different item types but share one
         // configure callback, so both receive the same right alignment, index 1 and trailing
         // separator.
         Register<TransportGeneralStatusIndicatorSharedUIItem, ToolStripSharedUIItemConfiguration>(SharedUIItems.TransportGeneralStatusIndicator, ConfigureGeneralStatusIndicatorBuilder);
         Register<DatacomGeneralStatusIndicatorSharedUIItem, ToolStripSharedUIItemConfiguration>(SharedUIItems.DatacomGeneralStatusIndicator, ConfigureGeneralStatusIndicatorBuilder);
         Register<ClockSyncStatusIndicatorSharedUIItem, ToolStripSharedUIItemConfiguration>(SharedUIItems.ClockSyncStatusIndicator, ConfigureClockSyncStatusIndicatorBuilder);
         Register<ToolStripStatusIndicatorSharedUIItem, ToolStripSharedUIItemConfiguration>(SharedUIItems.OhOverrideStatusIndicator, ConfigureOhOverrideStatusIndicatorBuilder);
         Register<ToolStripStatusIndicatorSharedUIItem, ToolStripSharedUIItemConfiguration>(SharedUIItems.ErrorAlarmInjectionStatusIndicator, ConfigureErrorAlarmInjectionStatusIndicatorBuilder);
         // Eight per-port indicators, four for each of two ports; each callback sets the port kind
         // and passes it to the Port1 or Port2 helper for placement.
         Register<DatacomElectricalPerPortStatusIndicatorSharedUIItem, PerPortStatusSharedUIItemConfiguration>(SharedUIItems.Port1DatacomElectricalPortStatusIndicator, ConfigurePort1DatacomElectricalStatusIndicatorBuilder);
         Register<DatacomOpticalPerPortStatusIndicatorSharedUIItem, PerPortStatusSharedUIItemConfiguration>(SharedUIItems.Port1DatacomOpticalPortStatusIndicator, ConfigurePort1DatacomOpticalStatusIndicatorBuilder);
         Register<TransportElectricalPerPortStatusIndicatorSharedUIItem, PerPortStatusSharedUIItemConfiguration>(SharedUIItems.Port1TransportElectricalPortStatusIndicator, ConfigurePort1TransportElectricalStatusIndicatorBuilder);
         Register<TransportOpticalPerPortStatusIndicatorSharedUIItem, PerPortStatusSharedUIItemConfiguration>(SharedUIItems.Port1TransportOpticalPortStatusIndicator, ConfigurePort1TransportOpticalStatusIndicatorBuilder);
         Register<DatacomElectricalPerPortStatusIndicatorSharedUIItem, PerPortStatusSharedUIItemConfiguration>(SharedUIItems.Port2DatacomElectricalPortStatusIndicator, ConfigurePort2DatacomElectricalStatusIndicatorBuilder);
         Register<DatacomOpticalPerPortStatusIndicatorSharedUIItem, PerPortStatusSharedUIItemConfiguration>(SharedUIItems.Port2DatacomOpticalPortStatusIndicator, ConfigurePort2DatacomOpticalStatusIndicatorBuilder);
         Register<TransportElectricalPerPortStatusIndicatorSharedUIItem, PerPortStatusSharedUIItemConfiguration>(SharedUIItems.Port2TransportElectricalPortStatusIndicator, ConfigurePort2TransportElectricalStatusIndicatorBuilder);
         Register<TransportOpticalPerPortStatusIndicatorSharedUIItem, PerPortStatusSharedUIItemConfiguration>(SharedUIItems.Port2TransportOpticalPortStatusIndicator, ConfigurePort2TransportOpticalStatusIndicatorBuilder);
      }

      /// <summary>
      /// Shorthand for RegisterItem that converts the factory's generic CreateSharedUIItemBuilder
      /// method into the create delegate, so callers name only the id and the configure callback;
      /// the constraints tie the item type to its configuration type at compile time.
      /// </summary>
      private void Register<TSharedUIItem, TSharedUIItemConfiguration>(ViewID id, SharedUIItemBuilderConfiguratorDelegate<TSharedUIItemConfiguration> configure)
         where TSharedUIItem : class, ISharedUIItem<TSharedUIItemConfiguration>
         where TSharedUIItemConfiguration : class, ISharedUIItemConfiguration
      {
         RegisterItem<TSharedUIItem, TSharedUIItemConfiguration>(id, m_itemBuilderFactory.CreateSharedUIItemBuilder<TSharedUIItem, TSharedUIItemConfiguration>, configure);
      }

      /// <summary>
      /// Create delegate for the global status indicator; the builder it returns comes from the
      /// same factory method that Register uses for every other item.
      /// </summary>
      private ISharedUIItemBuilder<GlobalStatusIndicatorSharedUIItem, GlobalStatusIndicatorItemConfiguration>
         CreateGlobalStatusIndicatorItemBuilder()
      {
        m_servicesProvider.MainFormService.GetMainForm();

         return m_itemBuilderFactory.CreateSharedUIItemBuilder<GlobalStatusIndicatorSharedUIItem, GlobalStatusIndicatorItemConfiguration>();
      }

      /// <summary>
      /// Configures the top side-bar item at position 0 with height 80, with both the alarm status
      /// and the pass/fail status turned on.
      /// </summary>
      private void ConfigureGlobalStatusIndicatorItemBuilder(
         ISharedUIItemBuilderConfiguration<GlobalStatusIndicatorItemConfiguration> itemBuilderConfiguration)
      {
         var itemConfiguration = m_itemConfigurationFactory.CreateGlobalStatusIndicatorItemConfiguration();

         itemConfiguration.TopPosition = GlobalStatusIndicatorTop;
         itemConfiguration.Margin = ItemsMargin;
         itemConfiguration.Height = GlobalStatusIndicatorHeight;
         itemConfiguration.AlarmStatusEnabled = true;
         itemConfiguration.PassFailStatusEnabled = true;

         // The configuration is set before the offset grows, so the stored configuration holds the
         // values assigned above regardless of the offset.
         itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
         // Adds this item's 80 to the running side-bar offset.
         m_sideBarItemOffset += GlobalStatusIndicatorHeight;
      }

      /// <summary>
      /// Configures the start/stop side-bar button at top 81 with height 75, as a small thin button
      /// with manual transition and separate colours for the start and stop states.
      /// </summary>
      private void ConfigureStartStopButtonItemBuilder(
         ISharedUIItemBuilderConfiguration<StartStopButtonSideBarItemConfiguration> itemBuilderConfiguration)
      {
         var itemConfiguration =
            m_itemConfigurationFactory.CreateSideBarItemStartStopButtonConfiguration();

         itemConfiguration.TopPosition = StartStopButtonTop;
         itemConfiguration.Margin = ItemsMargin;
         itemConfiguration.Height = StartStopButtonHeight;
         itemConfiguration.ButtonSize = StartButtonSize.Small;
         itemConfiguration.ButtonStyle = StartButtonStyle.Thin;
         itemConfiguration.ButtonTransitionMode = StartButtonTransitionMode.ManualTansition;
         itemConfiguration.StartButtonBackColor = RalsanexColors.StartButtonBackColor;
         itemConfiguration.StartButtonForeColor = RalsanexColors.NormalText;
         itemConfiguration.StopButtonBackColor = Color.FromArgb(1,1,1);
         itemConfiguration.StopButtonForeColor = RalsanexColors.HightlightText;

         itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
         // Adds the button's 75 to the running offset, bringing it to 155 after one pass of both
         // side-bar callbacks.
         m_sideBarItemOffset += StartStopButtonHeight;
      }

      /// <summary>
      /// Configures the page folder container: height 150, top 261 and top-left title alignment.
      /// </summary>
      private void ConfigurePageFolderBuilder(
         ISharedUIItemBuilderConfiguration<PageFolderSharedUIItemConfiguration> itemBuilderConfiguration)
      {
         var itemConfiguration = m_itemConfigurationFactory.CreatePageFolderConfiguration();

         itemConfiguration.Height = PageFolderHeight;
         itemConfiguration.TopPosition = PageFolderTop;
         itemConfiguration.TitleAlignment = ContentAlignment.TopLeft;
         var pageItemIndexAndText = new SortedDictionary<int, string>();
         pageItemIndexAndText.Add(0, "Setup");
         pageItemIndexAndText.Add(1, "Result");
         pageItemIndexAndText.Add(2, "Function");

         // The pages themselves are separate registered items; their order comes from the
         // PriorityIndex values in the three page-item callbacks.
         itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
      }

      /// <summary>
      /// Configures the tool-bar at top 124 with height 155 and a 3-by-3 button grid whose cells
      /// are 40 wide and 64 high, since Size takes width first.
      /// </summary>
      private void ConfigureToolBarBuilder(
          ISharedUIItemBuilderConfiguration<ToolBarSharedUIItemConfiguration> itemBuilderConfiguration)
      {
        var itemConfiguration = m_itemConfigurationFactory.CreateToolBarConfiguration();

        itemConfiguration.Height = ToolbarHeight;
        itemConfiguration.TopPosition = ToolBarTop; 
        itemConfiguration.ColumnCount = 3;
        itemConfiguration.RowCount = 3;
        itemConfiguration.GridCellSize = new Size(40, 64);

        itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
      }

      /// <summary>
      /// Setup page item with priority index 0, so it is first among the three page items.
      /// </summary>
      private void ConfigureSetupPageFolderItemBuilder(
          ISharedUIItemBuilderConfiguration<PageFolderItemSharedUIItemConfiguration> itemBuilderConfiguration)
      {
        var itemConfiguration = m_itemConfigurationFactory.CreatePageFolderItemConfiguration();

        itemConfiguration.InternalName = "Setup";
        itemConfiguration.PriorityIndex = 0;

        itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
    }

      /// <summary>
      /// Result page item with priority index 1, between Setup (0) and Function (2).
      /// </summary>
      private void ConfigureResultPageFolderItemBuilder(
         ISharedUIItemBuilderConfiguration<PageFolderItemSharedUIItemConfiguration> itemBuilderConfiguration)
      {
        var itemConfiguration = m_itemConfigurationFactory.CreatePageFolderItemConfiguration();

        itemConfiguration.InternalName = "Result";
        itemConfiguration.PriorityIndex = 1;

        itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
      }

      /// <summary>
      /// Function page item with priority index 2, the last of the three.
      /// </summary>
      private void ConfigureFunctionPageFolderItemBuilder(
         ISharedUIItemBuilderConfiguration<PageFolderItemSharedUIItemConfiguration> itemBuilderConfiguration)
      {
        var itemConfiguration = m_itemConfigurationFactory.CreatePageFolderItemConfiguration();

        itemConfiguration.InternalName = "Function";
        itemConfiguration.PriorityIndex = 2;

        itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
      }

      /// <summary>
      /// Each tool-bar item callback sets an internal name and a grid cell; the six cells used are
      /// (0,0), (0,1), (0,2), (1,0), (1,1) and (1,2), all within the 3-by-3 grid, each used once.
      /// </summary>
      private void ConfigureSaveLoadToolBarItemBuilder(
         ISharedUIItemBuilderConfiguration<ToolBarItemSharedUIItemConfiguration> itemBuilderConfiguration)
      {
         var itemConfiguration = m_itemConfigurationFactory.CreateToolBarItemConfiguration();
         itemConfiguration.InternalName = "SaveLoad";
         itemConfiguration.Position = new GridPosition(0, 0);
         itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
      }

      private void ConfigureRemoteDiscoveryToolBarItemBuilder(
         ISharedUIItemBuilderConfiguration<ToolBarItemSharedUIItemConfiguration> itemBuilderConfiguration)
      {
         var itemConfiguration = m_itemConfigurationFactory.CreateToolBarItemConfiguration();
         itemConfiguration.InternalName = "RemoteDiscovery";
         itemConfiguration.Position = new GridPosition(0, 1);
         itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
      }

      private void ConfigureReportToolBarItemBuilder(
         ISharedUIItemBuilderConfiguration<ToolBarItemSharedUIItemConfiguration> itemBuilderConfiguration)
      {
         var itemConfiguration = m_itemConfigurationFactory.CreateToolBarItemConfiguration();
         itemConfiguration.InternalName = "Report";
         itemConfiguration.Position = new GridPosition(0, 2);
         itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
      }

      private void ConfigureResetToolBarItemBuilder(
         ISharedUIItemBuilderConfiguration<ToolBarItemSharedUIItemConfiguration> itemBuilderConfiguration)
      {
        var itemConfiguration = m_itemConfigurationFactory.CreateToolBarItemConfiguration();
        itemConfiguration.InternalName = "Reset";
        // Reset sits at (1,1), the cell just after Laser at (1,0).
        itemConfiguration.Position = new GridPosition(1, 1);
        itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
      }
      private void ConfigureGlobalInjectionToolBarItemBuilder(
         ISharedUIItemBuilderConfiguration<ToolBarItemSharedUIItemConfiguration> itemBuilderConfiguration)
      {
        var itemConfiguration = m_itemConfigurationFactory.CreateToolBarItemConfiguration();
        itemConfiguration.InternalName = "GlobalInjection";
        // GlobalInjection takes (1,2), the last cell used in the grid.
        itemConfiguration.Position = new GridPosition(1, 2);
        itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
      }
      private void ConfigureLaserToolBarItemBuilder(
         ISharedUIItemBuilderConfiguration<ToolBarItemSharedUIItemConfiguration> itemBuilderConfiguration)
      {
        var itemConfiguration = m_itemConfigurationFactory.CreateToolBarItemConfiguration();
        itemConfiguration.InternalName = "Laser";
        // Laser takes (1,0), although it is registered after Reset and GlobalInjection, so
        // registration order does not set grid order.
        itemConfiguration.Position = new GridPosition(1, 0);
        itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
      }



    /// <summary>
    /// Left-aligned status-strip item at index 0, ahead of the Port1 (1) and Port2 (2) per-port
    /// indicators that also sit on the left.
    /// </summary>
    private void ConfigureTestApplicationIndicatorBuilder(
        ISharedUIItemBuilderConfiguration<ToolStripSharedUIItemConfiguration> itemBuilderConfiguration)
    {
        var itemConfiguration = m_itemConfigurationFactory.CreateStatusStripItemConfiguration();
        itemConfiguration.Alignment = ToolStripItemAlignment.Left;
        itemConfiguration.Index = 0; 
        itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
    }

    /// <summary>
    /// Shared by the transport and datacom general indicators: right-aligned at index 1 with a
    /// separator after the item.
    /// </summary>
    private void ConfigureGeneralStatusIndicatorBuilder(
       ISharedUIItemBuilderConfiguration<ToolStripSharedUIItemConfiguration> itemBuilderConfiguration)
    {
      var itemConfiguration = m_itemConfigurationFactory.CreateStatusStripItemConfiguration();
      itemConfiguration.Alignment = ToolStripItemAlignment.Right;
      itemConfiguration.Index = 1;
      itemConfiguration.SeparatorPosition = ToolStripSeparatorPosition.After;

      itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
    }

    /// <summary>
    /// Right-aligned at index 1 like the general indicators, but with separators on both sides of
    /// the item.
    /// </summary>
    private void ConfigureClockSyncStatusIndicatorBuilder(
      ISharedUIItemBuilderConfiguration<ToolStripSharedUIItemConfiguration> itemBuilderConfiguration)
    {
      var itemConfiguration = m_itemConfigurationFactory.CreateStatusStripItemConfiguration();
      itemConfiguration.Alignment = ToolStripItemAlignment.Right;
      itemConfiguration.Index = 1;
      itemConfiguration.SeparatorPosition = ToolStripSeparatorPosition.Both;

      itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
    }
    
    /// <summary>
    /// Right-aligned at index 2 with no separator.
    /// </summary>
    private void ConfigureOhOverrideStatusIndicatorBuilder(
      ISharedUIItemBuilderConfiguration<ToolStripSharedUIItemConfiguration> itemBuilderConfiguration)
    {
      var itemConfiguration = m_itemConfigurationFactory.CreateStatusStripItemConfiguration();
      itemConfiguration.Alignment = ToolStripItemAlignment.Right;
      itemConfiguration.Index = 2;
      itemConfiguration.SeparatorPosition = ToolStripSeparatorPosition.None;

      itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
    }

    /// <summary>
    /// Right-aligned at index 3 with no separator.
    /// </summary>
    private void ConfigureErrorAlarmInjectionStatusIndicatorBuilder(
      ISharedUIItemBuilderConfiguration<ToolStripSharedUIItemConfiguration> itemBuilderConfiguration)
    {
      var itemConfiguration = m_itemConfigurationFactory.CreateStatusStripItemConfiguration();
      itemConfiguration.Alignment = ToolStripItemAlignment.Right;
      itemConfiguration.Index = 3;
      itemConfiguration.SeparatorPosition = ToolStripSeparatorPosition.None;

      itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
    }

    private void ConfigureLoopbackStatusIndicatorBuilder(
       ISharedUIItemBuilderConfiguration<ToolStripSharedUIItemConfiguration> itemBuilderConfiguration)
    {
      var itemConfiguration = m_itemConfigurationFactory.CreateStatusStripItemConfiguration();
      itemConfiguration.Alignment = ToolStripItemAlignment.Right;
      itemConfiguration.Index = 4;
      itemConfiguration.SeparatorPosition = ToolStripSeparatorPosition.None;

      itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
    }

    

    /// <summary>
    /// Each per-port callback gets its own configuration from the factory, sets only the port kind,
    /// and leaves alignment, index and separator to the port helper.
    /// </summary>
    private void ConfigurePort1DatacomElectricalStatusIndicatorBuilder(
      ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration)
    {
      var itemConfiguration = m_itemConfigurationFactory.CreatePerPortStatusItemConfiguration();
      itemConfiguration.PerPortStatusConfiguration = PerPortStatusConfiguration.DatacomElectrical;
      ConfigurePort1StatusIndicatorBuilder(itemBuilderConfiguration, itemConfiguration);
    }

    private void ConfigurePort1DatacomOpticalStatusIndicatorBuilder(
      ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration)
    {
      var itemConfiguration = m_itemConfigurationFactory.CreatePerPortStatusItemConfiguration();
      itemConfiguration.PerPortStatusConfiguration = PerPortStatusConfiguration.DatacomOptical;
      ConfigurePort1StatusIndicatorBuilder(itemBuilderConfiguration, itemConfiguration);
    }

    private void ConfigurePort1TransportElectricalStatusIndicatorBuilder(
      ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration)
    {
      var itemConfiguration = m_itemConfigurationFactory.CreatePerPortStatusItemConfiguration();
      // The Transport items use the TelecomElectrical and TelecomOptical values of
      // PerPortStatusConfiguration.
      itemConfiguration.PerPortStatusConfiguration = PerPortStatusConfiguration.TelecomElectrical;
      ConfigurePort1StatusIndicatorBuilder(itemBuilderConfiguration, itemConfiguration);
    }

    private void ConfigurePort1TransportOpticalStatusIndicatorBuilder(
      ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration)
    {
      var itemConfiguration = m_itemConfigurationFactory.CreatePerPortStatusItemConfiguration();
      itemConfiguration.PerPortStatusConfiguration = PerPortStatusConfiguration.TelecomOptical;
      ConfigurePort1StatusIndicatorBuilder(itemBuilderConfiguration, itemConfiguration);
    }

    /// <summary>
    /// The Port2 callbacks repeat the four port kinds of Port1 and differ only in calling
    /// ConfigurePort2StatusIndicatorBuilder.
    /// </summary>
    private void ConfigurePort2DatacomElectricalStatusIndicatorBuilder(
      ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration)
    {
      var itemConfiguration = m_itemConfigurationFactory.CreatePerPortStatusItemConfiguration();
      itemConfiguration.PerPortStatusConfiguration = PerPortStatusConfiguration.DatacomElectrical;
      ConfigurePort2StatusIndicatorBuilder(itemBuilderConfiguration, itemConfiguration);
    }

    private void ConfigurePort2DatacomOpticalStatusIndicatorBuilder(
      ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration)
    {
      var itemConfiguration = m_itemConfigurationFactory.CreatePerPortStatusItemConfiguration();
      itemConfiguration.PerPortStatusConfiguration = PerPortStatusConfiguration.DatacomOptical;
      ConfigurePort2StatusIndicatorBuilder(itemBuilderConfiguration, itemConfiguration);
    }

    private void ConfigurePort2TransportElectricalStatusIndicatorBuilder(
      ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration)
    {
      var itemConfiguration = m_itemConfigurationFactory.CreatePerPortStatusItemConfiguration();
      itemConfiguration.PerPortStatusConfiguration = PerPortStatusConfiguration.TelecomElectrical;
      ConfigurePort2StatusIndicatorBuilder(itemBuilderConfiguration, itemConfiguration);
    }

    private void ConfigurePort2TransportOpticalStatusIndicatorBuilder(
      ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration)
    {
      var itemConfiguration = m_itemConfigurationFactory.CreatePerPortStatusItemConfiguration();
      itemConfiguration.PerPortStatusConfiguration = PerPortStatusConfiguration.TelecomOptical;
      ConfigurePort2StatusIndicatorBuilder(itemBuilderConfiguration, itemConfiguration);
    }

    /// <summary>
    /// Puts every Port1 indicator on the left at index 1 with a leading separator, then stores the
    /// configuration; the caller must already have set the port kind.
    /// </summary>
    private void ConfigurePort1StatusIndicatorBuilder(
       ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration,
       PerPortStatusSharedUIItemConfiguration itemConfiguration)
    {
      itemConfiguration.Alignment = ToolStripItemAlignment.Left;
      itemConfiguration.Index = 1; 
      itemConfiguration.SeparatorPosition = ToolStripSeparatorPosition.Before;

      itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
    }

    /// <summary>
    /// Same as the Port1 helper except for index 2, which places the Port2 indicators after the
    /// Port1 ones on the left.
    /// </summary>
    private void ConfigurePort2StatusIndicatorBuilder(
      ISharedUIItemBuilderConfiguration<PerPortStatusSharedUIItemConfiguration> itemBuilderConfiguration, 
      PerPortStatusSharedUIItemConfiguration itemConfiguration)
    {
      itemConfiguration.Alignment = ToolStripItemAlignment.Left;
      itemConfiguration.Index = 2;
      itemConfiguration.SeparatorPosition = ToolStripSeparatorPosition.Before;

      itemBuilderConfiguration.SetItemConfiguration(itemConfiguration);
    }

    /// <summary>
    /// Override of the base layout's reset hook; it clears only the side-bar offset, so the next
    /// pass of the two side-bar callbacks counts up again from 0.
    /// </summary>
    protected override void ResetLayout()
      {
         m_sideBarItemOffset = 0;
      }
   }
}
