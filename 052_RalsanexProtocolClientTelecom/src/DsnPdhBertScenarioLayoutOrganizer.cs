/*
 * Abstract base for DsnPdh BERT scenario layouts: it hooks a DsnPdh layout organizer and one
 * adaptive content controller into the base telecom organizer's pre-initialize, initialize,
 * activate and uninitialize steps, and builds an auto-detect workspace form with its page.
 * Pre-initialize hands the shared workspace IDs and the controller to the DsnPdh and connector
 * organizers. Initialize then creates the auto-detect builders and form, activate registers the
 * page view in that form, and deactivate and uninitialize undo these steps in reverse order.
 * Adaptive content updates reach this class through a listener and are forwarded to subclass hooks
 * and the child organizers.
 */
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
  /// <summary>
  /// Reports its Tx and Rx settings through the layout parameter interfaces it implements;
  /// subclasses fill the values through the protected setters.
  /// </summary>
  internal abstract class DsnPdhBertScenarioLayoutOrganizer : TelecomScenarioLayoutOrganizer,
    IDecoupledPhysicalInterfaceConfigurationLayoutParam, ITxPhysicalInterfaceConfigurationLayoutParam,
    IRxPhysicalInterfaceConfigurationLayoutParam,
    Ralsanex.Protocol.Client.DsnPdh.IDecoupledFramingConfigurationLayoutParam,
    Ralsanex.Protocol.Client.DsnPdh.IRxFramingConfigurationLayoutParam,
    Ralsanex.Protocol.Client.DsnPdh.ITxFramingConfigurationLayoutParam,
    IGlobalPageLayoutParam,
    IPerformanceMonitoringLayerSelectionLayoutParam, IAutoDetectFormGetterLayoutParam,
    ILayoutParameterProvider, IApplicationWorkspaceFormCreator<IAutoDetectWorkspaceForm>
  {
    /// <summary>
    /// One controller shared with the DsnPdh organizer (as its DsnPdh content) and the connector
    /// organizer (as its connector content), and passed to every subclass hook that takes it.
    /// </summary>
    private readonly IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent>
      m_dsnPdhBertDecoupledAdaptiveContentController;

    /// <summary>
    /// Set only in the constructor, after the null guard, so it is never null inside the lifecycle
    /// methods.
    /// </summary>
    protected IDsnPdhLayoutOrganizerBoth DsnPdhLayoutOrganizer { get; private set; }

    /// <summary>
    /// Created in OnTelecomAppInitialize and set back to null in OnTelecomAppUninitialize, so it
    /// holds a value only between those two calls.
    /// </summary>
    private ViewID AutoDetectDeckWorkspaceId { get; set; }
    private WorkspaceBuilder AutoDetectDeckWorkspaceBuilder { get; set; }
    
    /// <summary>
    /// Created in OnTelecomAppInitialize; its view is added to the auto-detect form on activate and
    /// removed by its ViewID on deactivate.
    /// </summary>
    private IApplicationPageBuilder m_autoDetectPageBuilder;
    private IApplicationFormBuilder<IAutoDetectWorkspaceForm> m_autoDetectWorkspaceFormBuilder;

    /// <summary>
    /// Receives the controller's update and invalidate notifications once RegisterAdaptiveContent
    /// pairs it with the controller in OnTelecomAppPreInitialize.
    /// </summary>
    readonly IAdaptiveContentLayoutListener<IDsnPdhBertScenarioAdaptiveContent> m_dsnPdhBertDecoupledAcListener =
      new AdaptiveContentLayoutListener<IDsnPdhBertScenarioAdaptiveContent>();

    protected DsnPdhBertScenarioLayoutOrganizer(OrganizationID testScenarioID,
      IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
      IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent,
      ISharedUILayout sharedUILayout, ISharedUILayoutActivator sharedUILayoutActivator,
      IApplicationScenarioManagerViewAccessor scenarioManagerViewAccessor,
      IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
      IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory,
      IApplicationScenarioManagerInterfaceTabWorkspaceAccessor applicationScenarioManagerInterfaceTabWorkspaceAccessor,
      IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent>
        dsnPdhBertDecoupledAdaptiveContentControllerController,
      IDsnPdhLayoutOrganizerBoth dsnPdhLayoutOrganizer,
      ITelecomConnectorLayoutOrganizer connectorLayoutOrganizer,
      IClockSyncLayoutOrganizer clockSyncLayoutOrganizer,
      IPatternLayoutOrganizer patternLayoutOrganizer,
      DirectionConfiguration directionConfiguration,
      IGlobalInjectionViewSetter globalInjectionViewSetter,
      ITestCaseHandlerFeatureUILayoutOrganizer testCaseHandlerLayoutOrganizer)
      : base(testScenarioID, serviceProvider, scenarioActivatorStatusdaptiveContent, sharedUILayoutActivator,
        sharedUILayout,
        scenarioManagerViewAccessor, applicationShellSetupTabWorkspaceViewIDAccessor,
        applicationScenarioManagerInterfaceTabWorkspaceAccessor,
        pageFolderItemLayoutParamFactory, connectorLayoutOrganizer, clockSyncLayoutOrganizer, patternLayoutOrganizer, 
        directionConfiguration, globalInjectionViewSetter, testCaseHandlerLayoutOrganizer)
    {
      // Guard calls reject null dependencies here, so every later use of the controller and the
      // DsnPdh organizer can skip null checks.
      Guard.ThrowIfParamNull(dsnPdhBertDecoupledAdaptiveContentControllerController,
        "dsnPdhBertDecoupledAdaptiveContentControllerController");

      Guard.ThrowIfParamNull(dsnPdhLayoutOrganizer, "dsnPdhLayoutOrganizer");
      DsnPdhLayoutOrganizer = dsnPdhLayoutOrganizer;

      m_dsnPdhBertDecoupledAdaptiveContentController = dsnPdhBertDecoupledAdaptiveContentControllerController;

      ViewBuildingServices.CreateOrganizationID(OrganizationID, "FractionalConfigForm");

      // Both handlers are added before any registration, so the first notification already reaches
      // UpdateLayout or InvalidateLayout.
      m_dsnPdhBertDecoupledAcListener.UpdateLayoutsActionList.Add(UpdateLayout);
      m_dsnPdhBertDecoupledAcListener.InvalidateLayoutActionList.Add(InvalidateLayout);

      // Single Rx is the default; a subclass can change it through the protected setter.
      IsDualRx = false;
    }

    #region Get and Set Fields

    #region ITxPhysicalInterfaceConfigurationLayoutParam Members

    public LoType LoTypeTx { get; protected set; }

    public HoType HoTypeTx { get; protected set; }

    #endregion

    #region IRxPhysicalInterfaceConfigurationLayoutParam Members

    /// <summary>
    /// Rx high-order and low-order types are always None here, whatever the Tx values are set to.
    /// </summary>
    public HoType HoTypeRx
    {
      get { return HoType.None; }
    }

    public LoType LoTypeRx
    {
      get { return LoType.None; }
    }

    #endregion

    public SonetSdhMode SonetSdhModeTx { get; protected set; }

    #region IDecoupledFramingConfigurationLayoutParam Members

    public DsnPdhMapping DsnPdhMappingTx { get; protected set; }
    public DsnPdhMapping DsnPdhMappingRx { get; protected set; }

    #endregion                                                
    
    #region IPerformanceMonitoringLayerSelectionLayoutParam Members

    /// <summary>
    /// Unlike the other layout values, this one has a public setter.
    /// </summary>
    public int SelectedEpmsLayer { get; set; }

    #endregion



    #region IGlobalPageLayoutParam Members

    public bool IsDualRx { get; protected set; }

    #endregion
    #region IAutoDetectFormGetterLayoutParam Members

    /// <summary>
    /// Assigned in OnTelecomAppInitialize and cleared in OnTelecomAppUninitialize; activate and
    /// deactivate dereference it, so they need initialize to have run first.
    /// </summary>
    public IAutoDetectWorkspaceForm AutoDetectForm { get; private set; }

    #endregion
    #endregion

    #region IApplicationWorkspaceFormCreator Members

    /// <summary>
    /// Used as the form factory, because OnTelecomAppInitialize passes this instance to the
    /// workspace form builder.
    /// </summary>
    public IAutoDetectWorkspaceForm CreateWorkspaceForm(IWorkContext workContext, WorkspaceBuilder workspaceBuilder)
    {
      return new AutoDetectWorkspaceForm(workContext, workspaceBuilder, true);
    }

    #endregion

    #region Initialize and Activate the LayoutOrganizer
    /// <summary>
    /// Sealed so subclasses extend it through OnDsnPdhTelecomAppPreInitialize, which runs last and
    /// therefore already sees the workspace IDs and content handed to the child organizers.
    /// </summary>
    protected sealed override void OnTelecomAppPreInitialize()
    {
      RegisterChildInitialized();
      RegisterChildActivable();

      RegisterAdaptiveContent(m_dsnPdhBertDecoupledAdaptiveContentController, m_dsnPdhBertDecoupledAcListener);

      DsnPdhLayoutOrganizer.FunctionsTabWorkspaceID = FunctionsTabWorkspaceID;
      DsnPdhLayoutOrganizer.SetupTabWorkspaceID = SetupTabWorkspaceViewID;
      DsnPdhLayoutOrganizer.ResultsTabWorkspaceID = ResultsTabWorkspaceID;
      DsnPdhLayoutOrganizer.DsnPdhAdaptiveContent = m_dsnPdhBertDecoupledAdaptiveContentController;
      DsnPdhLayoutOrganizer.DirectionConfiguration = DirectionConfiguration;
      DsnPdhLayoutOrganizer.EpmsContentDeckWorkspaceID = EpmsContentDeckWorkspaceID;

      ConnectorLayoutOrganizer.ConnectorAdaptiveContent = m_dsnPdhBertDecoupledAdaptiveContentController;

      OnDsnPdhTelecomAppPreInitialize();
    }

    /// <summary>
    /// Mirrors pre-initialize: the subclass hook runs first, while the child organizers still hold
    /// their IDs and content, and only then are those references cleared.
    /// </summary>
    protected sealed override void OnTelecomAppPostUninitialize()
    {
      OnDsnPdhTelecomAppPostUninitialize();

      DsnPdhLayoutOrganizer.FunctionsTabWorkspaceID = null;
      DsnPdhLayoutOrganizer.SetupTabWorkspaceID = null;
      DsnPdhLayoutOrganizer.ResultsTabWorkspaceID = null;
      DsnPdhLayoutOrganizer.DsnPdhAdaptiveContent = null;

      ConnectorLayoutOrganizer.ConnectorAdaptiveContent = null;
    }

    protected sealed override void OnTelecomAppInitialize()
    {
      // The deck workspace ID is keyed to this organizer's OrganizationID, and the page view ID
      // below uses the same key.
      AutoDetectDeckWorkspaceId = new ViewID(typeof (DeckWorkspace), new ViewContext(OrganizationID));

      AutoDetectDeckWorkspaceBuilder = ViewBuildingServices.CreateDeckWorkspaceBuilder(
        AutoDetectDeckWorkspaceId);
      m_autoDetectWorkspaceFormBuilder =
        ViewBuilderFactory.CreateApplicationWorkspaceFormBuilder<IAutoDetectWorkspaceForm,
          IAutoDetectWorkspaceFormView>(
          AutoDetectDeckWorkspaceBuilder, this);

      ViewID autoDetectPageViewID = ViewBuildingServices.CreateViewID(typeof (AutoDetectPage),
        new ViewContext(OrganizationID));
      m_autoDetectPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<AutoDetectPage, AutoDetectPresenter,
        IAutoDetectModelProvider, IAutoDetectPageView>(autoDetectPageViewID);

      // The form is created at once and fixed at 285 by 145 with zone activation on; only the page
      // view inside it is added and removed on each activate.
      AutoDetectForm = m_autoDetectWorkspaceFormBuilder.CreateForm();
      AutoDetectForm.WorkspaceRoot.ZoneActivationManager.Enabled = true;
      AutoDetectForm.TitleBarText.Text = LanguageResources.AutoDetect;
      AutoDetectForm.WorkspaceViewSize = new Size(285, 145);

      // Both builders are registered with the base organizer as static builders, separate from the
      // per-activation view registration.
      RegisterStaticBuilder(m_autoDetectWorkspaceFormBuilder);
      RegisterStaticBuilder(m_autoDetectPageBuilder);

      // The subclass hook runs after the form exists, so it can read AutoDetectForm.
      OnDsnPdhTelecomAppInitialize(m_dsnPdhBertDecoupledAdaptiveContentController);
    }

    protected sealed override void OnTelecomAppUninitialize()
    {
      OnDsnPdhTelecomAppUninitialize();

      AutoDetectDeckWorkspaceBuilder = null;
      m_autoDetectWorkspaceFormBuilder = null;

      AutoDetectDeckWorkspaceId = null;
      AutoDetectForm = null;
    }

    protected sealed override void OnTelecomAppPreActivate()
    {
      // Gives the DsnPdh organizer the base alarm/error zoom-in workspace ID before activation.
      DsnPdhLayoutOrganizer.ZoomInWorkspaceID = AlarmErrorZoomInWorkspaceID;
    }

    protected sealed override void OnTelecomAppActivate()
    {
      // The subclass activates first and the auto-detect page is added after it; deactivation
      // below removes the page first and then runs the subclass hook, in reverse order.
      OnDsnPdhTelecomAppActivate();

      AutoDetectForm.WorkspaceRoot.ViewRegistration.Add(m_autoDetectPageBuilder,
        ViewBuildingServices.CreateViewInfo(), AutoDetectDeckWorkspaceId);
    }

    protected sealed override void OnTelecomAppDeactivate()
    {
      AutoDetectForm.WorkspaceRoot.ViewRegistration.Remove(m_autoDetectPageBuilder.ViewID);

      OnDsnPdhTelecomAppDeactivate();
    }

    protected sealed override IApplicationPageBuilder CreateSignalStructureAreaPageBuilder(
      ViewID signalStructureAreaViewId)
    {
      // Delegates to the subclass hook, whose default returns null.
      return CreateDsnPdhSignalStructureAreaPageBuilder(signalStructureAreaViewId);
    }
    #endregion

    #region Update and Invalidate the Layout

    /// <summary>
    /// Update order is the subclass hook, then connectors, then DsnPdh; InvalidateLayout walks the
    /// same steps in reverse.
    /// </summary>
    private void UpdateLayout(IDsnPdhBertScenarioAdaptiveContent content)
    {
      OnUpdateLayout(content, m_dsnPdhBertDecoupledAdaptiveContentController);

      UpdateConnectorAdaptiveContent(content);
      UpdateDsnPdhAdaptiveContent(content);
    }

    private void InvalidateLayout()
    {
      InvalidateDsnPdhAdaptiveContent();
      InvalidateConnectorAdaptiveContent();

      OnInvalidateLayout(m_dsnPdhBertDecoupledAdaptiveContentController);
    }

    private void UpdateDsnPdhAdaptiveContent(IDsnPdhFeatureAdaptiveContent content)
    {
      // A null content sends null for both Tx and Rx, so the DsnPdh organizer gets a pair of nulls
      // and no exception is raised.
      DsnPdhLayoutOrganizer.UpdateDsnPdhAdaptiveContent(content != null ? content.TxDsnPdh : null,
        content != null ? content.RxDsnPdh : null);
    }

    private void InvalidateDsnPdhAdaptiveContent()
    {
      DsnPdhLayoutOrganizer.InvalidateDsnPdhAdaptiveContent();
    }

    private void UpdateConnectorAdaptiveContent(IConnectorFeatureAdaptiveContent content)
    {
      // Same null handling as the DsnPdh update: null content forwards null for both connector
      // sides.
      ConnectorLayoutOrganizer.UpdateConnectorAdaptiveContent(
        content != null ? content.TxConnector : null,
        content != null ? content.RxConnector : null);
    }

    private void InvalidateConnectorAdaptiveContent()
    {
      // Shared UI item presenter builders bound to the controller are deactivated before the
      // connector organizer invalidates its content.
      DeactivateDynamicSharedUIItemPresenterBuilders(m_dsnPdhBertDecoupledAdaptiveContentController);
      ConnectorLayoutOrganizer.InvalidateConnectorAdaptiveContent();
    }

    #endregion

    #region Register Features

    private void RegisterChildInitialized()
    {
      // The DsnPdh organizer is registered as a child, so the base lifecycle initializes it along
      // with this organizer.
      RegisterChildInitializable(DsnPdhLayoutOrganizer);
    }

    private void RegisterChildActivable()
    {
      // Registers the same organizer as an activatable child, so the base lifecycle also activates
      // it.
      RegisterChildActivable(DsnPdhLayoutOrganizer);
    }

    #endregion

    #region Internal Virtual methods

    /// <summary>
    /// Receives the shared controller so a subclass can attach its own content listeners; empty by
    /// default.
    /// </summary>
    protected virtual void OnDsnPdhTelecomAppInitialize(
      IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> adaptiveContent)
    {
    }

    protected virtual void OnDsnPdhTelecomAppUninitialize()
    {
    }

    protected virtual void OnDsnPdhTelecomAppActivate()
    {
    }

    protected virtual void OnDsnPdhTelecomAppDeactivate()
    {
    }

    protected virtual void OnDsnPdhTelecomAppPreInitialize()
    {
    }

    protected virtual void OnDsnPdhTelecomAppPostUninitialize()
    {
    }

    protected virtual IApplicationPageBuilder CreateDsnPdhSignalStructureAreaPageBuilder(ViewID signalStructureAreaViewId)
    {
      // This method is called to create the view for the Signal Structure Area.
      return null;
    }

    /// <summary>
    /// Runs first during UpdateLayout, before connector and DsnPdh content are forwarded; empty by
    /// default.
    /// </summary>
    protected virtual void OnUpdateLayout(
      IDsnPdhBertScenarioAdaptiveContent content,
      IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
    {
    }

    /// <summary>
    /// Runs last during InvalidateLayout, after the DsnPdh and connector content have been
    /// invalidated; empty by default.
    /// </summary>
    protected virtual void OnInvalidateLayout(
      IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
    {
    }
    #endregion
  }
}
