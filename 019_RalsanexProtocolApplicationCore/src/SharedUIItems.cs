namespace Ralsanex.Protocol.Application.Core
{
  using Ralsanex.Kernos.UI.Framework;
  using Ralsanex.Protocol.Application.Core.Properties;
  using Ralsanex.Protocol.Application.UI;


  /// <summary>
  /// SharedUIItems class which manages the ViewIDs related with shared ui of the applications
  /// </summary>
  public static class SharedUIItems
  {

    //Global Status Indicator IDs
    private static ViewID m_GlobalTransportTransportStatusIndicator;
    /// <summary>
    /// Each field is null until its property is first read; the getter then creates the ViewID once
    /// and hands back the same instance on every later read.
    /// </summary>
    private static ViewID m_startStopButton;
    private static ViewID m_pageFolder;
    private static ViewID m_toolBar;
    private static ViewID m_testApplicationIndicator;
    /// <summary>
    /// The datacom and transport general indicators have separate fields and separate context
    /// names, so each is its own ViewID.
    /// </summary>
    private static ViewID m_datacomGeneralStatusIndicator;
    private static ViewID m_transportgeneralStatusIndicator;
    private static ViewID m_clockSyncStatusIndicator;
    /// <summary>
    /// The OH override and error/alarm injection indicators both use
    /// ToolStripStatusIndicatorSharedUIItem, so only their ViewContext names keep the two apart.
    /// </summary>
    private static ViewID m_ohOverrideStatusIndicator;
    private static ViewID m_errorAlaramInjectStatusIndicator;


    // port related indicators
    private static ViewID m_port1DatacomOpticalPortStatusIndicator;
    /// <summary>
    /// Port 1 and port 2 reuse the same per-port indicator types; the context names are what give
    /// each port its own ViewID.
    /// </summary>
    private static ViewID m_port1DatacomElectricalPortStatusIndicator;
    private static ViewID m_port1TransportOpticalPortStatusIndicator;
    private static ViewID m_port1TransportElectricalStatusPortIndicator;
    private static ViewID m_port2DatacomOpticalPortStatusIndicator;
    private static ViewID m_port2DatacomElectricalPortStatusIndicator;
    private static ViewID m_port2TransportElectricalStatusPortIndicator;
    private static ViewID m_port2TransportOpticalPortStatusIndicator;


    //Page Folder Related Items
    private static ViewID m_resultPageFolderItem;
    /// <summary>
    /// All three page folder items share PageFolderItemSharedUIItem and differ only by context
    /// name.
    /// </summary>
    private static ViewID m_setupPageFolderItem;
    private static ViewID m_functionPageFolderItem;

    //TOOL BAR RELATED ITEMS
    private static ViewID m_saveToolBarItem;
    /// <summary>
    /// Every tool bar item below uses ToolBarItemSharedUIItem, so a new button needs a context name
    /// not already taken here.
    /// </summary>
    private static ViewID m_loadToolBarItem;
    private static ViewID m_saveLoadToolBarItem;
    private static ViewID m_reportToolBarItem;
    private static ViewID m_resetToolBarItem;
    private static ViewID m_globalInjectionToolBarItem;
    private static ViewID m_laserToolBarItem;
    private static ViewID m_RemoteDiscoveryToolBarItem;
    private static ViewID m_loopbacktoolBarItems;



    /// <summary>
    /// Gets the ViewID of GlobalStatusIndicator
    /// </summary>
    /// <value>The ViewID of GlobalStatusIndicator</value>
    public static ViewID GlobalStatusIndicator
    {
      get
      {
        // The null check and assignment are not locked, so two threads reading at once can each
        // build a ViewID and one of them is replaced; every getter in this class follows this
        // pattern.
        if (m_GlobalTransportTransportStatusIndicator == null)
        {
          // The context name here differs from the field name; the string passed to ViewContext is
          // what tells this ViewID apart, not the field name.
          m_GlobalTransportTransportStatusIndicator = new ViewID(typeof(GlobalStatusIndicatorSharedUIItem), new ViewContext("GlobalStatusIndicatorViewID"));
        }
        return m_GlobalTransportTransportStatusIndicator;
      }
    }

    /// <summary>
    /// Gets the ViewID of StartStopButton
    /// </summary>
    /// <value>The StartStopButton.</value>
    public static ViewID StartStopButton
    {
      get
      {
        if (m_startStopButton == null)
        {
          m_startStopButton = new ViewID(typeof(SideBarItemStartStop), new ViewContext("StartStopButtonViewID"));
        }
        return m_startStopButton;
      }
    }


    /// <summary>
    /// Gets the ViewId of PageFolder.
    /// </summary>
    /// <value>The id of <see cref="PageFolder"/> object.</value>
    public static ViewID PageFolder
    {
      get
      {
        if (m_pageFolder == null)
        {
          m_pageFolder = new ViewID(typeof(PageFolderSharedUIItem), new ViewContext("PageFolderViewID"));
        }
        return m_pageFolder;
      }
    }

    /// <summary>
    /// Gets the ViewId of ToolBar.
    /// </summary>
    /// <value>The id of <see cref="ToolBarSharedUIItem"/> object.</value>
    public static ViewID ToolBar
    {
      get
      {
        if (m_toolBar == null)
        {
          // This context name starts with "m_" as the field does, while GlobalStatusIndicator and
          // PageFolder do not; changing any of these strings changes the ViewID built from them.
          m_toolBar = new ViewID(typeof(ToolBarSharedUIItem), new ViewContext("m_toolBarViewID"));
        }
        return m_toolBar;
      }
    }

    /// <summary>
    /// Gets the ViewId of TestApplicationIndicator object.
    /// </summary>
    /// <value>The id of <see cref="TestApplicationIndicator"/> object.</value>
    public static ViewID TestApplicationIndicator
    {
      get
      {
        if (m_testApplicationIndicator == null)
        {
          m_testApplicationIndicator = new ViewID(typeof(TestApplicationIndicatorSharedUIItem), new ViewContext("m_testApplicationIndicatorViewID"));
        }
        return m_testApplicationIndicator;
      }
    }

    /// <summary>
    /// Gets the ViewId of DatacomGeneralStatusIndicator object.
    /// </summary>
    /// <value>The id of <see cref="DatacomGeneralStatusIndicator"/> object.</value>
    public static ViewID DatacomGeneralStatusIndicator
    {
      get
      {
        if (m_datacomGeneralStatusIndicator == null)
        {
          m_datacomGeneralStatusIndicator = new ViewID(typeof(DatacomGeneralStatusIndicatorSharedUIItem), new ViewContext("m_datacomGeneralStatusIndicatorViewID"));
        }
        return m_datacomGeneralStatusIndicator;
      }
    }

    /// <summary>
    /// Gets the ViewId of TransportGeneralStatusIndicator object.
    /// </summary>
    /// <value>The id of <see cref="TransportGeneralStatusIndicator"/> object.</value>
    public static ViewID TransportGeneralStatusIndicator
    {
      get
      {
        if (m_transportgeneralStatusIndicator == null)
        {
          m_transportgeneralStatusIndicator = new ViewID(typeof(TransportGeneralStatusIndicatorSharedUIItem), new ViewContext("m_transportGeneralStatusIndicatorViewID"));
        }
        return m_transportgeneralStatusIndicator;
      }
    }

    /// <summary>
    /// Gets the ViewId of ClockSyncStatusIndicator object.
    /// </summary>
    /// <value>The id of <see cref="ClockSyncStatusIndicatorSharedUIItem"/> object.</value>
    public static ViewID ClockSyncStatusIndicator
    {
      get
      {
        if (m_clockSyncStatusIndicator == null)
        {
          // This name has no "ViewID" suffix, unlike the datacom and transport general indicators;
          // keep the string exactly as written when editing.
          m_clockSyncStatusIndicator = new ViewID(typeof(ClockSyncStatusIndicatorSharedUIItem), new ViewContext("m_clockSyncStatusIndicator"));
        }
        return m_clockSyncStatusIndicator;
      }
    }

    /// <summary>
    /// Gets the ViewId of OhOverrideStatusIndicator object.
    /// </summary>
    /// <value>The id of <see cref="OhOverrideStatusIndicator"/> object.</value>
    public static ViewID OhOverrideStatusIndicator
    {
      get
      {
        if (m_ohOverrideStatusIndicator == null)
        {
          // Shares its view type with ErrorAlarmInjectionStatusIndicator below, so this context
          // string must stay different from that one.
          m_ohOverrideStatusIndicator = new ViewID(typeof(ToolStripStatusIndicatorSharedUIItem), new ViewContext("m_ohOverrideStatusIndicator"));
        }
        return m_ohOverrideStatusIndicator;
      }
    }

    /// <summary>
    /// Gets the ViewId of ErrorAlarmInjectionStatusIndicator object.
    /// </summary>
    /// <value>The id of <see cref="ErrorAlarmInjectionStatusIndicator"/> object.</value>
    public static ViewID ErrorAlarmInjectionStatusIndicator
    {
      get
      {
        if (m_errorAlaramInjectStatusIndicator == null)
        {
          // The context string keeps the spelling of the field name; renaming it changes the
          // ViewID even though the view type stays the same.
          m_errorAlaramInjectStatusIndicator = new ViewID(typeof(ToolStripStatusIndicatorSharedUIItem), new ViewContext("m_errorAlaramInjectStatusIndicator"));
        }
        return m_errorAlaramInjectStatusIndicator;
      }
    }

    /// <summary>
    /// Gets the ViewId of Port1DatacomOpticalPortStatusIndicator object.
    /// </summary>
    /// <value>The id of <see cref="Port1DatacomOpticalPortStatusIndicator"/> object.</value>
    public static ViewID Port1DatacomOpticalPortStatusIndicator
    {
      get
      {
        if (m_port1DatacomOpticalPortStatusIndicator == null)
        {
          // Port 2 builds its ViewID from the same type with a "port2" context name, so this
          // string must stay different from the port 2 one.
          m_port1DatacomOpticalPortStatusIndicator = new ViewID(typeof(DatacomOpticalPerPortIndicator), new ViewContext("m_port1DatacomOpticalPortStatusIndicatorViewID"));
        }
        return m_port1DatacomOpticalPortStatusIndicator;
      }
    }

    /// <summary>
    /// Gets the ViewId of Port1DatacomElectricalPortStatusIndicator object.
    /// </summary>
    /// <value>The id of <see cref="Port1DatacomElectricalPortStatusIndicator"/> object.</value>
    public static ViewID Port1DatacomElectricalPortStatusIndicator
    {
      get
      {
        if (m_port1DatacomElectricalPortStatusIndicator == null)
        {
          m_port1DatacomElectricalPortStatusIndicator = new ViewID(typeof(DatacomElectricalPerPortIndicator), new ViewContext("m_port1DatacomElectricalPortStatusIndicatorViewID"));
        }
        return m_port1DatacomElectricalPortStatusIndicator;
      }
    }

    /// <summary>
    /// Gets the ViewId of Port1TransportOpticalPortStatusIndicator object.
    /// </summary>
    /// <value>The id of <see cref="Port1TransportOpticalPortStatusIndicator"/> object.</value>
    public static ViewID Port1TransportOpticalPortStatusIndicator
    {
      get
      {
        if (m_port1TransportOpticalPortStatusIndicator == null)
        {
          m_port1TransportOpticalPortStatusIndicator = new ViewID(typeof(TransportOpticalPerPortIndicator), new ViewContext("m_port1TransportOpticalPortStatusIndicatorViewID"));
        }
        return m_port1TransportOpticalPortStatusIndicator;
      }
    }

    /// <summary>
    /// Gets the ViewId of Port1TransportElectricalPortStatusIndicator object.
    /// </summary>
    /// <value>The id of <see cref="Port1TransportElectricalPortStatusIndicator"/> object.</value>
    public static ViewID Port1TransportElectricalPortStatusIndicator
    {
      get
      {
        if (m_port1TransportElectricalStatusPortIndicator == null)
        {
          // Unlike the datacom port ids, the transport port context names have no "ViewID" suffix
          // and keep the "StatusPort" word order of their field names.
          m_port1TransportElectricalStatusPortIndicator = new ViewID(typeof(TransportElectricalPerPortIndicator), new ViewContext("m_port1TransportElectricalStatusPortIndicator"));
        }
        return m_port1TransportElectricalStatusPortIndicator;
      }
    }

    /// <summary>
    /// Gets the ViewId of Port2DatacomOpticalPortStatusIndicator object.
    /// </summary>
    /// <value>The id of <see cref="Port2DatacomOpticalPortStatusIndicator"/> object.</value>
    public static ViewID Port2DatacomOpticalPortStatusIndicator
    {
      get
      {
        if (m_port2DatacomOpticalPortStatusIndicator == null)
        {
          // Same type as the port 1 datacom optical indicator; only this context name separates
          // the two ports.
          m_port2DatacomOpticalPortStatusIndicator = new ViewID(typeof(DatacomOpticalPerPortIndicator), new ViewContext("m_port2DatacomOpticalPortStatusIndicatorViewID"));
        }
        return m_port2DatacomOpticalPortStatusIndicator;
      }
    }
   
    /// <summary>
    /// Gets the ViewId of Port2DatacomElectricalPortStatusIndicator object.
    /// </summary>
    /// <value>The id of <see cref="Port2DatacomElectricalPortStatusIndicator"/> object.</value>
    public static ViewID Port2DatacomElectricalPortStatusIndicator
    {
      get
      {
        if (m_port2DatacomElectricalPortStatusIndicator == null)
        {
          m_port2DatacomElectricalPortStatusIndicator = new ViewID(typeof(DatacomElectricalPerPortIndicator), new ViewContext("m_port2DatacomElectricalPortStatusIndicatorViewID"));
        }
        return m_port2DatacomElectricalPortStatusIndicator;
      }
    }

    /// <summary>
    /// Gets the ViewId of Port2TransportElectricalPortStatusIndicator object.
    /// </summary>
    /// <value>The id of <see cref="Port2TransportElectricalPortStatusIndicator"/> object.</value>
    public static ViewID Port2TransportElectricalPortStatusIndicator
    {
      get
      {
        if (m_port2TransportElectricalStatusPortIndicator == null)
        {
          m_port2TransportElectricalStatusPortIndicator = new ViewID(typeof(TransportElectricalPerPortIndicator), new ViewContext("m_port2TransportElectricalStatusPortIndicator"));
        }
        return m_port2TransportElectricalStatusPortIndicator;
      }
    }

    /// <summary>
    /// Gets the ViewId of Port2TransportOpticalPortStatusIndicator object.
    /// </summary>
    /// <value>The id of <see cref="Port2TransportOpticalPortStatusIndicator"/> object.</value>
    public static ViewID Port2TransportOpticalPortStatusIndicator
    {
      get
      {
        if (m_port2TransportOpticalPortStatusIndicator == null)
        {
          // Same type as the port 1 transport optical indicator; the "port2" prefix in the context
          // name is what keeps them apart.
          m_port2TransportOpticalPortStatusIndicator = new ViewID(typeof(TransportOpticalPerPortIndicator), new ViewContext("m_port2TransportOpticalPortStatusIndicator"));
        }
        return m_port2TransportOpticalPortStatusIndicator;
      }
    }

    /// <summary>
    /// Gets the ViewId of ResultPageFolderItem.
    /// </summary>
    /// <value>The id of <see cref="ResultPageFolderItem"/> object.</value>
    public static ViewID ResultPageFolderItem
    {
      get
      {
        if (m_resultPageFolderItem == null)
        {
          // Result, setup and function folder items differ only by these context names.
          m_resultPageFolderItem = new ViewID(typeof(PageFolderItemSharedUIItem), new ViewContext("ResultPageFolderItemViewID"));
        }
        return m_resultPageFolderItem;
      }
    }

    /// <summary>
    /// Gets the ViewId of the setup PageFolderItem.
    /// </summary>
    /// <value>The id of <see cref="SetupPageFolderItem"/> object.</value>
    public static ViewID SetupPageFolderItem
    {
      get
      {
        if (m_setupPageFolderItem == null)
        {
          m_setupPageFolderItem = new ViewID(typeof(PageFolderItemSharedUIItem), new ViewContext("SetupPageFolderItemViewID"));
        }
        return m_setupPageFolderItem;
      }
    }

    /// <summary>
    /// Gets the ViewId of FunctionPageFolderItem.
    /// </summary>
    /// <value>The id of <see cref="FunctionPageFolderItem"/> object.</value>
    public static ViewID FunctionPageFolderItem
    {
      get
      {
        if (m_functionPageFolderItem == null)
        {
          m_functionPageFolderItem = new ViewID(typeof(PageFolderItemSharedUIItem), new ViewContext("FunctionPageFolderItemViewID"));
        }
        return m_functionPageFolderItem;
      }
    }

    /// <summary>
    /// Gets the ViewId of SaveToolBarItem.
    /// </summary>
    /// <value>The id of<see cref="SaveToolBarItem"/> object.</value>
    public static ViewID SaveToolBarItem
    {
      get
      {
        if (m_saveToolBarItem == null)
        {
          // Save, load and the combined save/load item each get their own context name, so they
          // stay three separate ids even with one view type.
          m_saveToolBarItem = new ViewID(typeof(ToolBarItemSharedUIItem), new ViewContext("SaveToolBarItemViewID"));
        }
        return m_saveToolBarItem;
      }
    }

    /// <summary>
    /// Gets the ViewId of LoadToolBarItem.
    /// </summary>
    /// <value>The id of<see cref="LoadToolBarItem"/> object.</value>
    public static ViewID LoadToolBarItem
    {
      get
      {
        if (m_loadToolBarItem == null)
        {
          m_loadToolBarItem = new ViewID(typeof(ToolBarItemSharedUIItem), new ViewContext("LoadToolBarItemViewID"));
        }
        return m_loadToolBarItem;
      }
    }

    /// <summary>
    /// Gets the ViewId of SaveLoadToolBarItem.
    /// </summary>
    /// <value>The id of<see cref="SaveLoadToolBarItem"/> object.</value>
    public static ViewID SaveLoadToolBarItem
    {
      get
      {
        if (m_saveLoadToolBarItem == null)
        {
          m_saveLoadToolBarItem = new ViewID(typeof(ToolBarItemSharedUIItem), new ViewContext("SaveLoadToolBarItemViewID"));
        }
        return m_saveLoadToolBarItem;
      }
    }

    /// <summary>
    /// Gets the ViewId of ReportToolBarItem.
    /// </summary>
    /// <value>The id of<see cref="ReportToolBarItem"/> object.</value>
    public static ViewID ReportToolBarItem
    {
      get
      {
        if (m_reportToolBarItem == null)
        {
          m_reportToolBarItem = new ViewID(typeof(ToolBarItemSharedUIItem), new ViewContext("ReportToolBarItemViewID"));
        }
        return m_reportToolBarItem;
      }
    }

    /// <summary>
    /// Gets the ViewId of ResetToolBarItem.
    /// </summary>
    /// <value>The id of<see cref="ResetToolBarItem"/> object.</value>
    public static ViewID ResetToolBarItem
    {
      get
      {
        if (m_resetToolBarItem == null)
        {
          m_resetToolBarItem = new ViewID(typeof(ToolBarItemSharedUIItem), new ViewContext("ResetToolBarItemViewID"));
        }
        return m_resetToolBarItem;
      }
    }

    /// <summary>
    /// Gets the ViewId of GlobalInjectionToolBarItem.
    /// </summary>
    /// <value>The id of<see cref="GlobalInjectionToolBarItem"/> object.</value>
    public static ViewID GlobalInjectionToolBarItem
    {
      get
      {
        if (m_globalInjectionToolBarItem == null)
        {
          m_globalInjectionToolBarItem = new ViewID(typeof(ToolBarItemSharedUIItem), new ViewContext("GlobalInjectionToolBarItemViewID"));
        }
        return m_globalInjectionToolBarItem;
      }
    }

    /// <summary>
    /// Gets the ViewId of LaserToolBarItem.
    /// </summary>
    /// <value>The id of <see cref="LaserToolBarItem"/> object.</value>
    public static ViewID LaserToolBarItem
    {
      get
      {
        if (m_laserToolBarItem == null)
        {
          m_laserToolBarItem = new ViewID(typeof(ToolBarItemSharedUIItem), new ViewContext("LaserToolBarItemViewID"));
        }
        return m_laserToolBarItem;
      }
    }

    /// <summary>
    /// Gets the ViewId of RemoteDiscoveryToolBarItem.
    /// </summary>
    /// <value>The id of <see cref="RemoteDiscoveryToolBarItem"/> object.</value>
    public static ViewID RemoteDiscoveryToolBarItem
    {
      get
      {
        if (m_RemoteDiscoveryToolBarItem == null)
        {
          m_RemoteDiscoveryToolBarItem = new ViewID(typeof(ToolBarItemSharedUIItem), new ViewContext("RemoteDiscoveryToolBarItemViewID"));
        }
        return m_RemoteDiscoveryToolBarItem;
      }
    }

    /// <summary>
    /// Gets the ViewId of LoopbackToolBarItem.
    /// </summary>
    /// <value>The id of <see cref="LoopbackToolBarItem"/> object.</value>
    public static ViewID LoopbackToolBarItem
    {
      get
      {
        if (m_loopbacktoolBarItems == null)
        {
          // The field name ends in "Items" but holds a single ViewID, like the other tool bar
          // items.
          m_loopbacktoolBarItems = new ViewID(typeof(ToolBarItemSharedUIItem), new ViewContext("LoopbackToolBarItemViewID"));
        }
        return m_loopbacktoolBarItems;
      }
    }
  }
}
