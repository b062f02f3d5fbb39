namespace Ralsanex.Protocol.Client.Telecom
{
  using System.Collections.Generic;
  using Connectors;
  using SonetSdh;
  using Ralsanex.Protocol.Application.Core;
  using Ralsanex.Protocol.Application.Framework;
  using Ralsanex.Protocol.Application.ModelServices;
  using Ralsanex.Protocol.Application.ModelViewPresenter;
  using Ralsanex.Protocol.Client.Clock;
  using Ralsanex.Protocol.Client.Pattern;
  using Ralsanex.Protocol.Client.TestCaseHandler;
  using Ralsanex.Protocol.Instrument.TFConnectorTypes;
  using Ralsanex.Protocol.Instrument.TFDsnTypes;
  using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
  using Ralsanex.Protocol.Client.Framework;
  using Ralsanex.Protocol.Client.Framework.Types;
  using TestSetup = Instrument.FrameworkTypes.TestSetup;
  using Ralsanex.Kernos.Framework.Core;
  using Ralsanex.Kernos.UI.Framework;
  using Ralsanex.Protocol.Application.FrameworkTypes;
  using Ralsanex.Protocol.Application.UI;

  /// <summary>
  /// Provides the SonetShdBertDecoupled <see cref="IApplicationUILayoutOrganizer">LayoutOrganizer</see>.
  /// </summary>
  internal class SonetSdhBertDecoupledScenarioLayoutOrganizer : SonetSdhBertScenarioLayoutOrganizer, IInterfaceConfigurationLayoutParam
  {
    #region Private Fields

    /// <summary>
    /// Defines the view Id to get parameter Settings Page.
    /// </summary>
    private readonly ViewID m_sonetSdhDecoupledParameterSettingsPageViewID;

    /// <summary>
    /// Defines the view Id to get the global setup Page..
    /// </summary>
    private readonly ViewID m_globalSetupPageViewID;

    /// <summary>
    /// Defines the view Id to get the alarmError Page
    /// </summary>
    private readonly ViewID m_alarmErrorPageViewID;

    /// <summary>
    /// Defines a page builder for the modification page.
    /// </summary>
    private IApplicationPageBuilder m_sonetSdhDecoupledScenarioParameterSettingsPageBuilder;

    /// <summary>
    /// Defines the page builder for the global setup page.
    /// </summary>
    private IApplicationPageBuilder m_globalSetupPageBuilder;

    /// <summary>
    /// Defines the page builder for the alar error page
    /// </summary>
    private IApplicationPageBuilder m_alarmErrorPageBuilder;

    /// <summary>
    /// Defines a presenter builder for the Tx transport electrical port status indicator.
    /// </summary>
    private ISharedUIItemPresenterBuilder m_txElectricalPortStatusIndicatorPresenterBuilder;

    /// <summary>
    /// Defines a presenter builder for the Tx transport optical port status indicator.
    /// </summary>
    private ISharedUIItemPresenterBuilder m_txOpticalPortStatusIndicatorPresenterBuilder;

    /// <summary>
    /// Defines a presenter builder for the Rx transport electrical port status indicator.
    /// </summary>
    private ISharedUIItemPresenterBuilder m_rxElectricalPortStatusIndicatorPresenterBuilder;

    /// <summary>
    /// Defines a presenter builder for the Rx transport optical port status indicator.
    /// </summary>
    private ISharedUIItemPresenterBuilder m_rxOpticalPortStatusIndicatorPresenterBuilder;

    /// <summary>
    /// Defines a presenter builder for the laser.
    /// </summary>
    private ISharedUIItemPresenterBuilder m_laserToolBarItemPresenterBuilder;

    /// <summary>
    /// Defines the build for the SFP Page.
    /// </summary>
    private IApplicationPageBuilder m_sfpPageBuilder;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SonetSdhBertDecoupledScenarioLayoutOrganizer"/> class.
    /// </summary>
    /// <param name="testScenarioID">The test scenario id.</param>
    /// <param name="serviceProvider">The application core layout service provider.</param>
    /// <param name="scenarioActivatorStatusdaptiveContent">The scenario activation status adaptive content controller.</param>
    /// <param name="sharedUILayout">The shared UI layout.</param>
    /// <param name="sharedUILayoutActivator">The shared UI layout activator.</param>
    /// <param name="scenarioManagerViewAccessor">The Scenario Manager View Accessor.</param>
    /// <param name="applicationShellSetupTabWorkspaceViewIDAccessor">The application shell workspace view id accessor.</param>
    /// <param name="pageFolderItemLayoutParamFactory">Defines the page folder item layout parameter factory.</param>
    /// <param name="applicationScenarioManagerInterfaceTabWorkspaceAccessor">The Interface TabWorkspaceAccessor.</param>
    /// <param name="sonetSdhBertDecoupledAdaptiveContentController">The SonetSdh Bert decoupled adaptive content controller.</param>
    /// <param name="sonetSdhLayoutOrganizer">The sonetSdh layout organizer.</param>
    /// <param name="connectorLayoutOrganizer">The connector layout organizer.</param>
    /// <param name="clockSyncLayoutOrganizer">The clock sync layout organizer.</param>
    /// <param name="patternLayoutOrganizer">The pattern layout organizer.</param>
    /// <param name="globalInjectionViewSetter">The global injection view setter.</param>
    /// <param name="testCaseHandlerLayoutOrganizer">The test case handler layout organizer.</param>
    public SonetSdhBertDecoupledScenarioLayoutOrganizer(OrganizationID testScenarioID,
       IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
       IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent,
       ISharedUILayout sharedUILayout,
       ISharedUILayoutActivator sharedUILayoutActivator,
       IApplicationScenarioManagerViewAccessor scenarioManagerViewAccessor,
       IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
       IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory,
       IApplicationScenarioManagerInterfaceTabWorkspaceAccessor applicationScenarioManagerInterfaceTabWorkspaceAccessor,
       IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController,
       ISonetSdhLayoutOrganizerBoth sonetSdhLayoutOrganizer,
       ITelecomConnectorLayoutOrganizer connectorLayoutOrganizer,
       IClockSyncLayoutOrganizer clockSyncLayoutOrganizer,
       IPatternLayoutOrganizer patternLayoutOrganizer,
       IGlobalInjectionViewSetter globalInjectionViewSetter,
       ITestCaseHandlerFeatureUILayoutOrganizer testCaseHandlerLayoutOrganizer
      )
      : base(testScenarioID,
      serviceProvider,
      scenarioActivatorStatusdaptiveContent,
      sharedUILayout,
      sharedUILayoutActivator,
      scenarioManagerViewAccessor,
      applicationShellSetupTabWorkspaceViewIDAccessor,
      pageFolderItemLayoutParamFactory,
      applicationScenarioManagerInterfaceTabWorkspaceAccessor,
      sonetSdhBertDecoupledAdaptiveContentController,
      sonetSdhLayoutOrganizer,
      connectorLayoutOrganizer,
      clockSyncLayoutOrganizer,
      patternLayoutOrganizer,
      DirectionConfiguration.BothDecoupled,
      globalInjectionViewSetter,
      testCaseHandlerLayoutOrganizer)
    {
      // The accessor is used directly below to derive the settings page organization, so a null
      // must fail here rather than as a null reference later.
      Guard.ThrowIfParamNull(applicationScenarioManagerInterfaceTabWorkspaceAccessor, "applicationScenarioManagerInterfaceTabWorkspaceAccessor");

      // The settings page gets its own organization, nested under the parameter settings deck
      // workspace, so its view ID is distinct from any page built under OrganizationID.
      OrganizationID sonetSdhDecoupledParameterSettingsAreaDeckWorkspaceOrganizationID = ViewBuildingServices.CreateOrganizationID(
        applicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "sonetSdhDecoupledParameterSettingsPage");
      m_sonetSdhDecoupledParameterSettingsPageViewID = ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(sonetSdhDecoupledParameterSettingsAreaDeckWorkspaceOrganizationID));

      // The global setup and alarm/error views use this organizer's OrganizationID, which the base
      // constructor has already set by this point.
      m_globalSetupPageViewID = ViewBuildingServices.CreateViewID(typeof(GlobalSetupPage), new ViewContext(OrganizationID));
      m_alarmErrorPageViewID = ViewBuildingServices.CreateViewID(typeof(SonetSdhAlarmErrorPage), new ViewContext(OrganizationID));
    }
    #endregion

    #region LayoutOrganizer Methods

    /// <summary>
    /// <see cref="SonetSdhBertTelecomAppLayoutOrganizer.OnSonetSdhBertTelecomAppInitialize"/>
    /// </summary>
    protected override void OnSonetSdhBertTelecomAppInitialize(IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
    {
      // Install the shared ui item presenter builder.
      m_laserToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.
        CreateSharedUIItemPresenterBuilder<LaserToolBarItemPresenter, ILaserModelProvider, IToolBarItemView>();

      // Dynamic registration ties the builder to the adaptive content controller, so the item is
      // shown only when OnUpdateLayout lists it in the shared items.
      RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.LaserToolBarItem, 
        m_laserToolBarItemPresenterBuilder,
        sonetSdhBertDecoupledAdaptiveContentController);

      // Install the shared ui item for status indicator of transport electrical port presenter builder.
      m_txElectricalPortStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.
        CreateSharedUIItemPresenterBuilder<
        TxTransportElectricalPerPortStatusPresenter, 
        ITxElectricalTransportPerPortStatusModelProvider,
        ITransportElectricalPerPortStatusView>();

      // Port 1 carries the Tx side: OnUpdateLayout picks the Port1 indicator from the Tx connector
      // type.
      RegisterDynamicSharedUIItemPresenterBuilder(
        SharedUIItems.Port1TransportElectricalPortStatusIndicator, 
        m_txElectricalPortStatusIndicatorPresenterBuilder,
        sonetSdhBertDecoupledAdaptiveContentController);

      // Install the shared ui item for status indicator of transport optical port presenter builder.
      m_txOpticalPortStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.
        CreateSharedUIItemPresenterBuilder<
        TxTransportOpticalPerPortStatusPresenter, 
        ITxOpticalTransportPerPortStatusModelProvider,
        ITransportOpticalPerPortStatusView>();

      // Only one of the two Port1 indicators, optical or electrical, is listed for a given Tx
      // connector.
      RegisterDynamicSharedUIItemPresenterBuilder(
        SharedUIItems.Port1TransportOpticalPortStatusIndicator, 
        m_txOpticalPortStatusIndicatorPresenterBuilder,
        sonetSdhBertDecoupledAdaptiveContentController);

      // Install the shared ui item for status indicator of electrical port presenter builder.
      m_rxElectricalPortStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.
        CreateSharedUIItemPresenterBuilder<
        RxTransportElectricalPerPortStatusPresenter, 
        IRxElectricalTransportPerPortStatusModelProvider,
        ITransportElectricalPerPortStatusView>();

      // Port 2 carries the Rx side, selected from the Rx connector type in OnUpdateLayout.
      RegisterDynamicSharedUIItemPresenterBuilder(
        SharedUIItems.Port2TransportElectricalPortStatusIndicator, 
        m_rxElectricalPortStatusIndicatorPresenterBuilder,
        sonetSdhBertDecoupledAdaptiveContentController);

      // Install the shared ui item for status indicator of transport optical port presenter builder.
      m_rxOpticalPortStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.
        CreateSharedUIItemPresenterBuilder<
        RxTransportOpticalPerPortStatusPresenter, 
        IRxOpticalTransportPerPortStatusModelProvider, 
        ITransportOpticalPerPortStatusView>();

      // Tx and Rx optical indicators share ITransportOpticalPerPortStatusView but take different
      // model providers, so each direction reads its own port status.
      RegisterDynamicSharedUIItemPresenterBuilder(
        SharedUIItems.Port2TransportOpticalPortStatusIndicator,
        m_rxOpticalPortStatusIndicatorPresenterBuilder,
        sonetSdhBertDecoupledAdaptiveContentController);

      // Build up the three application pages.
      m_sonetSdhDecoupledScenarioParameterSettingsPageBuilder = ViewBuilderFactory.
        CreateApplicationPageBuilder<
        SonetShdBertDecoupledScenarioParameterSettingsPage,
        SonetSdhBertDecoupledScenarioParameterSettingsPresenter,
        ISonetSdhBertDecoupledScenarioParameterSettingsModelProvider,
        ISonetSdhBertDecoupledScenarioParameterSettingsView>(
          m_sonetSdhDecoupledParameterSettingsPageViewID);

      // Dynamic, because the settings page is shown only while content is present; OnUpdateLayout
      // adds it to the parameter deck only in that case.
      RegisterDynamicPageBuilder(m_sonetSdhDecoupledScenarioParameterSettingsPageBuilder,
        sonetSdhBertDecoupledAdaptiveContentController);

      // Global setup and alarm/error pages are static builders; they are added and removed with
      // activation rather than with layout updates.
      m_globalSetupPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<
          GlobalSetupPage,
          GlobalSetupPresenter,
          IGlobalSetupModelProvider,
          IGlobalPageLayoutParam,
          IGlobalSetupView>(m_globalSetupPageViewID);
      RegisterStaticBuilder(m_globalSetupPageBuilder);

      m_alarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<
          SonetSdhAlarmErrorPage,
          SonetSdhAlarmErrorPresenter,
          ISonetSdhBertAlarmErrorModelProvider,
          ISonetSdhAlarmErrorPageLayoutParam,
          ISonetSdhAlarmErrorView>(m_alarmErrorPageViewID);
      RegisterStaticBuilder(m_alarmErrorPageBuilder);

      // The SFP view ID is kept only locally; the builder's ViewID is used later when the SFP tab
      // is added.
      ViewID sfpPageViewID = ViewBuildingServices.CreateViewID(typeof(SfpPage), new ViewContext(OrganizationID));
      m_sfpPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<
            SfpPage,
            SfpPresenter,
            ISfpModelProvider,
            ISfpView>(sfpPageViewID);
      // Dynamic, because the SFP tab appears only when at least one side has an optical connector.
      RegisterDynamicPageBuilder(m_sfpPageBuilder, sonetSdhBertDecoupledAdaptiveContentController);

      // Register the help page of the parameter settings page.
      IHelpPage pageFolderItemLayoutParamHelpPage = HelpPageFactory.CreateHelpPage(SignalHelpID);
      // Help pages are keyed by view ID, so they need the IDs fixed in the constructor and must
      // match the IDs the builders were created with.
      HelpRegistrationService.Register(m_sonetSdhDecoupledParameterSettingsPageViewID, pageFolderItemLayoutParamHelpPage);

      // Register the help page of the Alarm Error page
      IHelpPage alarmErrorHelpPage = HelpPageFactory.CreateHelpPage(AlarmsErrorsHelpID);
      HelpRegistrationService.Register(m_alarmErrorPageViewID, alarmErrorHelpPage);

      // Register the help page of the Global Setup page
      IHelpPage globalHelpPage = HelpPageFactory.CreateHelpPage(GlobalHelpID);
      HelpRegistrationService.Register(m_globalSetupPageViewID, globalHelpPage);

      // Register the help page of the SFP page.
      IHelpPage sfpPageHelpPage = HelpPageFactory.CreateHelpPage(SfpPageHelpID);
      HelpRegistrationService.Register(sfpPageViewID, sfpPageHelpPage);
    }

    /// <summary>
    /// Clears all the references to the view builders and shared ui item view presenter builders.
    /// </summary>
    protected override void OnSonetSdhBertTelecomAppPostUninitialize()
    {
      // Runs after uninitialization, so the base class has already finished with these builders;
      // later layout calls would fail on the null fields until initialization runs again.
      m_rxOpticalPortStatusIndicatorPresenterBuilder = null;
      m_rxElectricalPortStatusIndicatorPresenterBuilder = null;
      m_txOpticalPortStatusIndicatorPresenterBuilder = null;
      m_txElectricalPortStatusIndicatorPresenterBuilder = null;
      m_laserToolBarItemPresenterBuilder = null;

      m_sonetSdhDecoupledScenarioParameterSettingsPageBuilder = null;
      m_globalSetupPageBuilder = null;
      m_alarmErrorPageBuilder = null;
      m_sfpPageBuilder = null;
    }

    /// <summary>
    /// <see cref="SonetSdhBertTelecomAppLayoutOrganizer.OnSonetSdhBertTelecomAppActivate"/>.
    /// </summary>
    protected override void OnSonetSdhBertTelecomAppActivate()
    {
      // The trailing 2 in the tab info is an ordering value, like the 3 given to the SFP tab.
      PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_globalSetupPageBuilder, ViewBuildingServices.CreateTabViewInfo(Properties.LanguageResources.Global, Properties.LanguageResources.Global, 2),
         SetupTabWorkspaceViewID);

      PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_alarmErrorPageBuilder, ViewBuildingServices.CreateViewInfo(), AlarmErrorDeckWorkspaceID);
      // The main alarm/error page ID is taken from the builder that was just registered, so the
      // two always point at the same view.
      SetMainErrorAlarmPageId(m_alarmErrorPageBuilder.ViewID);
    }

    /// <summary>
    /// <see cref="SonetSdhBertTelecomAppLayoutOrganizer.OnSonetSdhBertTelecomAppDeactivate"/>.
    /// </summary>
    protected sealed override void OnSonetSdhBertTelecomAppDeactivate()
    {
      // Removes by the same view IDs added on activation; activation must have run first, because
      // the builders are null after uninitialization.
      PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_globalSetupPageBuilder.ViewID);
      PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_alarmErrorPageBuilder.ViewID);
    }

    /// <summary>
    /// Creates the <see cref="IApplicationPageBuilder" /> for the signal structure page.
    /// </summary>
    /// <param name="signalStructureAreaViewId">The Signal Structure Area View ID.</param>
    /// <returns>
    /// A SignalStructureAreaPageBuilder.
    /// </returns>
    protected sealed override IApplicationPageBuilder CreateSonetSdhBertSignalStructureAreaPageBuilder(ViewID signalStructureAreaViewId)
    {
      // Uses the decoupled signal structure page and presenter so that Tx and Rx structures can be
      // set separately.
      return ViewBuilderFactory.CreateApplicationPageBuilder<DecoupledSignalStructureAreaPage,
        SonetSdhBertDecoupledSignalStructureAreaPresenter,
        ISonetSdhBertDecoupledSignalStructureAreaModelProvider,
        IModifyStructureFormGetterLayoutParam,
        IDecoupledSignalStructureAreaView>(
        signalStructureAreaViewId);
    }

    /// <summary>
    /// <see cref="SonetSdhBertTelecomAppLayoutOrganizer.OnUpdateLayout"/>
    /// </summary>
    protected override void OnUpdateLayout(ISonetSdhBertScenarioAdaptiveContent content,
      IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
    {
      // Create the interface page mappings
      Dictionary<ViewID, IViewInfo> interfaceViewInfos = new Dictionary<ViewID, IViewInfo>();
      // Both dictionaries and the list stay empty when content is null, so the update calls below
      // then clear the dynamic workspaces and shared items.
      Dictionary<ViewID, IViewInfo> parameterViewInfos = new Dictionary<ViewID, IViewInfo>();
      // The order in which items are added is the order handed to
      // UpdateDynamicContentSharedUIItems.
      List<ViewID> sharedItems = new List<ViewID>();

      //indicates a sfp page has been added to the ui
      bool sfpPageAdded = false;

      // A null content means there is no current configuration; only the empty layout is then
      // applied.
      if (content != null)
      {
        // Add the dynamic deck pages.
        parameterViewInfos.Add(m_sonetSdhDecoupledScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());

        // Set current configuration
        LoTypeTx = content.TxSonetSdh.LoType;
        // Lo and Ho types are kept separately for Tx and Rx because the two directions may differ
        // in this scenario.
        HoTypeTx = content.TxSonetSdh.HoType;
        LoTypeRx = content.RxSonetSdh.LoType;
        HoTypeRx = content.RxSonetSdh.HoType;
        SonetSdhModeTx = content.TxSonetSdh.SonetSdhMode;
        // The Tx DSn/PDH mapping is always set to None here, whatever the content holds.
        DsnPdhMappingTx = DsnPdhMapping.None;
        // SonetSdhMode and ConnectorType are both taken from the Tx side only.
        SonetSdhMode = content.TxSonetSdh.SonetSdhMode;
        ConnectorType = content.TxConnector.ConnectorType;


        // A Tx connector that is neither optical nor electrical throws, so the layout is never
        // built for it.
        if (ConnectorUtil.IsOptical(content.TxConnector.ConnectorType))
        {
          // The laser toolbar item depends only on the Tx connector; an optical Rx alone does not
          // show it.
          sharedItems.Add(SharedUIItems.LaserToolBarItem);

          // connector specifc ui is shown on the port 1 status

          // The presenter of the optical transport port adds itself as an expander button
          // so no page is required

          sharedItems.Add(SharedUIItems.Port1TransportOpticalPortStatusIndicator);

          //SFP Tab
          interfaceViewInfos.Add(m_sfpPageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(
            Properties.LanguageResources.SFP, Properties.LanguageResources.SFP, true, 3));
          // This flag keeps the SFP tab from being added twice, because adding the same ViewID to
          // the dictionary again would throw.
          sfpPageAdded = true;
        }
        else if (ConnectorUtil.IsElectrical(content.TxConnector.ConnectorType))
        {
          // The presenter of the electrical transport port adds itself as an expander button
          // so no page is required

          sharedItems.Add(SharedUIItems.Port1TransportElectricalPortStatusIndicator);
        }
        else
          throw new System.ApplicationException(
            string.Format("{0} is not supported for ConnectorType", content.TxConnector.ConnectorType));

        // The Rx connector follows the same rules as Tx: optical, electrical, or an exception.
        if (ConnectorUtil.IsOptical(content.RxConnector.ConnectorType))
        {
          sharedItems.Add(SharedUIItems.Port2TransportOpticalPortStatusIndicator);

          //SFP Tab Add if not added already
          if (!sfpPageAdded)
          {
            // With an electrical Tx and an optical Rx, the SFP tab comes from here only.
            interfaceViewInfos.Add(m_sfpPageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(
              Properties.LanguageResources.SFP, Properties.LanguageResources.SFP, true, 3));
          }
        }
        else if (ConnectorUtil.IsElectrical(content.RxConnector.ConnectorType))
          sharedItems.Add(SharedUIItems.Port2TransportElectricalPortStatusIndicator);
        else
          throw new System.ApplicationException(
            string.Format("{0} is not supported for ConnectorType", content.RxConnector.ConnectorType));
      }

      // Update the dynamic area shared ui item area, area view workspaces
      UpdateDynamicContentWorkspace(ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.InterfaceTabWorkspaceViewID,
                                    interfaceViewInfos, sonetSdhBertDecoupledAdaptiveContentController);
      // These are applied even when content is null, so stale pages from an earlier configuration
      // are removed.
      UpdateDynamicContentWorkspace(
        ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceViewID,
        parameterViewInfos,
        sonetSdhBertDecoupledAdaptiveContentController);

      // Only the shared items listed above stay visible; any other dynamic items registered
      // earlier are hidden.
      UpdateDynamicContentSharedUIItems(sharedItems, sonetSdhBertDecoupledAdaptiveContentController);
    }

    /// <summary>
    /// <see cref="SonetSdhBertTelecomAppLayoutOrganizer.OnInvalidateLayout"/>
    /// </summary>
    protected override void OnInvalidateLayout(IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
    {
      // Invalidation deactivates dynamic page builders and shared item presenters; static pages
      // remain until deactivation.
      DeactivateDynamicApplicationPageBuilders(sonetSdhBertDecoupledAdaptiveContentController);
      DeactivateDynamicSharedUIItemPresenterBuilders(sonetSdhBertDecoupledAdaptiveContentController);
    }

    #endregion

    #region IInterfaceConfigurationLayoutParam Members

    /// <summary>
    /// Gets the topology.
    /// </summary>
    /// <value>
    /// The topology.
    /// </value>
    public TestSetup.Topology Topology
    {
      // This is constant for this organizer: the decoupled scenario always reports decoupled
      // signalling as its topology.
      get { return Instrument.FrameworkTypes.TestSetup.Topology.Decouple; }
    }

    #endregion
  }
}
