/*
 * Builds and places the UI pages for a DSn/PDH BERT scenario whose test setup uses two receive
 * ports, extending the organizer it derives from. OnDsnPdhTelecomAppInitialize creates the page
 * and presenter builders and registers help for them. OnDsnPdhTelecomAppActivate adds the port
 * status indicators and the global and alarm-error tabs to the shell, and
 * OnDsnPdhTelecomAppDeactivate removes those same items. OnUpdateLayout uses the transmit mapping
 * in the adaptive content to pick which alarm and error zoom-in pages to show, and adds the
 * parameter settings page. The class also serves as its own layout parameter object: it reports
 * the DualRx topology and gives zoom-in boxes actions that show the matching pages, with the
 * builders and view IDs kept in fields as the state these steps share.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework.Implementation;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.HelpContent;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.PerformanceMonitoring.Implementation;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.Topology;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Application.UI.Divers;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Application.Framework.Ftb1;
using Ralsanex.Protocol.Client.Framework.Types.Comparers;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Ftb1.Components.AdaptiveContent;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Windows.Controls.Graphics;
using Ralsanex.Protocol.Client.TestCaseHandler.Implementation;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Implements the layout parameter interfaces named as type arguments in the page builders
    /// below, such as IAlarmErrorLayoutParam, so this organizer can supply the values those pages
    /// read. The members defined in this class are the topology and the zoom-in ones.
    /// </summary>
    internal class DsnPdhBertDualRxScenarioLayoutOrganizer : DsnPdhBertScenarioLayoutOrganizer,
                                                             IDualRxPhysicalInterfaceConfigurationLayoutParam,
                                                             ITxFramingConfigurationLayoutParam,
                                                             IInterfaceConfigurationLayoutParam,
                                                             IIDsnPdhDualRxAlarmErrorPageLayoutParam,
                                                             IAlarmErrorLayoutParam,
                                                             IInterfaceDualRxAlarmsErrorsZoomInBoxLayoutParam,
                                                             IDs3DualRxAlarmsErrorsZoomInBoxLayoutParam,
                                                             IDs1DualRxAlarmsErrorsZoomInBoxLayoutParam,
                                                             IE1DualRxAlarmsErrorsZoomInBoxLayoutParam
    {
        #region Constructor
        /// <summary>
        /// Forwards every service to the base organizer and always passes
        /// DirectionConfiguration.DualPortsRx as the direction, so this organizer is built for the
        /// dual-receive port arrangement only.
        /// </summary>
        public DsnPdhBertDualRxScenarioLayoutOrganizer(
        OrganizationID testScenarioID,
        IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
        IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent,
        ISharedUILayout sharedUILayout,
        ISharedUILayoutActivator sharedUILayoutActivator,
        Application.Framework.IApplicationScenarioManagerViewAccessor scenarioManagerViewAccessor,
        Application.Framework.IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
        IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory,
        Application.Framework.IApplicationScenarioManagerInterfaceTabWorkspaceAccessor applicationScenarioManagerInterfaceTabWorkspaceAccessor,
        IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController,
        IDsnPdhLayoutOrganizerBoth dsnPdhLayoutOrganizer,
        ITelecomConnectorLayoutOrganizer connectorLayoutOrganizer,
        IClockSyncLayoutOrganizer clockSyncLayoutOrganizer,
        IPatternLayoutOrganizer patternLayoutOrganizer,
        IGlobalInjectionViewSetter globalInjectionViewSetter,
        ITestCaseHandlerFeatureUILayoutOrganizer testCaseHandlerLayoutOrganizer)
            : base(testScenarioID,
                   serviceProvider,
                   scenarioActivatorStatusdaptiveContent,
                   sharedUILayout,
                   sharedUILayoutActivator,
                   scenarioManagerViewAccessor,
                   applicationShellSetupTabWorkspaceViewIDAccessor,
                   pageFolderItemLayoutParamFactory,
                   applicationScenarioManagerInterfaceTabWorkspaceAccessor,
                   dsnPdhBertDecoupledAdaptiveContentController,
                   dsnPdhLayoutOrganizer,
                   connectorLayoutOrganizer,
                   clockSyncLayoutOrganizer,
                   patternLayoutOrganizer,
                   Application.ModelServices.DirectionConfiguration.DualPortsRx,
                   globalInjectionViewSetter,
                   testCaseHandlerLayoutOrganizer)
        {
            // The parameter settings page ID is made once here, under the parameter settings deck
            // organization, and not in OnDsnPdhTelecomAppInitialize.
            // OnDsnPdhTelecomAppUninitialize clears the builder but not this ID, so a later
            // initialize reuses the same ID for both the builder and its help registration.
            OrganizationID parameterSettingsPageOrganizationID = ViewBuildingServices.CreateOrganizationID(ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "DsnPdhBertDualRxParameterSettingsPage");
            m_dsnPdhBertDualRxParameterSettingsPageViewID = ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(parameterSettingsPageOrganizationID));

            // Both helper organizers are switched to dual-receive in the constructor, before any
            // of the page builders in this class exist.
            DsnPdhLayoutOrganizer.IsDualRx = true;
            PatternLayoutOrganizer.IsDualRx = true;
            // The base organizer also gets dual-receive set here, even though
            // DirectionConfiguration.DualPortsRx was already passed to its constructor.
            IsDualRx = true;
        }
        #endregion

        #region Overridden methods

        #region DsnPdh BERT
        /// <summary>
        /// Supplies the dual-receive BERT summary page in place of the base one, keyed by this
        /// organizer's ID. The summary help page is attached to its view ID, and the builder is
        /// registered as static before being returned.
        /// </summary>
        protected sealed override IApplicationPageBuilder CreateAndRegisterBertSummaryPageBuilder()
        {
            var builder = ViewBuilderFactory.CreateApplicationPageBuilder<DualRxBertSummaryPage, DualRxBertSummaryPresenter, IDualRxBertSummaryModelProvider, IDualRxBertSummaryView>(ViewBuildingServices.CreateViewID(typeof(DualRxBertSummaryPage), new ViewContext(OrganizationID)));
            IHelpPage helpPage = HelpPageFactory.CreateHelpPage(SummaryHelpID);
            HelpRegistrationService.Register(builder.ViewID, helpPage);
            RegisterStaticBuilder(builder);
            return builder;
        }

        /// <summary>
        /// Creates all dual-receive builders in one pass. The port indicators, global setup and
        /// main alarm-error page go through RegisterStaticBuilder. The parameter settings page and
        /// the four zoom-in pages go through RegisterDynamicPageBuilder against the adaptive
        /// content, so OnUpdateLayout can show only the ones the current mapping needs and
        /// OnInvalidateLayout can deactivate them.
        /// </summary>
        protected sealed override void OnDsnPdhTelecomAppInitialize(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> adaptiveContent)
        {
            // The port 1 indicator presenter reads from the coupled electrical transport model
            // provider, and the port 2 one below reads from the Rx2 provider. Both render through
            // ITransportElectricalPerPortStatusView, and OnDsnPdhTelecomAppActivate binds them to
            // the two shared port status slots.
            m_tx1Rx1PortStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DualRxP1TransportElectricalPerPortStatusPresenter, ICoupledElectricalTransportPerPortStatusModelProvider, ITransportElectricalPerPortStatusView>();
            RegisterStaticBuilder(m_tx1Rx1PortStatusIndicatorPresenterBuilder);

            m_rx2PortStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DualRxP2TransportElectricalPerPortStatusPresenter, IRx2ElectricalTransportPerPortStatusModelProvider, ITransportElectricalPerPortStatusView>();
            RegisterStaticBuilder(m_rx2PortStatusIndicatorPresenterBuilder);

            // Uses the view ID fixed in the constructor, so the help registration further down and
            // the deck entry added in OnUpdateLayout refer to this same page.
            m_dsnPdhBertDualRxScenarioParameterSettingsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhBertDualRxScenarioParameterSettingsPage, DsnPdhBertDualRxScenarioParameterSettingsPresenter, IDsnPdhBertDualRxScenarioParameterSettingsModelProvider, IDsnPdhBertDualRxScenarioParameterSettingsView>(m_dsnPdhBertDualRxParameterSettingsPageViewID);
            RegisterDynamicPageBuilder(m_dsnPdhBertDualRxScenarioParameterSettingsPageBuilder, adaptiveContent);

            // Global setup takes IGlobalPageLayoutParam as its layout parameter type. It is a
            // static builder that OnDsnPdhTelecomAppActivate adds as a tab under the setup tab
            // workspace.
            m_globalSetupPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<GlobalSetupPage, GlobalSetupPresenter, IGlobalSetupModelProvider, IGlobalPageLayoutParam, IGlobalSetupView>(ViewBuildingServices.CreateViewID(typeof(GlobalSetupPage), new ViewContext(OrganizationID)));
            RegisterStaticBuilder(m_globalSetupPageBuilder);

            // The alarm-error page ID is kept in a local because this method needs it again only
            // for help. Activate and deactivate read it back from the builder instead.
            var dsnPdhDualRxAlarmErrorPageID = ViewBuildingServices.CreateViewID(typeof(DsnPdhDualRxAlarmErrorPage), new ViewContext(OrganizationID));
            m_dsnPdhDualRxAlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhDualRxAlarmErrorPage, DsnPdhDualRxAlarmErrorPresenter, IDsnPdhDualRxAlarmErrorModelProvider, IDsnPdhDualRxAlarmErrorView>(dsnPdhDualRxAlarmErrorPageID);
            RegisterStaticBuilder(m_dsnPdhDualRxAlarmErrorPageBuilder);

            // Each zoom-in page keeps its ID in a field as well as in its builder, because the
            // zoom-in box properties build their show-view actions from these fields. All four
            // zoom-in pages take IAlarmErrorLayoutParam, which this class implements.
            m_interfaceDualRxAlarmsErrorsZoomInPageID = ViewBuildingServices.CreateViewID(typeof(InterfaceDualRxAlarmsErrorsZoomInPage), new ViewContext(OrganizationID));
            m_interfaceDualRxAlarmsErrorsZoomInPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<InterfaceDualRxAlarmsErrorsZoomInPage, InterfaceDualRxAlarmsErrorsZoomInPresenter, IInterfaceDualRxAlarmsErrorsZoomInModelProvider, IAlarmErrorLayoutParam, IInterfaceDualRxAlarmsErrorsZoomInView>(m_interfaceDualRxAlarmsErrorsZoomInPageID);
            RegisterDynamicPageBuilder(m_interfaceDualRxAlarmsErrorsZoomInPageBuilder, adaptiveContent);

            m_ds3DualRxAlarmsErrorsZoomInPageID = ViewBuildingServices.CreateViewID(typeof(Ds3DualRxAlarmsErrorsZoomInPage), new ViewContext(OrganizationID));
            m_ds3DualRxAlarmsErrorsZoomInPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<Ds3DualRxAlarmsErrorsZoomInPage, Ds3DualRxAlarmsErrorsZoomInPresenter, IDs3DualRxAlarmsErrorsZoomInModelProvider, IAlarmErrorLayoutParam, IDs3DualRxAlarmsErrorsZoomInView>(m_ds3DualRxAlarmsErrorsZoomInPageID);
            RegisterDynamicPageBuilder(m_ds3DualRxAlarmsErrorsZoomInPageBuilder, adaptiveContent);

            m_ds1DualRxAlarmsErrorsZoomInPageID = ViewBuildingServices.CreateViewID(typeof(Ds1DualRxAlarmsErrorsZoomInPage), new ViewContext(OrganizationID));
            m_ds1DualRxAlarmsErrorsZoomInPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<Ds1DualRxAlarmsErrorsZoomInPage, Ds1DualRxAlarmsErrorsZoomInPresenter, IDs1DualRxAlarmsErrorsZoomInModelProvider, IAlarmErrorLayoutParam, IDs1DualRxAlarmsErrorsZoomInView>(m_ds1DualRxAlarmsErrorsZoomInPageID);
            RegisterDynamicPageBuilder(m_ds1DualRxAlarmsErrorsZoomInPageBuilder, adaptiveContent);
            m_e1DualRxAlarmsErrorsZoomInPageID = ViewBuildingServices.CreateViewID(typeof(E1DualRxAlarmsErrorsZoomInPage), new ViewContext(OrganizationID));
            m_e1DualRxAlarmsErrorsZoomInPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<E1DualRxAlarmsErrorsZoomInPage, E1DualRxAlarmsErrorsZoomInPresenter, IE1DualRxAlarmsErrorsZoomInModelProvider, Application.Core.IAlarmErrorLayoutParam, IE1DualRxAlarmsErrorsZoomInView>(m_e1DualRxAlarmsErrorsZoomInPageID);
            RegisterDynamicPageBuilder(m_e1DualRxAlarmsErrorsZoomInPageBuilder, adaptiveContent);

            // Signal help is attached to the parameter settings page through the ID made in the
            // constructor.
            IHelpPage helpPage = HelpPageFactory.CreateHelpPage(SignalHelpID);
            HelpRegistrationService.Register(m_dsnPdhBertDualRxParameterSettingsPageViewID, helpPage);

            // One alarms-and-errors help page is created and shared by the main alarm-error page
            // and all four zoom-in pages, so a change to AlarmsErrorsHelpID changes help for all
            // five at once.
            IHelpPage helpPage1 = HelpPageFactory.CreateHelpPage(AlarmsErrorsHelpID);
            HelpRegistrationService.Register(dsnPdhDualRxAlarmErrorPageID, helpPage1);
            HelpRegistrationService.Register(m_interfaceDualRxAlarmsErrorsZoomInPageID, helpPage1);
            HelpRegistrationService.Register(m_ds3DualRxAlarmsErrorsZoomInPageID, helpPage1);
            HelpRegistrationService.Register(m_ds1DualRxAlarmsErrorsZoomInPageID, helpPage1);
            HelpRegistrationService.Register(m_e1DualRxAlarmsErrorsZoomInPageID, helpPage1);
            // Global help goes on the global setup page, using the ViewID read back from its
            // builder.
            IHelpPage helpPage2 = HelpPageFactory.CreateHelpPage(GlobalHelpID);
            HelpRegistrationService.Register(m_globalSetupPageBuilder.ViewID, helpPage2);
        }

        /// <summary>
        /// Drops references to the parameter settings builder, the port indicator builders, the
        /// alarm-error builder and the zoom-in builders and IDs created in
        /// OnDsnPdhTelecomAppInitialize. The next initialize creates them again.
        /// </summary>
        protected sealed override void OnDsnPdhTelecomAppUninitialize()
        {
            m_dsnPdhBertDualRxScenarioParameterSettingsPageBuilder = null;

            m_tx1Rx1PortStatusIndicatorPresenterBuilder = null;
            m_rx2PortStatusIndicatorPresenterBuilder = null;

            m_dsnPdhDualRxAlarmErrorPageBuilder = null;

            m_interfaceDualRxAlarmsErrorsZoomInPageBuilder = null;
            m_interfaceDualRxAlarmsErrorsZoomInPageID = null;
            m_ds3DualRxAlarmsErrorsZoomInPageBuilder = null;
            m_ds3DualRxAlarmsErrorsZoomInPageID = null;
            m_ds1DualRxAlarmsErrorsZoomInPageBuilder = null;
            m_ds1DualRxAlarmsErrorsZoomInPageID = null;
            m_e1DualRxAlarmsErrorsZoomInPageBuilder = null;
            m_e1DualRxAlarmsErrorsZoomInPageID = null;
        }

        /// <summary>
        /// Reads builders that only OnDsnPdhTelecomAppInitialize assigns, so it relies on
        /// initialize having run first.
        /// </summary>
        protected override void OnDsnPdhTelecomAppActivate()
        {

            // Binds the two port status presenters to the shared port 1 and port 2 indicator
            // slots. OnDsnPdhTelecomAppDeactivate removes them by the same SharedUIItems keys.
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.Port1TransportElectricalPortStatusIndicator, m_tx1Rx1PortStatusIndicatorPresenterBuilder);
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.Port2TransportElectricalPortStatusIndicator, m_rx2PortStatusIndicatorPresenterBuilder);

            // The two pages go into the primary workspace under different parent views: global
            // setup under SetupTabWorkspaceViewID, and the alarm-error page under
            // AlarmErrorDeckWorkspaceID.
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_globalSetupPageBuilder, ViewBuildingServices.CreateTabViewInfo(LanguageResources.Global, LanguageResources.Global, 2), SetupTabWorkspaceViewID);
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_dsnPdhDualRxAlarmErrorPageBuilder, ViewBuildingServices.CreateTabViewInfo(LanguageResources.AlarmError, "", true, 1), AlarmErrorDeckWorkspaceID);
            // Records the dual-receive alarm-error page's view ID as the main error and alarm page
            // ID.
            SetMainErrorAlarmPageId(m_dsnPdhDualRxAlarmErrorPageBuilder.ViewID);
        }

        /// <summary>
        /// Undoes OnDsnPdhTelecomAppActivate. Slots are removed by their SharedUIItems keys, and
        /// pages are removed by view IDs read from the same builder instances that were added.
        /// </summary>
        protected override void OnDsnPdhTelecomAppDeactivate()
        {
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.Port1TransportElectricalPortStatusIndicator);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.Port2TransportElectricalPortStatusIndicator);

            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_globalSetupPageBuilder.ViewID);
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_dsnPdhDualRxAlarmErrorPageBuilder.ViewID);
        }

        /// <summary>
        /// Supplies the dual-receive signal structure page and presenter under the view ID chosen
        /// by the caller, with IModifyStructureFormGetterLayoutParam as its layout parameter type.
        /// </summary>
        protected sealed override IApplicationPageBuilder CreateDsnPdhSignalStructureAreaPageBuilder(ViewID signalStructureAreaViewId)
        {
            return ViewBuilderFactory.CreateApplicationPageBuilder<DualRxSignalStructureAreaPage, DsnPdhBertDualRxSignalStructureAreaPresenter, IDualRxSignalStructureAreaModelProvider, IModifyStructureFormGetterLayoutParam, ISignalStructureAreaView>(signalStructureAreaViewId);
        }

        /// <summary>
        /// Rebuilds the contents of the two dynamic workspaces from the current adaptive content.
        /// Each dictionary maps a page's view ID to the tab info it is shown with.
        /// </summary>
        protected override void OnUpdateLayout(
            IDsnPdhBertScenarioAdaptiveContent content,
            IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
        {
            // Both dictionaries start empty, so when content is null both workspaces are still
            // updated, just with no entries.
            Dictionary<ViewID, IViewInfo> parameterSettingsPageDeckViewInfoByID = new Dictionary<ViewID, IViewInfo>();
            Dictionary<ViewID, IViewInfo> interfaceZoomInWorkspaceViewInfoByID = new Dictionary<ViewID, IViewInfo>();

            if (content != null)
            {
                // Each update that has content sets the transmit low-order and high-order types to
                // None and the SONET/SDH mode to Sdh before the mappings are read.
                LoTypeTx = LoType.None;
                HoTypeTx = HoType.None;
                SonetSdhModeTx = SonetSdh.SonetSdhMode.Sdh;

                // Both mappings are stored, but only the transmit mapping chooses the zoom-in
                // pages below.
                DsnPdhMappingTx = content.TxDsnPdh.Mapping;
                DsnPdhMappingRx = content.RxDsnPdh.Mapping;
                // Each listed case puts the interface zoom-in page first, then adds one page for
                // each layer of the mapping. For example, Ds3Ds1 adds three entries: interface,
                // DS3 and DS1. A mapping not listed here adds no zoom-in pages, but the parameter
                // settings page is still added. Dictionary.Add throws on a duplicate key, so each
                // view ID may appear only once per case.
                switch (DsnPdhMappingTx)
                {
                    case DsnPdhMapping.Ds3:
                        // The layer tab captions come from the content's globalization processor,
                        // while the interface caption comes from LanguageResources.
                        interfaceZoomInWorkspaceViewInfoByID.Add(m_interfaceDualRxAlarmsErrorsZoomInPageBuilder.ViewID, new ViewInfo(LanguageResources.Interface, " "));
                        interfaceZoomInWorkspaceViewInfoByID.Add(m_ds3DualRxAlarmsErrorsZoomInPageBuilder.ViewID, new ViewInfo(content.LayerAndMappingGlobalizationProcessor.Ds3Caption, " "));
                        break;
                    // DS1 on its own gets only the interface and DS1 pages, with no DS3 page.
                    case DsnPdhMapping.Ds1:
                        interfaceZoomInWorkspaceViewInfoByID.Add(m_interfaceDualRxAlarmsErrorsZoomInPageBuilder.ViewID, new ViewInfo(LanguageResources.Interface, " "));
                        interfaceZoomInWorkspaceViewInfoByID.Add(m_ds1DualRxAlarmsErrorsZoomInPageBuilder.ViewID, new ViewInfo(content.LayerAndMappingGlobalizationProcessor.Ds1Caption, " "));
                        break;
                    case DsnPdhMapping.Ds3Ds1:
                        interfaceZoomInWorkspaceViewInfoByID.Add(m_interfaceDualRxAlarmsErrorsZoomInPageBuilder.ViewID, new ViewInfo(LanguageResources.Interface, " "));
                        interfaceZoomInWorkspaceViewInfoByID.Add(m_ds3DualRxAlarmsErrorsZoomInPageBuilder.ViewID, new ViewInfo(content.LayerAndMappingGlobalizationProcessor.Ds3Caption, " "));
                        interfaceZoomInWorkspaceViewInfoByID.Add(m_ds1DualRxAlarmsErrorsZoomInPageBuilder.ViewID, new ViewInfo(content.LayerAndMappingGlobalizationProcessor.Ds1Caption, " "));
                        break;
                    case DsnPdhMapping.Ds3E1:
                        interfaceZoomInWorkspaceViewInfoByID.Add(m_interfaceDualRxAlarmsErrorsZoomInPageBuilder.ViewID, new ViewInfo(LanguageResources.Interface, " "));
                        // For the Ds3E1 mapping the DS3 zoom-in page is added alongside the
                        // interface and E1 pages. Only these three pages are shown here; the DS1
                        // page stays hidden.
                        interfaceZoomInWorkspaceViewInfoByID.Add(m_ds3DualRxAlarmsErrorsZoomInPageBuilder.ViewID, new ViewInfo(content.LayerAndMappingGlobalizationProcessor.Ds3Caption, " "));
                        interfaceZoomInWorkspaceViewInfoByID.Add(m_e1DualRxAlarmsErrorsZoomInPageBuilder.ViewID, new ViewInfo(content.LayerAndMappingGlobalizationProcessor.E1Caption, " "));
                        break;
                }

                // Whenever content is present, the dual-receive parameter settings page is the
                // only entry in its deck, and it uses a default ViewInfo.
                parameterSettingsPageDeckViewInfoByID.Add(m_dsnPdhBertDualRxScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());
            }

            // The zoom-in pages go into the alarm-error zoom-in workspace and the parameter
            // settings page into the parameter settings deck. Both use the same controller that
            // the dynamic builders were registered with.
            UpdateDynamicContentWorkspace(AlarmErrorZoomInWorkspaceID, interfaceZoomInWorkspaceViewInfoByID, dsnPdhBertDecoupledAdaptiveContentController);
            UpdateDynamicContentWorkspace(ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceViewID, parameterSettingsPageDeckViewInfoByID, dsnPdhBertDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Deactivates, against the given controller, first the dynamic page builders and then the
        /// dynamic shared UI item presenter builders.
        /// </summary>
        protected override void OnInvalidateLayout(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
        {
            DeactivateDynamicApplicationPageBuilders(dsnPdhBertDecoupledAdaptiveContentController);
            DeactivateDynamicSharedUIItemPresenterBuilders(dsnPdhBertDecoupledAdaptiveContentController);
        }

        #endregion

        #endregion

        #region IDualRxPhysicalInterfaceConfigurationLayoutParam

        /// <summary>
        /// Always reports the DualRx topology, whatever the adaptive content holds.
        /// </summary>
        public Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.Topology Topology
        {
            get
            {
                return Instrument.FrameworkTypes.TestSetup.Topology.DualRx;
            }
        }

        #endregion

        #region Implementation of IIDsnPdhDualRxAlarmErrorPageLayoutParam

        public IInterfaceDualRxAlarmsErrorsZoomInBoxLayoutParam InterfaceDualRxAlarmsErrorsZoomInBoxLayoutParam { get; private set; }
        public IDs3DualRxAlarmsErrorsZoomInBoxLayoutParam Ds3DualRxAlarmsErrorsZoomInBoxLayoutParam { get; private set; }
        public IDs1DualRxAlarmsErrorsZoomInBoxLayoutParam Ds1DualRxAlarmsErrorsZoomInBoxLayoutParam { get; private set; }
        public IE1DualRxAlarmsErrorsZoomInBoxLayoutParam E1DualRxAlarmsErrorsZoomInBoxLayoutParam { get; private set; }

        /// <summary>
        /// Each read creates a new zoom-in box parameter whose action shows the interface zoom-in
        /// page by the ID stored in OnDsnPdhTelecomAppInitialize. The DS3, DS1 and E1 properties
        /// below follow the same pattern, each with its own ID.
        /// </summary>
        public IZoomInBoxLayoutParam InterfaceDualRxZoomInBoxLayoutParam
        {
            get
            {
                return new ZoomInBoxLayoutParam(ViewBuildingServices.CreateShowViewAction(m_interfaceDualRxAlarmsErrorsZoomInPageID));
            }
        }

        public IZoomInBoxLayoutParam Ds3DualRxZoomInBoxLayoutParam
        {
            get
            {
                return new ZoomInBoxLayoutParam(ViewBuildingServices.CreateShowViewAction(m_ds3DualRxAlarmsErrorsZoomInPageID));
            }
        }

        public IZoomInBoxLayoutParam Ds1DualRxZoomInBoxLayoutParam
        {
            get
            {
                return new ZoomInBoxLayoutParam(ViewBuildingServices.CreateShowViewAction(m_ds1DualRxAlarmsErrorsZoomInPageID));
            }
        }

        public IZoomInBoxLayoutParam E1DualRxZoomInBoxLayoutParam
        {
            get
            {
                return new ZoomInBoxLayoutParam(ViewBuildingServices.CreateShowViewAction(m_e1DualRxAlarmsErrorsZoomInPageID));
            }
        }

        #endregion

        #region Variables

        /// <summary>
        /// Set only in the constructor, and read by initialize for both the page builder and its
        /// help registration.
        /// </summary>
        private ViewID m_dsnPdhBertDualRxParameterSettingsPageViewID { get; set; }
        private IApplicationPageBuilder m_dsnPdhBertDualRxScenarioParameterSettingsPageBuilder { get; set; }

        /// <summary>
        /// A static builder used by initialize, activate and deactivate. Activate and deactivate
        /// use the same instance, so removal matches the view ID that was added.
        /// </summary>
        private IApplicationPageBuilder m_globalSetupPageBuilder;

        /// <summary>
        /// Presenter builders for the shared port 1 and port 2 status indicators, bound and unbound
        /// in activate and deactivate.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_tx1Rx1PortStatusIndicatorPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_rx2PortStatusIndicatorPresenterBuilder;

        private IApplicationPageBuilder m_dsnPdhDualRxAlarmErrorPageBuilder;

        /// <summary>
        /// Each zoom-in builder is paired with its view ID: the builder supplies OnUpdateLayout's
        /// workspace entries, and the ID supplies the zoom-in box show actions.
        /// </summary>
        private IApplicationPageBuilder m_interfaceDualRxAlarmsErrorsZoomInPageBuilder;
        private ViewID m_interfaceDualRxAlarmsErrorsZoomInPageID;
        private IApplicationPageBuilder m_ds3DualRxAlarmsErrorsZoomInPageBuilder;
        private ViewID m_ds3DualRxAlarmsErrorsZoomInPageID;
        private IApplicationPageBuilder m_ds1DualRxAlarmsErrorsZoomInPageBuilder;
        private ViewID m_ds1DualRxAlarmsErrorsZoomInPageID;
        private IApplicationPageBuilder m_e1DualRxAlarmsErrorsZoomInPageBuilder;
        private ViewID m_e1DualRxAlarmsErrorsZoomInPageID;
        #endregion
    }
}
