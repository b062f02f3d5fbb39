/*
 * Publishes the presentation and instrument models for a single-port RFC 2544 test scenario
 * through its overridden pre-initialize, initialize, activate, deactivate and uninitialize steps.
 * Pre-initialize registers four adaptive-content controllers. Initialize registers the page
 * models. Activate obtains the instrument-bound statistic, configuration and threshold models and
 * connects the UI elements provider; deactivate and uninitialize release them again. Each
 * controller is paired with a listener whose publish and unpublish actions are added in the
 * constructor, so that interface type, DTS and WIS setting content can publish or release the
 * optical connector models, reset the remote capability, or connect and disconnect the WIS page
 * model. Two flags record whether the WIS model is connected and whether the remote capability was
 * already reset during the current activation.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Optical.Instrument;
using Ralsanex.Protocol.Optical.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rfc.Instrument;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Rfc.Report;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Electrical.Presentation;
using Ralsanex.Protocol.ModuleInventory.Presentation;
using Ralsanex.Protocol.Pcs.Presentation;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Instrument;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.Wis.Presentation;


namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Provides models specific for the RFC test scenario.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Runtime created instance.")]
    internal sealed class Rfc2544ScenarioModelPublisher : ApplicationSinglePortScenarioPresentationModelPublisher, IRfc2544ScenarioModelPublisher, IDatacomOpticalPortStatusIndicatorModelProvider, IRFC2544SubTestSettingAdaptiveContentModelProvider, IRscConfigSettingAdaptiveContentModelProvider
    {
        /// <summary>
        /// Created and registered in OnSinglePortAppInitialize and set to null in
        /// OnSinglePortAppUninitialize. It is kept in a field because the WIS publish and unpublish
        /// actions drive it directly, so those actions need it to be set when they run.
        /// </summary>
        private WisPageModel m_wisPageModel;
        private readonly IQuickPingCreatorTypeFactory m_quickPingCreatorTypeFactory;
        private readonly IReportToolBarItemActionCreatorFactory m_reportToolBarItemActionCreatorFactory;
        private readonly IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
        private readonly IAdaptiveContentModelController<IRFC2544SubTestSettingAdaptiveContent> m_rfc2544SubtestSettingAdaptiveContentController;
        private readonly IAdaptiveContentModelController<IDTSSettingAdaptiveContent> m_dtsSettingAdaptiveContentController;
        private readonly IAdaptiveContentModelController<IWISSettingAdaptiveContent> m_wisSettingAdaptiveContentController;
        /// <summary>
        /// Each of the four listeners is built inline and owned by this publisher. The constructor
        /// fills its publish and unpublish action lists, and OnSinglePortAppPreInitialize hands it
        /// to RegisterAdaptiveContent together with its matching controller.
        /// </summary>
        private readonly IAdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingModelListener = new AdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent>();
        private readonly IAdaptiveContentModelListener<IRFC2544SubTestSettingAdaptiveContent> m_rfc2544SubtestSettingModelListener = new AdaptiveContentModelListener<IRFC2544SubTestSettingAdaptiveContent>();
        private readonly IAdaptiveContentModelListener<IDTSSettingAdaptiveContent> m_dtsSettingModelListener = new AdaptiveContentModelListener<IDTSSettingAdaptiveContent>();
        private readonly IAdaptiveContentModelListener<IWISSettingAdaptiveContent> m_wisSettingModelListener = new AdaptiveContentModelListener<IWISSettingAdaptiveContent>();
        /// <summary>
        /// True only between a successful PublishWisBasedModels (one where WIS is available) and
        /// the next UnpublishWisBasedModels. It keeps unpublish from releasing or disconnecting a
        /// WIS page model that was never connected.
        /// </summary>
        private bool m_isWisModelPublished;
        /// <summary>
        /// Lets PublishDtsBasedModels reset the remote capability at most once per activation.
        /// OnSinglePortAppDeactivate clears it so the next activation can reset again.
        /// </summary>
        private bool m_remoteCapabiltyReset;

        /// <summary>
        /// Initializes a new instance of the <see cref="Rfc2544ScenarioModelPublisher"/> class.
        /// </summary>
        /// <param name="testScenarioId">The test scenario id.</param>
        /// <param name="presentationFamily">The presentation family.</param>
        /// <param name="directorPresentationResources">The director presentation resources.</param>
        /// <param name="scenarioAdaptiveContent">Content of the scenario adaptive.</param>
        /// <param name="servicesProvider">The services provider.</param>
        /// <param name="scenarioUIElementsProvider">The scenario UI elements provider.</param>
        /// <param name="quickPingCreatorTypeFactory">Quick Ping Creator Type Factory.</param>
        /// <param name="reportToolBarItemActionCreatorFactory">Report Tool Bar Item Action Creator Factory.</param>
        /// <param name="interfaceTypeSettingAdaptiveContentController">Content of interface type setting adaptive model observer.</param>
        /// <param name="rfc2544SubtestSettingAdaptiveContentController">Content of Rfc2544 subtest setting adaptive model observer.</param>
        /// <param name="dtsSettingAdaptiveContentController">Content of DTS setting adaptive model observer.</param>
        /// <param name="wisSettingAdaptiveContentController">Content of WIS setting adaptive model observer.</param>
        /// <param name="dependenciesController">Dependencies Controller.</param>
        public Rfc2544ScenarioModelPublisher(OrganizationID testScenarioId, ApplicationCoreUnitPresentationFamily presentationFamily, ICompatibilityAppDirectorResources directorPresentationResources, IScenarioActivationTypeAdaptiveModelContentController scenarioAdaptiveContent, ICommonServicesProvider servicesProvider, IRFC2544ScenarioUIElementsProvider scenarioUIElementsProvider, IQuickPingCreatorTypeFactory quickPingCreatorTypeFactory, IReportToolBarItemActionCreatorFactory reportToolBarItemActionCreatorFactory, IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController, IAdaptiveContentModelController<IRFC2544SubTestSettingAdaptiveContent> rfc2544SubtestSettingAdaptiveContentController, IAdaptiveContentModelController<IDTSSettingAdaptiveContent> dtsSettingAdaptiveContentController, IAdaptiveContentModelController<IWISSettingAdaptiveContent> wisSettingAdaptiveContentController, IRestoreToFactoryDefaultProcessorDependenciesController dependenciesController)
            : base(testScenarioId, presentationFamily, directorPresentationResources, scenarioAdaptiveContent, servicesProvider, dependenciesController)
        {
            // Every dependency used later is checked here, so the methods below can dereference
            // the factories and controllers without null checks. ScenarioUIElementsProvider only
            // becomes null after uninitialize.
            Guard.ThrowIfParamNull(scenarioUIElementsProvider, "scenarioUIElementsProvider");
            Guard.ThrowIfParamNull(quickPingCreatorTypeFactory, "quickPingCreatorTypeFactory");
            Guard.ThrowIfParamNull(reportToolBarItemActionCreatorFactory, "reportToolBarItemActionCreatorFactory");
            Guard.ThrowIfParamNull(
                interfaceTypeSettingAdaptiveContentController,
                "interfaceTypeSettingAdaptiveContent");
            Guard.ThrowIfParamNull(rfc2544SubtestSettingAdaptiveContentController, "rfc2544SubtestSettingAdaptiveContentController");
            Guard.ThrowIfParamNull(dtsSettingAdaptiveContentController, "dtsSettingAdaptiveContentController");
            Guard.ThrowIfParamNull(wisSettingAdaptiveContentController, "wisSettingAdaptiveContentController");

            // The provider goes into a property rather than a field because the report callback
            // below and the activate and deactivate steps read it through that property.
            ScenarioUIElementsProvider = scenarioUIElementsProvider;
            m_quickPingCreatorTypeFactory = quickPingCreatorTypeFactory;
            m_reportToolBarItemActionCreatorFactory = reportToolBarItemActionCreatorFactory;
            m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
            m_rfc2544SubtestSettingAdaptiveContentController = rfc2544SubtestSettingAdaptiveContentController;
            m_dtsSettingAdaptiveContentController = dtsSettingAdaptiveContentController;
            m_wisSettingAdaptiveContentController = wisSettingAdaptiveContentController;

            // Each listener gets one publish action, which takes the adaptive content, and one
            // parameterless unpublish action. The controller registered with that listener in
            // pre-initialize is what triggers them.
            m_interfaceTypeSettingModelListener.PublishModelsActionList.Add(PublishIntefaceTypeBasedModels);
            m_interfaceTypeSettingModelListener.UnpublishModelsActionList.Add(UnpublishIntefaceTypeBasedModels);

            m_rfc2544SubtestSettingModelListener.PublishModelsActionList.Add(PublishRfc2544SubtestBasedModels);
            m_rfc2544SubtestSettingModelListener.UnpublishModelsActionList.Add(UnpublishRfc2544SubtestBasedModels);

            m_dtsSettingModelListener.PublishModelsActionList.Add(PublishDtsBasedModels);
            m_dtsSettingModelListener.UnpublishModelsActionList.Add(UnpublishDtsBasedModels);

            m_wisSettingModelListener.PublishModelsActionList.Add(PublishWisBasedModels);
            m_wisSettingModelListener.UnpublishModelsActionList.Add(UnpublishWisBasedModels);
            
            // The lambda reads the property each time it is invoked instead of capturing its
            // current value, so the report always sees the provider as it is at that moment,
            // including null after uninitialize.
            ScenarioRFCUIElementsProviderCallBack scenarioRFCUIElementsProviderCallBack = () => ScenarioUIElementsProvider;
            // The report generator is created once per instance and receives this publisher
            // itself. It stays assigned for the whole lifetime, unlike the models that are only
            // set between activate and deactivate.
            ReportGenerator = new Rfc2544Report(scenarioRFCUIElementsProviderCallBack, this, Services, "RFC2544", "RFC 2544");
        }

        /// <summary>
        /// Main scenario application initialization (before the instrument is available).
        /// </summary>
        protected override void OnSinglePortAppPreInitialize()
        {
            // All four registrations pass this publisher and its own listener. Only the RFC 2544
            // subtest content gets a dependency list, holding the DTS controller's Content as read
            // at this moment; the other three pass null.
            RegisterAdaptiveContent(m_interfaceTypeSettingAdaptiveContentController, this, null, m_interfaceTypeSettingModelListener);
            RegisterAdaptiveContent(m_rfc2544SubtestSettingAdaptiveContentController, this, new Ralsanex.Protocol.Client.Framework.IAdaptiveContentDependency[] { m_dtsSettingAdaptiveContentController.Content }, m_rfc2544SubtestSettingModelListener);
            RegisterAdaptiveContent(m_dtsSettingAdaptiveContentController, this, null, m_dtsSettingModelListener);
            RegisterAdaptiveContent(m_wisSettingAdaptiveContentController, this, null, m_wisSettingModelListener);
        }

        /// <summary>
        /// This method is called to treat the application initialization with
        /// instrument available.
        /// </summary>
        protected override void OnSinglePortAppInitialize()
        {
            // Each page model is given the shared exception observer, an ID made from its type
            // with instance number 1, and its own string, configuration and interface loaders.
            // Most of these are only registered and not kept.
            RegisterPageModel(new MacPageModel(Services.ExceptionObserver, new PageModelID(typeof(MacPageModel), 1), new MacStringLoader(Services.Globalization), new MacConfigurationLoader(new OperationConfirmation()), new MacInterfaceLoader()));
            // Kept in a local because the quick ping manager created at the end of this method
            // needs both the Ethernet port page model and the ping page model.
            var ethernetPageModel = new EthernetPortPageModel(Services.ExceptionObserver, new PageModelID(typeof(EthernetPortPageModel), 1), new EthernetPortStringLoader(Services.Globalization), new EthernetPortConfigurationLoader(new OperationConfirmation(), Services.Globalization), new EthernetPortInterfaceLoader());
            RegisterPageModel(ethernetPageModel);
            // Stored in a property so it can be exposed after initialization. It is also built
            // with ModuleManifest, which none of the other page models receive.
            ModuleInventoryModel = new ModuleInventoryPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(ModuleInventoryPageModel), 1),
                new ModuleInventoryStringLoader(Services.Globalization),
                new ModuleInventoryConfigurationLoader(),
                new ModuleInventoryInterfaceLoader(),
                ModuleManifest);
            RegisterPageModel(ModuleInventoryModel);

            RegisterPageModel(new ElectricalRJ45PageModel(Services.ExceptionObserver, new PageModelID(typeof(ElectricalRJ45PageModel), 1), new ElectricalRJ45StringLoader(Services.Globalization), new ElectricalRJ45ConfigurationLoader(new OperationConfirmation()), new ElectricalRJ45InterfaceLoader()));
            RegisterPageModel(new OpticalPageModel(Services.ExceptionObserver, new PageModelID(typeof(OpticalPageModel), 1), new OpticalStringLoader(Services.Globalization), new OpticalConfigurationLoader(new OperationConfirmation()), new OpticalInterfaceLoader()));
            RegisterPageModel(new RscPageModel(Services.ExceptionObserver, new PageModelID(typeof(RscPageModel), 1), new RscStringLoader(Services.Globalization), new RscConfigurationLoader(new OperationConfirmation()), new RscInterfaceLoader()));
            RegisterPageModel(new PcsPageModel(Services.ExceptionObserver, new PageModelID(typeof(PcsPageModel), 1), new PcsStringLoader(Services.Globalization), new PcsConfigurationLoader(new OperationConfirmation()), new PcsInterfaceLoader()));
            RegisterPageModel(new TrafficStreamPageModel(Services.ExceptionObserver, new PageModelID(typeof(TrafficStreamPageModel), 1), new TrafficStreamStringLoader(Services.Globalization), new TrafficStreamConfigurationLoader(new OperationConfirmation()), new TrafficStreamInterfaceLoader()));
            // The throughput, back-to-back, latency and frame loss loaders, in both the normal and
            // expert mode variants, are constructed with the argument 2. The other interface
            // loaders take no argument.
            RegisterPageModel(new Rfc2544ThroughputPageModel(Services.ExceptionObserver, new PageModelID(typeof(Rfc2544ThroughputPageModel), 1), new Rfc2544ThroughputStringLoader(Services.Globalization), new Rfc2544ThroughputConfigurationLoader(new OperationConfirmation()), new Rfc2544ThroughputInterfaceLoader(2)));
            RegisterPageModel(new Rfc2544OverviewPageModel(Services.ExceptionObserver, new PageModelID(typeof(Rfc2544OverviewPageModel), 1), new Rfc2544OverviewStringLoader(Services.Globalization), new Rfc2544OverviewConfigurationLoader(new OperationConfirmation(), Services.Globalization), new Rfc2544OverviewInterfaceLoader()));
            RegisterPageModel(new ExpertModeRfc2544ThroughputPageModel(Services.ExceptionObserver, new PageModelID(typeof(ExpertModeRfc2544ThroughputPageModel), 1), new ExpertModeRfc2544ThroughputStringLoader(Services.Globalization), new ExpertModeRfc2544ThroughputConfigurationLoader(new OperationConfirmation()), new ExpertModeRfc2544ThroughputInterfaceLoader(2)));
            RegisterPageModel(new Rfc2544BackToBackPageModel(Services.ExceptionObserver, new PageModelID(typeof(Rfc2544BackToBackPageModel), 1), new Rfc2544BackToBackStringLoader(Services.Globalization), new Rfc2544BackToBackConfigurationLoader(new OperationConfirmation()), new Rfc2544BackToBackInterfaceLoader(2)));
            RegisterPageModel(new ExpertModeRfc2544BackToBackPageModel(Services.ExceptionObserver, new PageModelID(typeof(ExpertModeRfc2544BackToBackPageModel), 1), new ExpertModeRfc2544BackToBackStringLoader(Services.Globalization), new ExpertModeRfc2544BackToBackConfigurationLoader(new OperationConfirmation()), new ExpertModeRfc2544BackToBackInterfaceLoader(2)));
            RegisterPageModel(new ExpertModePageModel(Services.ExceptionObserver, new PageModelID(typeof(ExpertModePageModel), 1), new ExpertModeStringLoader(Services.Globalization), new ExpertModeConfigurationLoader(new OperationConfirmation(), Services.Globalization), new ExpertModeInterfaceLoader()));
            RegisterPageModel(new ExpertModeRfc2544PageModel(Services.ExceptionObserver, new PageModelID(typeof(ExpertModeRfc2544PageModel), 1), new ExpertModeRfc2544StringLoader(Services.Globalization), new ExpertModeRfc2544ConfigurationLoader(new OperationConfirmation()), new ExpertModeRfc2544InterfaceLoader()));
            RegisterPageModel(new Rfc2544LatencyPageModel(Services.ExceptionObserver, new PageModelID(typeof(Rfc2544LatencyPageModel), 1), new Rfc2544LatencyStringLoader(Services.Globalization), new Rfc2544LatencyConfigurationLoader(new OperationConfirmation(), Services.Globalization), new Rfc2544LatencyInterfaceLoader(2)));
            RegisterPageModel(new ExpertModeRfc2544LatencyPageModel(Services.ExceptionObserver, new PageModelID(typeof(ExpertModeRfc2544LatencyPageModel), 1), new ExpertModeRfc2544LatencyStringLoader(Services.Globalization), new ExpertModeRfc2544LatencyConfigurationLoader(new OperationConfirmation()), new ExpertModeRfc2544LatencyInterfaceLoader(2)));
            RegisterPageModel(new Rfc2544FrameLossPageModel(Services.ExceptionObserver, new PageModelID(typeof(Rfc2544FrameLossPageModel), 1), new Rfc2544FrameLossStringLoader(Services.Globalization), new Rfc2544FrameLossConfigurationLoader(new OperationConfirmation()), new Rfc2544FrameLossInterfaceLoader(2)));
            RegisterPageModel(new ExpertModeRfc2544FrameLossPageModel(Services.ExceptionObserver, new PageModelID(typeof(ExpertModeRfc2544FrameLossPageModel), 1), new ExpertModeRfc2544FrameLossStringLoader(Services.Globalization), new ExpertModeRfc2544FrameLossConfigurationLoader(new OperationConfirmation()), new ExpertModeRfc2544FrameLossInterfaceLoader(2)));
            RegisterPageModel(new TestStatisticsPageModel(Services.ExceptionObserver, new PageModelID(typeof(TestStatisticsPageModel), 1), new TestStringLoader(Services.Globalization), new TestStatisticsConfigurationLoader(new OperationConfirmation()), new TestStatisticsInterfaceLoader()));
            RegisterPageModel(new TestConfigurationPageModel(Services.ExceptionObserver, new PageModelID(typeof(TestConfigurationPageModel), 1), new TestStringLoader(Services.Globalization), new TestConfigConfigurationLoader(new OperationConfirmation()), new TestConfigurationInterfaceLoader()));
            // Assigned to the field before registration so the WIS publish and unpublish actions
            // can connect and release this exact instance later.
            m_wisPageModel = new WisPageModel(Services.ExceptionObserver, new PageModelID(typeof(WisPageModel), 1), new WisStringLoader(Services.Globalization), new WisConfigurationLoader(new OperationConfirmation(), Services.Globalization), new WisInterfaceLoader());
            RegisterPageModel(m_wisPageModel);
            var pingPageModel = new PingPageModel(Services.ExceptionObserver, new PageModelID(typeof(PingPageModel), 1), new PingStringLoader(Services.Globalization), new PingConfigurationLoader(new OperationConfirmation()), new PingInterfaceLoader());
            RegisterPageModel(pingPageModel);
            // The quick ping manager wraps the two page models registered above.
            // OnSinglePortAppUninitialize hands it back to this same factory through Release.
            QuickPingModel = m_quickPingCreatorTypeFactory.CreateQuickPingManager(pingPageModel, ethernetPageModel);
        }

        /// <summary>
        /// This is called when the scenario has to be activated.
        /// </summary>
        protected override void OnSinglePortAppActivate()
        {
            // Each model obtained here with GetInstance, for test number 1 or for the instrument
            // as a whole, is released in OnSinglePortAppDeactivate with BaseObject.ReleaseInstance
            // and then set back to null.
            AlarmSummaryModel = AlarmSummary.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            ExpertModeStatisticModel = ExpertModeStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            TestStatisticModel = TestStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            RFC2544ConfigurationModel = Rfc2544Configuration.GetInstance(Instrument);
            RFC2544BackToBackTestThresholdInjectionModel = Rfc2544BackToBackTestThresholdInjection.GetInstance(Instrument);
            RFC2544ThroughputTestThresholdInjectionModel = Rfc2544ThroughputTestThresholdInjection.GetInstance(Instrument);
            // The launcher action comes from the factory and, in deactivate, is returned to the
            // same factory after a cast to ReportPopUpLauncherAction.
            ReportPopUpLauncherAction = m_reportToolBarItemActionCreatorFactory.CreateReportPopUpLauncherAction();

            // The provider is connected only after every model above has been assigned, so
            // ConnectModels receives this publisher with its models already set. After
            // uninitialize the property is null and this step is skipped.
            if (ScenarioUIElementsProvider != null)
            {
                ScenarioUIElementsProvider.ConnectModels(this);
            }
        }

        /// <summary>
        /// This is called when the scenario has to be deactivated
        /// </summary>
        protected override void OnSinglePortAppDeactivate()
        {
            // If the remote capability is enabeled and there is no remote system connected then
            // disable the remote capability.
            if (RscViewStatisticModel.ConnectionStatus == false &&
                RscViewConfigurationModel.RemoteCapability != ERemoteCapabilityType.ERemoteCapabilityTypeNone)
            {
                // RscViewConfigurationModel and RscViewStatisticModel are not declared in this
                // class and are used here without a null check. For example, with no remote
                // connection and a non-None capability, the capability is set to None before
                // anything else is released.
                RscViewConfigurationModel.RemoteCapability = ERemoteCapabilityType.ERemoteCapabilityTypeNone;
            }

            if (ScenarioUIElementsProvider != null)
            {
                // The UI elements are disconnected before the models below are released and set to
                // null, so the provider is detached while the models it was given are still set.
                ScenarioUIElementsProvider.DisconnectModels();
            }

            if (TestStatisticModel != null)
            {
                // Each release is guarded by a null check and followed by clearing the property.
                // Because of that, deactivating twice in a row, or after an activation that did
                // not assign every model, releases each instance at most once.
                BaseObject.ReleaseInstance((BaseObject)(TestStatisticModel));
                TestStatisticModel = null;
            }

            if (AlarmSummaryModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(AlarmSummaryModel));
                AlarmSummaryModel = null;
            }

            if (ExpertModeStatisticModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(ExpertModeStatisticModel));
                ExpertModeStatisticModel = null;
            }

            if (RFC2544ConfigurationModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(RFC2544ConfigurationModel));
                RFC2544ConfigurationModel = null;
            }

            if (RFC2544BackToBackTestThresholdInjectionModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(RFC2544BackToBackTestThresholdInjectionModel));
                RFC2544BackToBackTestThresholdInjectionModel = null;
            }

            if (RFC2544ThroughputTestThresholdInjectionModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(RFC2544ThroughputTestThresholdInjectionModel));
                RFC2544ThroughputTestThresholdInjectionModel = null;
            }

            if (ReportPopUpLauncherAction != null)
            {
                // The action property is typed as the framework Action base type, so it is cast
                // back to ReportPopUpLauncherAction to match what the factory produced.
                m_reportToolBarItemActionCreatorFactory.Release((ReportPopUpLauncherAction)ReportPopUpLauncherAction);
                ReportPopUpLauncherAction = null;
            }

            // Clearing the flag here means the first disconnected DTS publish of the next
            // activation runs UpdateRemoteCapabilityType again.
            m_remoteCapabiltyReset = false;
        }

        /// <summary>
        /// This method is called to treat the application's uninitialization
        /// (before the instrument is released).
        /// </summary>
        protected override void OnSinglePortAppUninitialize()
        {
            // Only these references are cleared here. The registered page models are not released
            // in this method.
            ModuleInventoryModel = null;
            m_wisPageModel = null;

            // Returns the manager created in OnSinglePortAppInitialize to its factory before the
            // property is cleared, so the same instance that was created is the one released.
            m_quickPingCreatorTypeFactory.Release(QuickPingModel);
            QuickPingModel = null;

            // After this point the report callback and the activate and deactivate null checks see
            // no provider.
            ScenarioUIElementsProvider = null;
        }

        /// <summary>
        /// Action triggered by interface type setting adaptive model observer to publish interface type based models
        /// </summary>
        /// <param name="adaptiveContent">Adaptive content</param>
        private void PublishIntefaceTypeBasedModels(IDatacomInterfaceTypeSettingAdaptiveContent adaptiveContent)
        {
            // A null content publishes nothing and leaves the optical models as they are.
            if (adaptiveContent == null)
            {
                return;
            }
            // Only the four optical interface types obtain the port 1 optical connector injection
            // and receive-statistic models. For example, any type not listed takes the default
            // branch and returns, so both optical properties keep their previous values, which are
            // null after an unpublish.
            switch (adaptiveContent.CurrentInterfaceType)
            {
                case EInterfaceType.TestInterfaceTypeOptical_100_M:
                case EInterfaceType.TestInterfaceTypeOptical_1GIG:
                case EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
                case EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
                    OpticalConnectorInjectionModel = OpticalConnectorInjection.GetInstance(FilterPortNumber.PortNumber1, Instrument);
                    OpticalConnectorStatisticRxModel = OpticalConnectorStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Action triggered by interface type setting adaptive model observer to unpublish interface type based models
        /// </summary>
        private void UnpublishIntefaceTypeBasedModels()
        {
            // Each model is checked on its own, so this is a no-op when the current interface was
            // not optical and nothing was published.
            if (OpticalConnectorInjectionModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(OpticalConnectorInjectionModel));
                OpticalConnectorInjectionModel = null;
            }
            if (OpticalConnectorStatisticRxModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(OpticalConnectorStatisticRxModel));
                OpticalConnectorStatisticRxModel = null;
            }
        }

        /// <summary>
        /// Action triggered by Rfc2544SubTest setting adaptive model observer to publish Rfc2544Subtest based models
        /// </summary>
        /// <param name="adaptiveContent">Adaptive content</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Parameter IS checked")]
        private static void PublishRfc2544SubtestBasedModels(IRFC2544SubTestSettingAdaptiveContent adaptiveContent)
        {
        }

        /// <summary>
        /// Action triggered by Rfc2544SubTest setting adaptive model observer to unpublish RFc2544Subtest based models
        /// </summary>
        private static void UnpublishRfc2544SubtestBasedModels()
        {
        }

        /// <summary>
        /// Action triggered by DTS setting adaptive model observer to publish DTS based models
        /// </summary>
        /// <param name="adaptiveContent">Adaptive content</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Parameter IS checked")]
        private void PublishDtsBasedModels(IDTSSettingAdaptiveContent adaptiveContent)
        {
            // A null content is ignored, and the reset flag stays unchanged.
            if (adaptiveContent == null)
            {
                return;
            }

            // The reset runs only when the DTS content reports no connection and no reset has
            // happened yet in this activation. For example, a first disconnected publish calls
            // UpdateRemoteCapabilityType and sets the flag; a second one, or any connected one,
            // does nothing until deactivate clears the flag.
            if (!adaptiveContent.ConnectionStatus && !m_remoteCapabiltyReset)
            {
                UpdateRemoteCapabilityType();
                m_remoteCapabiltyReset = true;
            }
        }

        /// <summary>
        /// Action triggered by Dts setting adaptive model observer to unpublish Dts based models
        /// </summary>
        private static void UnpublishDtsBasedModels()
        {
        }

        /// <summary>
        /// Updates remote capability.
        /// </summary>
        private void UpdateRemoteCapabilityType()
        {
            // The null check makes this method do nothing when the configuration model is not
            // available. The flag in PublishDtsBasedModels is set either way.
            if (RscViewConfigurationModel != null)
            {
                switch (RscViewConfigurationModel.RemoteCapability)
                {
                    case ERemoteCapabilityType.ERemoteCapabilityTypeNone:
                    case ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetRFC2544:
                        break;
                    default:
                        // None and the DTS RFC 2544 capability are left as they are. Any other capability is forced to
                        // none only when its "RscRemoteCapability" member is read-only; a
                        // writable member keeps its value.
                        if (RscViewConfigurationModel.GetMemberState("RscRemoteCapability") == EObjectState.ObjectStateReadOnly)
                        {
                            RscViewConfigurationModel.RemoteCapability = ERemoteCapabilityType.ERemoteCapabilityTypeNone;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Action triggered by wis setting adaptive model observer to publish Wis based models
        /// </summary>
        /// <param name="adaptiveContent">Adaptive content</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Parameter IS checked")]
        private void PublishWisBasedModels(IWISSettingAdaptiveContent adaptiveContent)
        {
            // A null content changes nothing, and m_isWisModelPublished keeps its value.
            if (adaptiveContent == null)
            {
                return;
            }

            // Only available WIS content connects the page model. The Connect call to the
            // instrument is wrapped between EnableConnectDisconnect and DisableConnectDisconnect,
            // and the data request and the availability-change notification request follow the
            // connection. m_wisPageModel must have been set by OnSinglePortAppInitialize before
            // this runs.
            if (adaptiveContent.WisAvailable)
            {
                m_wisPageModel.EnableConnectDisconnect();
                m_wisPageModel.Connect(Instrument);
                m_wisPageModel.DisableConnectDisconnect();
                m_wisPageModel.Request();
                m_wisPageModel.RequestToNotifyWisAvailabilityChange();
                m_isWisModelPublished = true; 
            }
        }

        /// <summary>
        /// Action triggered by Wis setting adaptive model observer to unpublish Wis based models
        /// </summary>
        private void UnpublishWisBasedModels()
        {
            // Guarded by the flag, so an unpublish without a matching publish leaves the page
            // model untouched.
            if (m_isWisModelPublished)
            {
                // Mirrors the publish sequence: the page model is released first, and the
                // disconnect is wrapped in the same enable and disable calls. The
                // availability-change notification is requested again before the flag is cleared.
                m_wisPageModel.Release();
                m_wisPageModel.EnableConnectDisconnect();
                m_wisPageModel.Disconnect();
                m_wisPageModel.DisableConnectDisconnect();
                m_wisPageModel.RequestToNotifyWisAvailabilityChange();
                m_isWisModelPublished = false; 
            }
        }


        /// <summary>
        /// Set from the constructor argument, cleared in uninitialize, and read lazily by the
        /// report generator callback.
        /// </summary>
        public IRFC2544ScenarioUIElementsProvider ScenarioUIElementsProvider { get; private set; }

        /// <summary>
        /// A plain settable flag with no logic in this class.
        /// </summary>
        public bool IsFullPageAlarmIndicatorLoaded { get; set; }

        /// <summary>
        /// Set in OnSinglePortAppActivate and cleared in deactivate, so it is null outside an
        /// activation.
        /// </summary>
        public ITestStatistic TestStatisticModel { get; private set; }

        public IAlarmSummary AlarmSummaryModel { get; private set; }

        public IExpertModeStatistic ExpertModeStatisticModel { get; private set; }

        /// <summary>
        /// Alarms are reported as supported for every configuration, whatever the module
        /// capabilities are.
        /// </summary>
        public bool IsAlarmSupported { get { return true; } }

        public bool IsVerdictSupported
        {
            get
            {
                // The capabilities are looked up on every read rather than cached. A missing RFC
                // 2544 capability set throws from the guard instead of returning false; otherwise
                // the result is the pass/fail verdict flag.
                var rfc2544Capabilities = ModuleCapabilities.GetCapabilities<IRfc2544Capabilities>();
                Guard.ThrowIfParamNull(rfc2544Capabilities, "capabilities");
                return rfc2544Capabilities.PassFailVerdictEnabled;
            }
        }

        public EToolSelection ToolSelection
        {
            // Always reports that no test tool is selected.
            get { return EToolSelection.TestToolSelectionNone; }
        }

        /// <summary>
        /// Assigned once in the constructor and never cleared by this class.
        /// </summary>
        public IReportGenerator ReportGenerator { get; private set; }

        /// <summary>
        /// Obtained in activate and released back to the report toolbar factory in deactivate.
        /// </summary>
        public Ralsanex.Kernos.Framework.Core.Action ReportPopUpLauncherAction { get; private set; }

        /// <summary>
        /// Set in OnSinglePortAppInitialize and cleared in uninitialize.
        /// </summary>
        public ModuleInventoryPageModel ModuleInventoryModel { get; private set; }

        /// <summary>
        /// Created in OnSinglePortAppInitialize from the ping and Ethernet port page models, and
        /// released to the quick ping factory in uninitialize.
        /// </summary>
        public IQuickPingService QuickPingModel { get; private set; }

        /// <summary>
        /// Set only when the interface type publish action sees an optical type, and released by
        /// the interface type unpublish action.
        /// </summary>
        public IOpticalConnectorInjection OpticalConnectorInjectionModel { get; private set; }

        public IOpticalConnectorStatisticRx OpticalConnectorStatisticRxModel { get; private set; }

        /// <summary>
        /// These three RFC 2544 models follow the same lifetime: obtained for the instrument in
        /// activate, and released and set to null in deactivate.
        /// </summary>
        public IRFC2544Configuration RFC2544ConfigurationModel { get; private set; }

        public IRFC2544BackToBackTestThresholdInjection RFC2544BackToBackTestThresholdInjectionModel { get; private set; }

        public IRFC2544ThroughputTestThresholdInjection RFC2544ThroughputTestThresholdInjectionModel { get; private set; }
    }
}
