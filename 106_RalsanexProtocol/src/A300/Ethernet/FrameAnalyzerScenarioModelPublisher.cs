/*
 * Builds and publishes the presentation models for a single-port frame analyzer scenario through
 * five lifecycle overrides. Pre-initialize registers two adaptive-content listeners, initialize
 * creates and registers the page models, activate obtains the per-test instrument instances and
 * connects the UI elements provider, deactivate releases them, and uninitialize drops the
 * references. Changes in interface type and WIS settings reach the publisher through those
 * listeners. Their callbacks publish or unpublish the optical connector models and connect or
 * disconnect the WIS page model. Later steps rely on fields set by earlier ones, so the order
 * matters; for example, QuickPingModel is created in initialize and released only in uninitialize.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Platform;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.ModuleInventory.Presentation;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestCaseHandler.Instrument;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.Stream.Instrument;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.Stream.Report;
using Ralsanex.Protocol.TrafficAnalyzer.Presentation;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Logger.Presentation;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Protocol.Pcs.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.Wis.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Electrical.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Optical.Instrument;
using Ralsanex.Protocol.Optical.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class FrameAnalyzerScenarioModelPublisher : ApplicationSinglePortScenarioPresentationModelPublisher
        , IFrameAnalyzerScenarioModelPublisher, IDatacomOpticalPortStatusIndicatorModelProvider
    {
        /// <summary>
        /// Unlike most page models, this one is kept in a field because activate requests it and
        /// deactivate releases it. It is null until initialize runs and is set back to null on
        /// uninitialize.
        /// </summary>
        private TrafficGenMultiStreamConfigPageModel m_multiStreamConfigPageModel = null;
        /// <summary>
        /// Kept so the WIS listener callbacks can connect, request, release and disconnect it.
        /// Those callbacks dereference it directly, so it must be assigned before a WIS publish or
        /// unpublish runs.
        /// </summary>
        private WisPageModel m_wisPageModel = null;
        private readonly IQuickPingCreatorTypeFactory m_quickPingCreatorTypeFactory;
        private readonly IReportToolBarItemActionCreatorFactory m_reportToolBarItemActionCreatorFactory;
        private readonly IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
        private readonly IAdaptiveContentModelController<IWISSettingAdaptiveContent> m_wisSettingAdaptiveContentController;
        /// <summary>
        /// True only after PublishWisBasedModels has connected the WIS page model because
        /// WisAvailable was true. UnpublishWisBasedModels checks it, so release and disconnect run
        /// only after a matching connect.
        /// </summary>
        private bool m_isWisModelPublished = false;
        /// <summary>
        /// Both listeners are created inline so the constructor can attach their callbacks.
        /// Pre-initialize later registers the listeners with their controllers.
        /// </summary>
        private readonly IAdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingModelListener = new AdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent>();
        private readonly IAdaptiveContentModelListener<IWISSettingAdaptiveContent> m_wisSettingModelListener = new AdaptiveContentModelListener<IWISSettingAdaptiveContent>();

        /// <summary>
        /// The shared scenario arguments go to the base constructor. The five scenario-specific
        /// dependencies are checked and stored here.
        /// </summary>
        public FrameAnalyzerScenarioModelPublisher(
            OrganizationID testScenarioId,
            ApplicationCoreUnitPresentationFamily presentationFamily,
            ICompatibilityAppDirectorResources directorPresentationResources,
            IScenarioActivationTypeAdaptiveModelContentController scenarioAdaptiveContent,
            ICommonServicesProvider servicesProvider,
            IScenarioUIElementsProvider scenarioUIElementsProvider,
            IQuickPingCreatorTypeFactory quickPingCreatorTypeFactory,
            IReportToolBarItemActionCreatorFactory reportToolBarItemActionCreatorFactory,
            IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController,
            IAdaptiveContentModelController<IWISSettingAdaptiveContent> wisSettingAdaptiveContentController,
            IRestoreToFactoryDefaultProcessorDependenciesController dependenciesController
            )
            : base(
            testScenarioId,
            presentationFamily,
            directorPresentationResources,
            scenarioAdaptiveContent,
            servicesProvider,
            dependenciesController
            )
        {
            // Each scenario-specific dependency is checked before any field is assigned, so no
            // field is ever set from a null argument.
            Guard.ThrowIfParamNull(scenarioUIElementsProvider, "scenarioUIElementsProvider");
            Guard.ThrowIfParamNull(quickPingCreatorTypeFactory, "quickPingCreatorTypeFactory");
            Guard.ThrowIfParamNull(reportToolBarItemActionCreatorFactory, "reportToolBarItemActionCreatorFactory");
            Guard.ThrowIfParamNull(interfaceTypeSettingAdaptiveContentController, "interfaceTypeSettingAdaptiveContentController");
            Guard.ThrowIfParamNull(wisSettingAdaptiveContentController, "wisSettingAdaptiveContentController");

            this.ScenarioUIElementsProvider = scenarioUIElementsProvider;
            m_quickPingCreatorTypeFactory = quickPingCreatorTypeFactory;
            m_reportToolBarItemActionCreatorFactory = reportToolBarItemActionCreatorFactory;
            m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
            m_wisSettingAdaptiveContentController = wisSettingAdaptiveContentController;

            // A publish callback receives the current adaptive content. An unpublish callback
            // takes no argument and works only from the state this publisher kept.
            m_interfaceTypeSettingModelListener.PublishModelsActionList.Add(PublishIntefaceTypeBasedModels);
            m_interfaceTypeSettingModelListener.UnpublishModelsActionList.Add(UnpublishIntefaceTypeBasedModels);

            // The WIS callbacks share m_isWisModelPublished, which pairs each unpublish with an
            // earlier successful publish.
            m_wisSettingModelListener.PublishModelsActionList.Add(PublishWisBasedModels);
            m_wisSettingModelListener.UnpublishModelsActionList.Add(UnpublishWisBasedModels);

            // The report generator gets a lambda rather than the provider itself. It therefore
            // reads ScenarioUIElementsProvider each time it is called and sees the null that
            // uninitialize stores.
            this.ReportGenerator = new TrafficGenReport(() => this.ScenarioUIElementsProvider, this, this.Services, "TRAFFIC", "Traffic Generation & Monitoring");
        }

        /// <summary>
        /// Set in the constructor and cleared in uninitialize. Activate and deactivate check it for
        /// null before they use it.
        /// </summary>
        public IScenarioUIElementsProvider ScenarioUIElementsProvider { get; private set; }
        /// <summary>
        /// Filled from the module capabilities in initialize, so it reads false before then.
        /// </summary>
        public bool IsMultiStreamSupported { get; private set; }
        /// <summary>
        /// Unlike its neighbours, this property has a public setter, so code outside this class can
        /// set it.
        /// </summary>
        public bool IsFullPageAlarmIndicatorLoaded { get; set; }
        public ITestStatistic TestStatisticModel { get; private set; }
        public IAlarmSummary AlarmSummaryModel { get; private set; }
        public IExpertModeStatistic ExpertModeStatisticModel { get; private set; }
        /// <summary>
        /// Alarms are reported as supported whatever the module's capabilities are.
        /// </summary>
        public bool IsAlarmSupported { get { return true; } }
        /// <summary>
        /// Queries the module capabilities on every read instead of caching a value, so the answer
        /// follows the capabilities currently reported. A missing IFrameAnalyzerCapabilities object
        /// is passed to Guard.ThrowIfParamNull under the name "capabilities".
        /// </summary>
        public bool IsVerdictSupported {
            get {
                IFrameAnalyzerCapabilities capabilities = this.ModuleCapabilities.GetCapabilities<IFrameAnalyzerCapabilities>();
                Guard.ThrowIfParamNull(capabilities, "capabilities");
                return capabilities.PassFailVerdictEnabled;
            }
        }
        /// <summary>
        /// This scenario always reports that no test tool is selected.
        /// </summary>
        public EToolSelection ToolSelection { get { return EToolSelection.TestToolSelectionNone; } }
        public IReportGenerator ReportGenerator { get; private set; }
        public Kernos.Framework.Core.Action ReportPopUpLauncherAction { get; private set; }
        public ITrafficStreamInjection TrafficStreamModel { get; private set; }
        public ModuleInventoryPageModel ModuleInventoryModel { get; private set; }
        public IQuickPingService QuickPingModel { get; private set; }
        public IOpticalConnectorInjection OpticalConnectorInjectionModel { get; private set; }
        public IOpticalConnectorStatisticRx OpticalConnectorStatisticRxModel { get; private set; }

        /// <summary>
        /// Runs before initialize, so the listeners are registered with their controllers before
        /// any page model exists.
        /// </summary>
        protected override void OnSinglePortAppPreInitialize()
        {
            this.RegisterAdaptiveContent(m_interfaceTypeSettingAdaptiveContentController, this, null, m_interfaceTypeSettingModelListener);
            this.RegisterAdaptiveContent(m_wisSettingAdaptiveContentController, this, null, m_wisSettingModelListener);
        }

        protected override void OnSinglePortAppInitialize()
        {
            // The multi-stream flag is read once and passed both to the interface loader and to
            // the page model, so both see the same value.
            IsMultiStreamSupported = this.ModuleCapabilities.GetCapabilities<IFrameAnalyzerCapabilities>().MultipleStreamsEnabled;
            // Like every page model built here, it is identified by its own type with instance
            // number 1 and gets the shared exception observer. Each also gets a string loader, a
            // configuration loader and an interface loader.
            m_multiStreamConfigPageModel = new TrafficGenMultiStreamConfigPageModel(
                        this.Services.ExceptionObserver
                        , new PageModelID(typeof(TrafficGenMultiStreamConfigPageModel), 1)
                        , new TrafficGenStringLoader(this.Services.Globalization)
                        , new TrafficGenMultiStreamConfigConfigurationLoader(new OperationConfirmation(), this.Services.Globalization)
                        , new TrafficGenMultiStreamConfigInterfaceLoader(IsMultiStreamSupported)
                        , IsMultiStreamSupported
                        );

            // Only registered here. Its Request call is made in activate.
            this.RegisterPageModel(m_multiStreamConfigPageModel);
            this.RegisterPageModel(
                        new Ralsanex.Protocol.Pcs.Presentation.PcsPageModel(
                        this.Services.ExceptionObserver
                        , new PageModelID(typeof(PcsPageModel), 1)
                        , new PcsStringLoader(this.Services.Globalization)
                        , new PcsConfigurationLoader(new OperationConfirmation())
                        , new PcsInterfaceLoader()
                        ));
            this.RegisterPageModel(
                        new MacPageModel(
                        this.Services.ExceptionObserver
                        , new PageModelID(typeof(MacPageModel), 1)
                        , new MacStringLoader(this.Services.Globalization)
                        , new MacConfigurationLoader(new OperationConfirmation())
                        , new MacInterfaceLoader()
                        ));

            this.RegisterPageModel(
                        new ExpertModePageModel(
                        this.Services.ExceptionObserver
                        , new PageModelID(typeof(ExpertModePageModel), 1)
                        , new ExpertModeStringLoader(this.Services.Globalization)
                        , new ExpertModeConfigurationLoader(new OperationConfirmation(), this.Services.Globalization)
                        , new ExpertModeInterfaceLoader()
                        ));
            this.RegisterPageModel(
                        new TrafficStreamPageModel(
                        this.Services.ExceptionObserver
                        , new PageModelID(typeof(TrafficStreamPageModel), 1)
                        , new TrafficStreamStringLoader(this.Services.Globalization)
                        , new TrafficStreamConfigurationLoader(new OperationConfirmation())
                        , new TrafficStreamInterfaceLoader()
                        ));
            this.RegisterPageModel(
                        new TrafficGenConfigPageModel(
                        this.Services.ExceptionObserver
                        , new PageModelID(typeof(TrafficGenConfigPageModel), 1)
                        , new TrafficGenStringLoader(this.Services.Globalization)
                        , new TrafficGenConfigConfigurationLoader(new OperationConfirmation(), this.Services.Globalization)
                        , new TrafficGenConfigInterfaceLoader()
                        ));
            this.RegisterPageModel(
                        new TrafficGenResultPageModel(
                        this.Services.ExceptionObserver
                        , new PageModelID(typeof(TrafficGenResultPageModel), 1)
                        , new TrafficGenStringLoader(this.Services.Globalization)
                        , new TrafficGenResultConfigurationLoader(new OperationConfirmation())
                        , new TrafficGenResultsInterfaceLoader()
                        ));
            this.RegisterPageModel(
                        new TestConfigurationPageModel(
                        this.Services.ExceptionObserver
                        , new PageModelID(typeof(TestConfigurationPageModel), 1)
                        , new TestStringLoader(this.Services.Globalization)
                        , new TestConfigConfigurationLoader(new OperationConfirmation())
                        , new TestConfigurationInterfaceLoader()
                        ));
            this.RegisterPageModel(
                        new TestStatisticsPageModel(
                        this.Services.ExceptionObserver
                        , new PageModelID(typeof(TestStatisticsPageModel), 1)
                        , new TestStringLoader(this.Services.Globalization)
                        , new TestStatisticsConfigurationLoader(new OperationConfirmation())
                        , new TestStatisticsInterfaceLoader()
                        ));
            this.RegisterPageModel(
                        new TrafficGenResultSummaryPageModel(
                        this.Services.ExceptionObserver
                        , new PageModelID(typeof(TrafficGenResultSummaryPageModel), 1)
                        , new TrafficGenStringLoader(this.Services.Globalization)
                        , new TrafficGenResultSummaryConfigurationLoader(new OperationConfirmation(), this.Services.Globalization)
                        , new TrafficGenResultSummaryInterfaceLoader()
                        ));

            // Kept in a local variable because the quick ping manager at the end of this method
            // needs it together with the ping page model.
            EthernetPortPageModel ethernetPortPageModel = new EthernetPortPageModel(
                        this.Services.ExceptionObserver
                        , new PageModelID(typeof(EthernetPortPageModel), 1)
                        , new EthernetPortStringLoader(this.Services.Globalization)
                        , new EthernetPortConfigurationLoader(new OperationConfirmation(), this.Services.Globalization)
                        , new EthernetPortInterfaceLoader()
                        );
            this.RegisterPageModel(ethernetPortPageModel);

            // The logger page model is the only one here that also receives the globalization
            // service directly, as a sixth constructor argument.
            this.RegisterPageModel(
                        new LoggerPageModel(
                        this.Services.ExceptionObserver
                        , new PageModelID(typeof(LoggerPageModel), 1)
                        , new LoggerStringLoader(this.Services.Globalization)
                        , new LoggerConfigurationLoader(new OperationConfirmation())
                        , new LoggerInterfaceLoader()
                        , this.Services.Globalization
                        ));
            this.RegisterPageModel(
                        new TrafficGenJitterLatencyPageModel(
                        this.Services.ExceptionObserver
                        , new PageModelID(typeof(TrafficGenJitterLatencyPageModel), 1)
                        , new TrafficGenStringLoader(this.Services.Globalization)
                        , new TrafficGenJitterLatencyConfigurationLoader(new OperationConfirmation())
                        , new TrafficGenJitterLatencyInterfaceLoader()
                        ));
            this.RegisterPageModel(
                        new TrafficGenThroughputPageModel(
                        this.Services.ExceptionObserver
                        , new PageModelID(typeof(TrafficGenThroughputPageModel), 1)
                        , new TrafficGenStringLoader(this.Services.Globalization)
                        , new TrafficGenThroughputConfigurationLoader(new OperationConfirmation())
                        , new TrafficGenThroughputInterfaceLoader()
                        ));
            this.RegisterPageModel(
                        new TrafficGenSequencePageModel(
                        this.Services.ExceptionObserver
                        , new PageModelID(typeof(TrafficGenSequencePageModel), 1)
                        , new TrafficGenStringLoader(this.Services.Globalization)
                        , new TrafficGenSequenceConfigurationLoader(new OperationConfirmation())
                        , new TrafficGenSequenceInterfaceLoader()
                ));
            this.RegisterPageModel(
                new TrafficGenFrameCountPageModel(
                this.Services.ExceptionObserver
                , new PageModelID(typeof(TrafficGenFrameCountPageModel), 1)
                , new TrafficGenStringLoader(this.Services.Globalization)
                , new TrafficGenFrameCountConfigurationLoader(new OperationConfirmation())
                , new TrafficGenFrameCountInterfaceLoader()
                ));

            // Exposed as a property and built with the module manifest, unlike the other page
            // models here.
            this.ModuleInventoryModel = new ModuleInventoryPageModel(
                this.Services.ExceptionObserver
                , new PageModelID(typeof(ModuleInventoryPageModel), 1)
                , new ModuleInventoryStringLoader(this.Services.Globalization)
                , new ModuleInventoryConfigurationLoader()
                , new ModuleInventoryInterfaceLoader()
                , this.ModuleManifest
                );
            this.RegisterPageModel(this.ModuleInventoryModel);

            this.RegisterPageModel(
                new ElectricalRJ45PageModel(
                this.Services.ExceptionObserver
                , new PageModelID(typeof(ElectricalRJ45PageModel), 1)
                , new ElectricalRJ45StringLoader(this.Services.Globalization)
                , new ElectricalRJ45ConfigurationLoader(new OperationConfirmation())
                , new ElectricalRJ45InterfaceLoader()
                ));
            this.RegisterPageModel(
                new OpticalPageModel(
                this.Services.ExceptionObserver
                , new PageModelID(typeof(OpticalPageModel), 1)
                , new OpticalStringLoader(this.Services.Globalization)
                , new OpticalConfigurationLoader(new OperationConfirmation())
                , new OpticalInterfaceLoader()
                ));
            this.RegisterPageModel(
                new RscPageModel(
                this.Services.ExceptionObserver
                , new PageModelID(typeof(RscPageModel), 1)
                , new RscStringLoader(this.Services.Globalization)
                , new RscConfigurationLoader(new OperationConfirmation())
                , new RscInterfaceLoader()
                ));

            // Registered like the others, but its instrument connection is made and removed by the
            // WIS listener callbacks, not by activate or deactivate.
            m_wisPageModel = new WisPageModel(
                this.Services.ExceptionObserver
                , new PageModelID(typeof(WisPageModel), 1)
                , new WisStringLoader(this.Services.Globalization)
                , new WisConfigurationLoader(new OperationConfirmation(), this.Services.Globalization)
                , new WisInterfaceLoader()
                );
            this.RegisterPageModel(m_wisPageModel);

            // Kept in a local variable for the quick ping manager below.
            PingPageModel pingPageModel = new PingPageModel(
                this.Services.ExceptionObserver
                , new PageModelID(typeof(PingPageModel), 1)
                , new PingStringLoader(this.Services.Globalization)
                , new PingConfigurationLoader(new OperationConfirmation())
                , new PingInterfaceLoader()
                );
            this.RegisterPageModel(pingPageModel);

            // Created last, once both the ping and the Ethernet port page models exist.
            // Uninitialize releases it through the same factory.
            this.QuickPingModel = m_quickPingCreatorTypeFactory.CreateQuickPingManager(pingPageModel, ethernetPortPageModel);
        }

        /// <summary>
        /// Each instance is fetched for test 1 (stream 1 for the traffic stream) from the current
        /// Instrument. Deactivate releases each one with BaseObject.ReleaseInstance, so every
        /// GetInstance here has a matching release.
        /// </summary>
        protected override void OnSinglePortAppActivate()
        {
            this.TestStatisticModel = TestStatistic.GetInstance(FilterTestNumber.TestNumber1, this.Instrument);
            this.AlarmSummaryModel = AlarmSummary.GetInstance(FilterTestNumber.TestNumber1, this.Instrument);
            this.ExpertModeStatisticModel = ExpertModeStatistic.GetInstance(FilterTestNumber.TestNumber1, this.Instrument);
            this.TrafficStreamModel = TrafficStreamInjection.GetInstance(FilterTestNumber.TestNumber1, FilterStreamNumber.StreamNumber1, this.Instrument);
            // A new report pop-up action is created on each activation. Deactivate returns it to
            // the same factory.
            this.ReportPopUpLauncherAction = m_reportToolBarItemActionCreatorFactory.CreateReportPopUpLauncherAction();

            // Deactivate releases this page model only when its State is Connected.
            m_multiStreamConfigPageModel.Request();
            // ConnectModels receives this publisher as the model source. The call comes after the
            // statistic, alarm, stream and report members above are set, so the provider sees them
            // filled.
            if(this.ScenarioUIElementsProvider != null)
            {
                this.ScenarioUIElementsProvider.ConnectModels(this);
            }
        }

        /// <summary>
        /// The UI provider is disconnected first, before the models it was connected to are
        /// released. Each model is released and then set to null, so a second deactivate skips it.
        /// </summary>
        protected override void OnSinglePortAppDeactivate()
        {
            if(this.ScenarioUIElementsProvider != null)
            {
                this.ScenarioUIElementsProvider.DisconnectModels();
            }
            if(this.TestStatisticModel != null)
            {
                // ReleaseInstance takes a BaseObject, so the interface-typed property is cast. The
                // value is the one GetInstance returned in activate.
                BaseObject.ReleaseInstance((BaseObject)(this.TestStatisticModel));
                this.TestStatisticModel = null;
            }
            if(this.AlarmSummaryModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(this.AlarmSummaryModel));
                this.AlarmSummaryModel = null;
            }
            if(this.ExpertModeStatisticModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(this.ExpertModeStatisticModel));
                this.ExpertModeStatisticModel = null;
            }
            if(this.TrafficStreamModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(this.TrafficStreamModel));
                this.TrafficStreamModel = null;
            }
            // Release pairs with the Request made in activate. It is skipped when the page model
            // was never created or is not in the Connected state.
            if(m_multiStreamConfigPageModel != null && m_multiStreamConfigPageModel.State == PageModelState.Connected)
            {
                m_multiStreamConfigPageModel.Release();
            }
            if(this.ReportPopUpLauncherAction != null)
            {
                // The factory's Release takes the concrete ReportPopUpLauncherAction type, so the
                // property is cast back to the type that CreateReportPopUpLauncherAction produced.
                m_reportToolBarItemActionCreatorFactory.Release((ReportPopUpLauncherAction)this.ReportPopUpLauncherAction);
                this.ReportPopUpLauncherAction = null;
            }
        }

        /// <summary>
        /// Drops the references set in initialize and releases the quick ping manager through its
        /// factory. The UI provider is cleared last, and from then on the report generator's lambda
        /// returns null.
        /// </summary>
        protected override void OnSinglePortAppUninitialize()
        {
            m_multiStreamConfigPageModel = null;
            this.ModuleInventoryModel = null;
            m_wisPageModel = null;
            m_quickPingCreatorTypeFactory.Release(this.QuickPingModel);
            this.QuickPingModel = null;
            this.ScenarioUIElementsProvider = null;
        }

        /// <summary>
        /// Only the four optical interface types get instances, both for port 1. For example,
        /// TestInterfaceTypeOptical_10GIG_WAN fills OpticalConnectorStatisticRxModel and
        /// OpticalConnectorInjectionModel. Any other type falls to default and publishes nothing,
        /// leaving both properties as they were.
        /// </summary>
        private void PublishIntefaceTypeBasedModels(IDatacomInterfaceTypeSettingAdaptiveContent arg)
        {
            // Null content publishes nothing.
            if(arg == null)
            {
                return;
            }

            switch(arg.CurrentInterfaceType)
            {
                case EInterfaceType.TestInterfaceTypeOptical_100_M:
                case EInterfaceType.TestInterfaceTypeOptical_1GIG:
                case EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
                case EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
                    {
                        this.OpticalConnectorStatisticRxModel = OpticalConnectorStatisticRx.GetInstance(FilterPortNumber.PortNumber1, this.Instrument);
                        this.OpticalConnectorInjectionModel = OpticalConnectorInjection.GetInstance(FilterPortNumber.PortNumber1, this.Instrument);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Releases whichever optical instances are present and sets each one to null. A property
        /// that is already null is skipped, so calling this after a non-optical publish has no
        /// effect.
        /// </summary>
        private void UnpublishIntefaceTypeBasedModels()
        {
            if(this.OpticalConnectorStatisticRxModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(this.OpticalConnectorStatisticRxModel));
                this.OpticalConnectorStatisticRxModel = null;
            }

            if(this.OpticalConnectorInjectionModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(this.OpticalConnectorInjectionModel));
                this.OpticalConnectorInjectionModel = null;
            }
        }

        /// <summary>
        /// Publishes the WIS page model only when WisAvailable is true. Otherwise nothing changes
        /// and m_isWisModelPublished stays false, so the matching unpublish does nothing.
        /// </summary>
        private void PublishWisBasedModels(IWISSettingAdaptiveContent arg)
        {
            if(arg == null)
            {
                return;
            }

            if(arg.WisAvailable)
            {
                // Connect is bracketed by EnableConnectDisconnect and DisableConnectDisconnect.
                // UnpublishWisBasedModels uses the same bracket around Disconnect, so any new
                // connect or disconnect call on this page model should keep that pairing.
                m_wisPageModel.EnableConnectDisconnect();
                m_wisPageModel.Connect(this.Instrument);
                m_wisPageModel.DisableConnectDisconnect();

                // Request and the availability-change notification follow Connect, so they run
                // only on a page model already connected to the Instrument.
                m_wisPageModel.Request();
                m_wisPageModel.RequestToNotifyWisAvailabilityChange();
                // Set only after every step above has run, so unpublish acts only on a fully
                // published WIS model.
                m_isWisModelPublished = true;
            }
        }

        /// <summary>
        /// Steps run in reverse of publishing: Release comes before the bracketed Disconnect, and
        /// then the availability change is notified. Clearing the flag at the end makes a second
        /// unpublish do nothing.
        /// </summary>
        private void UnpublishWisBasedModels()
        {
            if(m_isWisModelPublished)
            {
                m_wisPageModel.Release();
                m_wisPageModel.EnableConnectDisconnect();
                m_wisPageModel.Disconnect();
                m_wisPageModel.DisableConnectDisconnect();
                m_wisPageModel.RequestToNotifyWisAvailabilityChange();
                m_isWisModelPublished = false;
            }
        }
    }
}
