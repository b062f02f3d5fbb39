/*
 * Builds, publishes and releases the presentation and instrument models of a single-port BERT
 * scenario through the lifecycle hooks of its base publisher. The constructor checks and stores
 * its collaborators, attaches the interface-type and WIS publish/unpublish handlers to two
 * adaptive-content listeners, and creates the BERT report generator. Pre-initialize registers
 * three adaptive-content controllers, two of them with those listeners, so changes to the
 * interface type or WIS availability publish or release the optical and WIS models. Initialize
 * creates and registers the page models and the quick ping manager, activate obtains the test-1
 * instrument models and connects the UI elements, deactivate disconnects the UI and releases those
 * models, and uninitialize drops the page-model references and releases quick ping.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Logger.Presentation;
using Ralsanex.Protocol.ModuleInventory.Presentation;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Sdt.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Instrument;
using Ralsanex.Protocol.Wis.Presentation;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Kernos.Framework.Core;
using Action = Ralsanex.Kernos.Framework.Core.Action;

using Ralsanex.Protocol.Optical.Instrument;
using Ralsanex.Protocol.Pattern.Instrument;
using Ralsanex.Protocol.Stream.Instrument;
using Ralsanex.Protocol.Bert.Report;
using Ralsanex.Protocol.Optical.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.Pcs.Presentation;
using Ralsanex.Protocol.Electrical.Presentation;
using Ralsanex.Protocol.Pattern.Presentation;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.Sdt.Instrument;
using Ralsanex.Product86x.Instrument.ProductManager;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Publishes the BERT scenario models.
    /// </summary>
    internal sealed class BertScenarioModelPublisher :
        ApplicationSinglePortScenarioPresentationModelPublisher,
        IBertScenarioModelPublisher, IDatacomOpticalPortStatusIndicatorModelProvider
    {
        #region Members

        /// <summary>
        /// WIS page model created and registered in OnSinglePortAppInitialize; the WIS adaptive
        /// handlers connect and disconnect it, so it must be non-null before either handler runs,
        /// and uninitialize sets it back to null.
        /// </summary>
        private WisPageModel m_wisPageModel;
        /// <summary>
        /// True only after PublishWisBasedModels has connected the WIS model;
        /// UnpublishWisBasedModels checks it so release and disconnect happen only after a matching
        /// connect, and clears it so a second unpublish does nothing.
        /// </summary>
        private bool m_isWisModelPublished;

        /// <summary>
        /// Creates QuickPingModel at the end of initialize from the ping and port page models, and
        /// releases it again in uninitialize.
        /// </summary>
        private readonly IQuickPingCreatorTypeFactory m_quickPingCreatorTypeFactory;
        /// <summary>
        /// Creates ReportPopUpLauncherAction on activate; the same factory releases it on
        /// deactivate.
        /// </summary>
        private readonly IReportToolBarItemActionCreatorFactory m_reportToolBarItemActionCreatorFactory;
        /// <summary>
        /// Registered in pre-initialize together with the interface-type listener, whose handlers
        /// publish or release the optical connector models.
        /// </summary>
        private readonly IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
        /// <summary>
        /// Registered in pre-initialize together with the WIS listener, whose handlers connect or
        /// disconnect the WIS page model.
        /// </summary>
        private readonly IAdaptiveContentModelController<IWISSettingAdaptiveContent> m_wisSettingAdaptiveContentController;
        /// <summary>
        /// Registered in pre-initialize with a null listener, so no models in this class are
        /// published or released in response to duplex changes.
        /// </summary>
        private readonly IAdaptiveContentModelController<IDuplexSettingAdaptiveContent> m_duplexSettingAdaptiveContentController;
        /// <summary>
        /// Listener created with the instance; the constructor adds the interface-type publish and
        /// unpublish handlers to its action lists before pre-initialize hands it to
        /// RegisterAdaptiveContent.
        /// </summary>
        private readonly IAdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingModelListener = new AdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent>();
        /// <summary>
        /// Listener created with the instance; the constructor adds the WIS publish and unpublish
        /// handlers to its action lists before pre-initialize hands it to RegisterAdaptiveContent.
        /// </summary>
        private readonly IAdaptiveContentModelListener<IWISSettingAdaptiveContent> m_wisSettingModelListener = new AdaptiveContentModelListener<IWISSettingAdaptiveContent>();

        #endregion Members

        #region Constructors

        /// <summary>
        /// Initiializes a new instance of the <see cref="BertScenarioModelPublisher"/> class.
        /// </summary>
        public BertScenarioModelPublisher(
            OrganizationID testScenarioId,
            ApplicationCoreUnitPresentationFamily presentationFamily,
            ICompatibilityAppDirectorResources directorPresentationResources,
            IScenarioActivationTypeAdaptiveModelContentController scenarioAdaptiveContent,
            ICommonServicesProvider servicesProvider,
            IScenarioUIElementsProvider scenarioUIElementsProvider,
            IQuickPingCreatorTypeFactory quickPingCreatorTypeFactory,
            IReportToolBarItemActionCreatorFactory reportToolBarItemActionCreatorFactory,
            IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController,
            IAdaptiveContentModelController<IDuplexSettingAdaptiveContent> duplexSettingAdaptiveContentController,
            IAdaptiveContentModelController<IWISSettingAdaptiveContent> wisSettingAdaptiveContentController,
            IRestoreToFactoryDefaultProcessorDependenciesController dependenciesController)
            : base(testScenarioId,
                   presentationFamily,
                   directorPresentationResources,
                   scenarioAdaptiveContent,
                   servicesProvider,
                   dependenciesController)
        {
            // The base constructor has already run with the first six arguments; these checks
            // cover only the arguments this class keeps, and a null one throws before any of them
            // is stored.
            Guard.ThrowIfParamNull(scenarioUIElementsProvider, "scenarioUIElementsProvider");
            Guard.ThrowIfParamNull(quickPingCreatorTypeFactory, "quickPingCreatorTypeFactory");
            Guard.ThrowIfParamNull(reportToolBarItemActionCreatorFactory, "reportToolBarItemActionCreatorFactory");

            Guard.ThrowIfParamNull(interfaceTypeSettingAdaptiveContentController, "interfaceTypeSettingAdaptiveContentController");
            Guard.ThrowIfParamNull(duplexSettingAdaptiveContentController, "duplexSettingAdaptiveContentController");
            Guard.ThrowIfParamNull(wisSettingAdaptiveContentController, "wisSettingAdaptiveContentController");

            // Stored in the property so activate and deactivate can connect and disconnect it;
            // uninitialize clears it to null.
            ScenarioUIElementsProvider = scenarioUIElementsProvider;
            m_quickPingCreatorTypeFactory = quickPingCreatorTypeFactory;
            m_reportToolBarItemActionCreatorFactory = reportToolBarItemActionCreatorFactory;
            m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
            m_duplexSettingAdaptiveContentController = duplexSettingAdaptiveContentController;
            m_wisSettingAdaptiveContentController = wisSettingAdaptiveContentController;

            // Handlers are added to the lists here, in the constructor, so they are in place
            // before pre-initialize registers the listener with its controller.
            m_interfaceTypeSettingModelListener.PublishModelsActionList.Add(PublishIntefaceTypeBasedModels);
            m_interfaceTypeSettingModelListener.UnpublishModelsActionList.Add(UnpublishIntefaceTypeBasedModels);

            // Same wiring for WIS: publish connects the WIS page model when WIS is available,
            // unpublish reverses that.
            m_wisSettingModelListener.PublishModelsActionList.Add(PublishWisBasedModels);
            m_wisSettingModelListener.UnpublishModelsActionList.Add(UnpublishWisBasedModels);

            // The report gets a lambda, not the provider itself, so it reads
            // ScenarioUIElementsProvider each time it invokes it and sees null once uninitialize
            // has run; this publisher is passed as the model source, with "BERT" as both text
            // arguments.
            ReportGenerator = new BertReport(() => ScenarioUIElementsProvider, this, Services, "BERT", "BERT");
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the scenario's UI elements provider.
        /// </summary>
        /// <value>
        /// The scenario's UI elements provider.
        /// </value>
        public IScenarioUIElementsProvider ScenarioUIElementsProvider { get; private set; }

        #endregion Properties

        #region Adaptive models publishing

        /// <summary>
        /// Interface-type publish handler: a null content is ignored; otherwise the current
        /// interface type decides whether the port-1 optical connector models are obtained from the
        /// instrument.
        /// </summary>
        private void PublishIntefaceTypeBasedModels(IDatacomInterfaceTypeSettingAdaptiveContent adaptiveContent)
        {
            if (adaptiveContent == null)
                return;

            // Only the four optical types publish models, for example
            // TestInterfaceTypeOptical_10GIG_WAN sets both optical properties, while
            // TestInterfaceTypeElectrical leaves them as they were.
            switch (adaptiveContent.CurrentInterfaceType)
            {
                case EInterfaceType.TestInterfaceTypeOptical_100_M:
                case EInterfaceType.TestInterfaceTypeOptical_1GIG:
                case EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
                case EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
                    // Both models are filtered to port 1 and obtained through GetInstance;
                    // UnpublishIntefaceTypeBasedModels releases them through
                    // BaseObject.ReleaseInstance.
                    OpticalConnectorStatisticRxModel = OpticalConnectorStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument);
                    OpticalConnectorInjectionModel = OpticalConnectorInjection.GetInstance(FilterPortNumber.PortNumber1, Instrument);
                    break;

                // Signal-integrity, electrical, ATUR and any other unlisted value publish nothing,
                // leaving both optical properties unchanged, which is null unless an earlier
                // optical publish was never followed by an unpublish.
                case EInterfaceType.TestInterfaceTypeSignalIntegrity:
                case EInterfaceType.TestInterfaceTypeSignalIntegrityTc:
                case EInterfaceType.TestInterfaceTypeElectrical:
                case EInterfaceType.TestInterfaceTypeAturTc:
                default:
                    break;
            }
        }

        /// <summary>
        /// Interface-type unpublish handler: each optical model is released and set to null on its
        /// own, so calling it when nothing is published does nothing.
        /// </summary>
        private void UnpublishIntefaceTypeBasedModels()
        {
            if (OpticalConnectorStatisticRxModel != null)
            {
                // The interface-typed property is cast to BaseObject because ReleaseInstance takes
                // that type; the null assignment after it prevents a second release of the same
                // instance.
                BaseObject.ReleaseInstance((BaseObject)(OpticalConnectorStatisticRxModel));
                OpticalConnectorStatisticRxModel = null;
            }

            if (OpticalConnectorInjectionModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(OpticalConnectorInjectionModel));
                OpticalConnectorInjectionModel = null;
            }
        }

        /// <summary>
        /// WIS publish handler: a null content is ignored, and when WisAvailable is false nothing
        /// happens and the published flag stays false, so a later unpublish is skipped too.
        /// </summary>
        private void PublishWisBasedModels(IWISSettingAdaptiveContent adaptiveContent)
        {
            if (adaptiveContent == null)
                return;

            bool isWisAvailable = adaptiveContent.WisAvailable;

            if (isWisAvailable)
            {
                // Connect to the instrument sits between EnableConnectDisconnect and
                // DisableConnectDisconnect, the same bracket that UnpublishWisBasedModels puts
                // around Disconnect; keep the pair around any added connect or disconnect call.
                m_wisPageModel.EnableConnectDisconnect();
                m_wisPageModel.Connect(Instrument);
                m_wisPageModel.DisableConnectDisconnect();

                // After connecting, the model is asked to Request and to request notification of
                // WIS availability changes.
                m_wisPageModel.Request();
                m_wisPageModel.RequestToNotifyWisAvailabilityChange();

                // Marks the connect so the matching unpublish knows to release and disconnect.
                m_isWisModelPublished = true;
            }
        }

        /// <summary>
        /// WIS unpublish handler: runs only when the flag is set and undoes the publish in reverse
        /// order, releasing first, then disconnecting inside the enable/disable bracket.
        /// </summary>
        private void UnpublishWisBasedModels()
        {
            if (m_isWisModelPublished)
            {
                m_wisPageModel.Release();

                m_wisPageModel.EnableConnectDisconnect();
                m_wisPageModel.Disconnect();
                m_wisPageModel.DisableConnectDisconnect();

                // Availability-change notification is requested again after disconnecting, as it
                // is after connecting in publish.
                m_wisPageModel.RequestToNotifyWisAvailabilityChange();

                // Cleared last so a repeated unpublish, or one without a prior publish, leaves the
                // model untouched.
                m_isWisModelPublished = false;
            }
        }

        #endregion Adaptive models publishing

        #region Models publishing

        /// <summary>
        /// First step in the initialization process.
        /// </summary>
        protected override void OnSinglePortAppPreInitialize()
        {
            // Each call passes this publisher and a null third argument; only the interface-type
            // and WIS registrations carry a listener, so only those two settings trigger model
            // publishing here.
            RegisterAdaptiveContent(m_interfaceTypeSettingAdaptiveContentController, this, null, m_interfaceTypeSettingModelListener);
            RegisterAdaptiveContent(m_wisSettingAdaptiveContentController, this, null, m_wisSettingModelListener);
            RegisterAdaptiveContent(m_duplexSettingAdaptiveContentController, this, null, null);
        }

        /// <summary>
        /// Second step in the initialization process.
        /// </summary>
        protected override void OnSinglePortAppInitialize()
        {
            // Every page model here receives the exception observer, a PageModelID made from its
            // own type with index 1, a string loader built on the globalization service, a
            // configuration loader, mostly with a new OperationConfirmation, and an interface
            // loader, and is then registered with the base.
            RegisterPageModel(new MacPageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(MacPageModel), 1),
                                new MacStringLoader(Services.Globalization),
                                new MacConfigurationLoader(new OperationConfirmation()),
                                new MacInterfaceLoader()));

            // Kept in a local because the quick ping manager created at the end of this method
            // needs it along with the ping page model.
            var portPageModel = new EthernetPortPageModel(
                                 Services.ExceptionObserver,
                                 new PageModelID(typeof(EthernetPortPageModel), 1),
                                 new EthernetPortStringLoader(Services.Globalization),
                                 new EthernetPortConfigurationLoader(new OperationConfirmation(),Services.Globalization),
                                 new EthernetPortInterfaceLoader());

            RegisterPageModel(portPageModel);

            RegisterPageModel(new PcsPageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(PcsPageModel), 1),
                                new PcsStringLoader(Services.Globalization),
                                new PcsConfigurationLoader(new OperationConfirmation()),
                                new PcsInterfaceLoader()));

            RegisterPageModel(new PatternPageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(PatternPageModel), 1),
                                new PatternStringLoader(Services.Globalization),
                                new PatternConfigurationLoader(new OperationConfirmation(),Services.Globalization),
                                new PatternInterfaceLoader()));

            RegisterPageModel(new TrafficStreamPageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(TrafficStreamPageModel), 1),
                                new TrafficStreamStringLoader(Services.Globalization),
                                new TrafficStreamConfigurationLoader(new OperationConfirmation()),
                                new TrafficStreamInterfaceLoader()));

            RegisterPageModel(new ExpertModePageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(ExpertModePageModel), 1),
                                new ExpertModeStringLoader(Services.Globalization),
                                new ExpertModeConfigurationLoader(new OperationConfirmation(),Services.Globalization),
                                new ExpertModeInterfaceLoader()));

            RegisterPageModel(new ExpertModeBertPageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(ExpertModeBertPageModel), 1),
                                new ExpertModeBertStringLoader(Services.Globalization),
                                new ExpertModeBertConfigurationLoader(new OperationConfirmation()),
                                new ExpertModeBertInterfaceLoader()));

            RegisterPageModel(new RscPageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(RscPageModel), 1),
                                new RscStringLoader(Services.Globalization),
                                new RscConfigurationLoader(new OperationConfirmation()),
                                new RscInterfaceLoader()));

            // The logger model additionally takes the globalization service as a separate last
            // argument.
            RegisterPageModel(new LoggerPageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(LoggerPageModel), 1),
                                new LoggerStringLoader(Services.Globalization),
                                new LoggerConfigurationLoader(new OperationConfirmation()),
                                new LoggerInterfaceLoader(),
                                Services.Globalization));

            // Kept in the ModuleInventoryModel property as well as registered; it is built with
            // ModuleManifest and a configuration loader that takes no OperationConfirmation.
            ModuleInventoryModel = new ModuleInventoryPageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(ModuleInventoryPageModel), 1),
                                new ModuleInventoryStringLoader(Services.Globalization),
                                new ModuleInventoryConfigurationLoader(),
                                new ModuleInventoryInterfaceLoader(),
                                ModuleManifest);

            RegisterPageModel(ModuleInventoryModel);

            RegisterPageModel(new ElectricalRJ45PageModel(
                 Services.ExceptionObserver,
                 new PageModelID(typeof(ElectricalRJ45PageModel), 1),
                 new ElectricalRJ45StringLoader(Services.Globalization),
                 new ElectricalRJ45ConfigurationLoader(new OperationConfirmation()),
                 new ElectricalRJ45InterfaceLoader()));

            RegisterPageModel(new OpticalPageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(OpticalPageModel), 1),
                                new OpticalStringLoader(Services.Globalization),
                                new OpticalConfigurationLoader(new OperationConfirmation()),
                                new OpticalInterfaceLoader()));

            // Also exposed through SdtConfigurationModel; the statistics model below gets its own
            // separate SdtStringLoader instance.
            SdtConfigurationModel = new SdtConfigurationPageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(SdtConfigurationPageModel), 1),
                                new SdtStringLoader(Services.Globalization),
                                new SdtConfigConfigurationLoader(new OperationConfirmation()),
                                new SdtConfigurationInterfaceLoader());

            RegisterPageModel(SdtConfigurationModel);
            RegisterPageModel(new SdtStatisticsPageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(SdtStatisticsPageModel), 1),
                                new SdtStringLoader(Services.Globalization),
                                new SdtStatisticsConfigurationLoader(new OperationConfirmation()),
                                new SdtStatisticsInterfaceLoader()));

            RegisterPageModel(new TestConfigurationPageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(TestConfigurationPageModel), 1),
                                new TestStringLoader(Services.Globalization),
                                new TestConfigConfigurationLoader(new OperationConfirmation()),
                                new TestConfigurationInterfaceLoader()));
            RegisterPageModel(new TestStatisticsPageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(TestStatisticsPageModel), 1),
                                new TestStringLoader(Services.Globalization),
                                new TestStatisticsConfigurationLoader(new OperationConfirmation()),
                                new TestStatisticsInterfaceLoader()));

            // Kept in a local so the quick ping manager at the end of this method can use it.
            var pingPageModel = new PingPageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(PingPageModel), 1),
                                new PingStringLoader(Services.Globalization),
                                new PingConfigurationLoader(new OperationConfirmation()),
                                new PingInterfaceLoader());

            RegisterPageModel(pingPageModel);

            // Creating and storing the WIS model here is what PublishWisBasedModels and
            // UnpublishWisBasedModels rely on, since both call it without a null check.
            m_wisPageModel = new WisPageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(WisPageModel), 1),
                                new WisStringLoader(Services.Globalization),
                                new WisConfigurationLoader(new OperationConfirmation(), Services.Globalization),
                                new WisInterfaceLoader());

            RegisterPageModel(m_wisPageModel);

            // Created last, once both the ping and port page models exist and are registered.
            QuickPingModel = m_quickPingCreatorTypeFactory.CreateQuickPingManager(pingPageModel, portPageModel);
        }

        /// <summary>
        /// This method is called when the scenario is activated.
        /// </summary>
        protected override void OnSinglePortAppActivate()
        {
            // The pattern injection model is obtained without a test filter, while the four models
            // after it are filtered to test 1.
            PatternInjectionModel = PatternInjection.GetInstance(Instrument);
            TestStatisticModel = TestStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            AlarmSummaryModel = AlarmSummary.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            ExpertModeStatisticModel = ExpertModeStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            TrafficStreamModel = TrafficStreamInjection.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            // The launcher action comes from the report factory and is handed back to the same
            // factory on deactivate.
            ReportPopUpLauncherAction = m_reportToolBarItemActionCreatorFactory.CreateReportPopUpLauncherAction();

            // connect the models after all are created
            if (ScenarioUIElementsProvider != null)
            {
                // Connection happens after all models of this step exist, so the UI elements see
                // the non-null properties; the optical and WIS models come from the adaptive
                // handlers instead and are not created here.
                ScenarioUIElementsProvider.ConnectModels(this);
            }
        }

        /// <summary>
        /// This method is called when the scenario is deactivated.
        /// </summary>
        protected override void OnSinglePortAppDeactivate()
        {
            // disconnect the models before all are released
            if (ScenarioUIElementsProvider != null)
            {
                // UI elements are detached first so they are no longer connected to models that
                // the steps below release and set to null.
                ScenarioUIElementsProvider.DisconnectModels();
            }

            // Each model is released only if non-null and then nulled, so deactivating twice or
            // without a prior activate releases nothing twice; PatternInjectionModel needs no cast
            // because its property is already the concrete type.
            if (PatternInjectionModel != null)
            {
                BaseObject.ReleaseInstance(PatternInjectionModel);
                PatternInjectionModel = null;
            }

            if (TestStatisticModel != null)
            {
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

            if (TrafficStreamModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(TrafficStreamModel));
                TrafficStreamModel = null;
            }

            if (ReportPopUpLauncherAction != null)
            {
                // Released through the factory that created it, after casting the Action-typed
                // property back to the concrete ReportPopUpLauncherAction.
                m_reportToolBarItemActionCreatorFactory.Release((ReportPopUpLauncherAction)ReportPopUpLauncherAction);
                ReportPopUpLauncherAction = null;
            }
        }

        /// <summary>
        /// Final uninitialization step.
        /// </summary>
        protected override void OnSinglePortAppUninitialize()
        {
            // These steps only drop references; none of the page models is released here, and the
            // optical and WIS models are left to their adaptive unpublish handlers.
            ModuleInventoryModel = null;
            SdtConfigurationModel = null;
            m_wisPageModel = null;

            // Quick ping is given back to the factory that created it in initialize before the
            // property is cleared.
            m_quickPingCreatorTypeFactory.Release(QuickPingModel);
            QuickPingModel = null;

            // Once this is null, the report generator's provider lambda returns null, and activate
            // or deactivate would skip the connect and disconnect calls.
            ScenarioUIElementsProvider = null;
        }

        #endregion Models publishing

        #region IBertScenarioModelProvider members

        /// <summary>
        /// Gets or sets a value indicating whether [full page alarm indicator loaded].
        /// </summary>
        /// <value>
        /// <c>true</c> if [full page alarm indicator loaded]; otherwise, <c>false</c>.
        /// </value>
        public bool IsFullPageAlarmIndicatorLoaded { get; set; }

        /// <summary>
        /// Gets the test statistics model.
        /// </summary>
        /// <value>
        /// The test statistics model.
        /// </value>
        public ITestStatistic TestStatisticModel { get; private set; }

        /// <summary>
        /// Gets the alarm summery model.
        /// </summary>
        /// <value>
        /// The alarm summery model.
        /// </value>
        public IAlarmSummary AlarmSummaryModel { get; private set; }

        /// <summary>
        /// Gets the expert mode statistic model.
        /// </summary>
        /// <value>
        /// The expert mode statistic model.
        /// </value>
        public IExpertModeStatistic ExpertModeStatisticModel { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [is alarm summary area supported].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is alarm summary area supported]; otherwise, <c>false</c>.
        /// </value>
        public bool IsAlarmSupported { get { return true; } }

        /// <summary>
        /// Gets a value indicating whether [is verdict summary area supported].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is verdict summary area supported]; otherwise, <c>false</c>.
        /// </value>
        public bool IsVerdictSupported
        {
            get
            {
                // Read from the module capabilities on every get rather than cached, so the answer
                // follows the current module.
                var capabilities = ModuleCapabilities.GetCapabilities<IEthernetBertCapabilities>();
                
                // A missing IEthernetBertCapabilities makes this getter throw instead of returning
                // false.
                Guard.ThrowIfParamNull(capabilities, "capabilities");

                return capabilities.PassFailVerdictEnabled;
            }
        }

        /// <summary>
        /// Gets the selected tool.
        /// </summary>
        /// <value>
        /// The selected tool.
        /// </value>
        public EToolSelection ToolSelection
        {
            // The BERT scenario never reports a selected tool.
            get { return EToolSelection.TestToolSelectionNone; }
        }

        /// <summary>
        /// Gets the pattern injection model.
        /// </summary>
        /// <value>
        /// The pattern injection model.
        /// </value>
        public PatternInjection PatternInjectionModel { get; private set; }

        /// <summary>
        /// Gets the Sdt configuration model.
        /// </summary>
        public SdtConfigurationPageModel SdtConfigurationModel { get; private set; }

        /// <summary>
        /// Gets the report generator.
        /// </summary>
        /// <value>
        /// The report generator.
        /// </value>
        public IReportGenerator ReportGenerator { get; private set; }

        /// <summary>
        /// Gets the report pop up launcher action.
        /// </summary>
        /// <value>
        /// The report pop up launcher action.
        /// </value>
        public Action ReportPopUpLauncherAction { get; private set; }

        /// <summary>
        /// Gets the traffic stream model.
        /// </summary>
        /// <value>
        /// The traffic stream model.
        /// </value>
        public ITrafficStreamInjection TrafficStreamModel { get; private set; }

        /// <summary>
        /// Gets the Module Inventory model.
        /// </summary>
        /// <value>
        /// The module inventory model.
        /// </value>
        public ModuleInventoryPageModel ModuleInventoryModel { get; private set; }

        /// <summary>
        /// Gets the Quick Ping model.
        /// </summary>
        public IQuickPingService QuickPingModel { get; private set; }

        /// <summary>
        /// Gets the optical connector injection model.
        /// </summary>
        public IOpticalConnectorInjection OpticalConnectorInjectionModel { get; private set; }

        /// <summary>
        /// Gets the optical connector statistic rx model.
        /// </summary>
        public IOpticalConnectorStatisticRx OpticalConnectorStatisticRxModel { get; private set; }

        #endregion IBertScenarioModelProvider members
    }
}
