/*
 * Builds and publishes the models for the Smart Loopback scenario on a single test port, following
 * the lifecycle hooks that the base publisher calls. The constructor stores its controllers and
 * wires two callbacks into an interface-type listener. Pre-initialize attaches the
 * adaptive-content controllers. Initialize creates and registers the page models and the quick
 * ping service. Activate acquires the instrument-bound statistic and alarm models and connects the
 * UI, and deactivate undoes this in reverse. The optical connector models are published and
 * unpublished separately, through the listener, depending on the current interface type.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Electrical.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.ModuleInventory.Presentation;
using Ralsanex.Protocol.Optical.Instrument;
using Ralsanex.Protocol.Optical.Presentation;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.SmartLoopback.Report;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Instrument;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.ExpertMode.Instrument;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Smart Loopback publisher.
    /// </summary>
    internal sealed class SmartLoopbackScenarioModelPublisher: ApplicationSinglePortScenarioPresentationModelPublisher, ISmartLoopbackScenarioModelPublisher, IDatacomOpticalPortStatusIndicatorModelProvider, IRscConfigSettingAdaptiveContentModelProvider
    {
        #region Attributes

        /// <summary>
        /// Factory that both creates the quick ping service in OnSinglePortAppInitialize and
        /// releases it in OnSinglePortAppUninitialize, so it owns that service's lifetime.
        /// </summary>
        private readonly IQuickPingCreatorTypeFactory m_quickPingCreatorTypeFactory;
        private readonly IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
        private readonly IAdaptiveContentModelController<IDuplexSettingAdaptiveContent> m_duplexSettingAdaptiveContentController;
        private readonly IAdaptiveContentModelController<IRemoteSettingAdaptiveContent> m_remoteSettingAdaptiveContentController;

        /// <summary>
        /// Created inline so the constructor can fill its action lists. Only the interface-type
        /// controller is registered with it, so only interface-type changes trigger the optical
        /// publish and unpublish callbacks.
        /// </summary>
        private readonly IAdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingModelListener = new AdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent>();

        #endregion

        #region Constructors - Destructors

        /// <summary>
        /// Passes the shared dependencies to the base and keeps the scenario-specific ones. A null
        /// scenario-specific argument is rejected by the guards before any field is assigned.
        /// </summary>
        public SmartLoopbackScenarioModelPublisher(
                OrganizationID testScenarioId,
                ApplicationCoreUnitPresentationFamily presentationFamily,
                ICompatibilityAppDirectorResources directorPresentationResources,
                Protocol.Application.Core.IScenarioActivationTypeAdaptiveModelContentController scenarioAdaptiveContent,
                Protocol.Design.Presentation.ICommonServicesProvider servicesProvider,
                IScenarioUIElementsProvider scenarioUIElementsProvider,
                IQuickPingCreatorTypeFactory quickPingCreatorTypeFactory,
                IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController,
                IAdaptiveContentModelController<IDuplexSettingAdaptiveContent> duplexSettingAdaptiveContentController,
                IAdaptiveContentModelController<IRemoteSettingAdaptiveContent> remoteSettingAdaptiveContentController,
                IRestoreToFactoryDefaultProcessorDependenciesController dependenciesController)
                : base(testScenarioId, presentationFamily, directorPresentationResources, scenarioAdaptiveContent, servicesProvider, dependenciesController)
        {
            Guard.ThrowIfParamNull(scenarioUIElementsProvider, "scenarioUIElementsProvider");
            Guard.ThrowIfParamNull(quickPingCreatorTypeFactory, "quickPingCreatorTypeFactory");
            Guard.ThrowIfParamNull(interfaceTypeSettingAdaptiveContentController, "interfaceTypeSettingAdaptiveContent");
            Guard.ThrowIfParamNull(duplexSettingAdaptiveContentController, "duplexSettingAdaptiveContentController");
            Guard.ThrowIfParamNull(remoteSettingAdaptiveContentController, "remoteSettingAdaptiveContentController");
            ScenarioUIElementsProvider = scenarioUIElementsProvider;
            m_quickPingCreatorTypeFactory = quickPingCreatorTypeFactory;
            m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
            m_duplexSettingAdaptiveContentController = duplexSettingAdaptiveContentController;
            m_remoteSettingAdaptiveContentController = remoteSettingAdaptiveContentController;

            // Hooks the optical model handling to the listener. Publish receives the
            // interface-type content to decide what to acquire, and unpublish takes no argument
            // and releases whatever is held.
            m_interfaceTypeSettingModelListener.PublishModelsActionList.Add(PublishIntefaceTypeBasedModels);
            m_interfaceTypeSettingModelListener.UnpublishModelsActionList.Add(UnpublishIntefaceTypeBasedModels);

            // Services is already available here because the base constructor has run. The
            // generator is only assigned here and is held privately.
            ReportGenerator = new SmartLoopbackReport(this, Services, "SmartLoopback", "SmartLoopback");
        }
        #endregion

        #region Protected Methods

        protected override void OnSinglePortAppPreInitialize()
        {
            // Only this registration passes the listener, so the optical models follow the
            // interface type. The duplex and remote registrations pass null and add no models of
            // their own.
            RegisterAdaptiveContent(m_interfaceTypeSettingAdaptiveContentController, this, null, m_interfaceTypeSettingModelListener);
            // Always connect duplex setting because setting interface type has no effect on duplex setting
            RegisterAdaptiveContent(m_duplexSettingAdaptiveContentController, this, null, null);
            RegisterAdaptiveContent(m_remoteSettingAdaptiveContentController, this, null, null);
        }

        protected override void OnSinglePortAppInitialize()
        {
            // Kept in a local variable rather than registered inline because the quick ping
            // factory at the end of this method needs it together with the ping page.
            var port = new EthernetPortPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(EthernetPortPageModel), 1),
                new EthernetPortStringLoader(Services.Globalization),
                new EthernetPortConfigurationLoader(
                    new OperationConfirmation(), Services.Globalization),
                new EthernetPortInterfaceLoader());
            RegisterPageModel(port);

            // Stored in a property so it can be exposed and later cleared in
            // OnSinglePortAppUninitialize. It is built from the ModuleManifest supplied by the
            // base.
            ModuleInventoryModel = new ModuleInventoryPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(ModuleInventoryPageModel), 1),
                new ModuleInventoryStringLoader(Services.Globalization),
                new ModuleInventoryConfigurationLoader(),
                new ModuleInventoryInterfaceLoader(),
                ModuleManifest);

            RegisterPageModel(ModuleInventoryModel);

            // The electrical and optical pages are both registered whatever the interface type.
            // Only the instrument optical connector models depend on that type.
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
                new OpticalConfigurationLoader(
                    new OperationConfirmation()),
                new OpticalInterfaceLoader()));

            RegisterPageModel(new RscPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(RscPageModel), 1),
                new RscStringLoader(Services.Globalization),
                new RscConfigurationLoader(new OperationConfirmation()),
                new RscInterfaceLoader()));

            RegisterPageModel(new MacPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(MacPageModel), 1),
                new MacStringLoader(Services.Globalization),
                new MacConfigurationLoader(new OperationConfirmation()),
                new MacInterfaceLoader()));

            // The configuration and statistics test pages each get their own TestStringLoader
            // instance but different configuration and interface loaders.
            RegisterPageModel(new TestConfigurationPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(TestConfigurationPageModel), 1),
                new TestStringLoader(Services.Globalization),
                new TestConfigConfigurationLoader(new OperationConfirmation()), new TestConfigurationInterfaceLoader()));

            RegisterPageModel(new TestStatisticsPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(TestStatisticsPageModel), 1),
                new TestStringLoader(Services.Globalization),
                new TestStatisticsConfigurationLoader(new OperationConfirmation()), new TestStatisticsInterfaceLoader()));

            RegisterPageModel(new TrafficStreamPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(TrafficStreamPageModel), 1),
                new TrafficStreamStringLoader(Services.Globalization),
                new TrafficStreamConfigurationLoader(
                    new OperationConfirmation()),
                new TrafficStreamInterfaceLoader()));

            // Kept in a local variable so that it can be registered and then handed to the quick
            // ping factory.
            var pingpage = new PingPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(PingPageModel), 1),
                new PingStringLoader(Services.Globalization),
                new PingConfigurationLoader(new OperationConfirmation()),
                new PingInterfaceLoader());
            RegisterPageModel(pingpage);
            // Called after both the port page and the ping page are created and registered. The
            // returned service is released through the same factory on uninitialize.
            QuickPingModel = m_quickPingCreatorTypeFactory.CreateQuickPingManager(pingpage, port);
        }

        protected override void OnSinglePortAppActivate()
        {
            // Acquires all three test models for test number 1 on activation. Each is paired with
            // a ReleaseInstance call in OnSinglePortAppDeactivate.
            AlarmSummaryModel = AlarmSummary.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            ExpertModeStatisticModel = ExpertModeStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            TestStatisticModel = TestStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);

            // The provider is non-null after construction but is set to null in
            // OnSinglePortAppUninitialize, so this check skips UI connection after that point.
            if (this.ScenarioUIElementsProvider != null)
            {
                ScenarioUIElementsProvider.ConnectModels(this);
            }
        }

        protected override void OnSinglePortAppDeactivate()
        {
            // The UI is disconnected before the models are released below, so the views stop using
            // them first.
            if (this.ScenarioUIElementsProvider != null)
            {
                ScenarioUIElementsProvider.DisconnectModels();
            }

            // Releasing and then nulling each model means a second deactivate finds null and skips
            // the release, rather than releasing the same instance twice.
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
        }

        protected override void OnSinglePortAppUninitialize()
        {
            ModuleInventoryModel = null;
            // The factory releases the service before the reference is cleared. Clearing first
            // would leave nothing to hand to Release.
            m_quickPingCreatorTypeFactory.Release(QuickPingModel);
            QuickPingModel = null;

            ScenarioUIElementsProvider = null;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Acquires the optical connector models only for optical interface types. For example,
        /// with TestInterfaceTypeOptical_1GIG both models are obtained for port 1. With any type
        /// not listed, or with null content, nothing is acquired and both properties keep their
        /// previous value.
        /// </summary>
        private void PublishIntefaceTypeBasedModels(IDatacomInterfaceTypeSettingAdaptiveContent adaptiveContent)
        {
            if (adaptiveContent == null)
            {
                return;
            }

            switch (adaptiveContent.CurrentInterfaceType)
            {
                case EInterfaceType.TestInterfaceTypeOptical_100_M:
                case EInterfaceType.TestInterfaceTypeOptical_1GIG:
                case EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
                case EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
                    OpticalConnectorInjectionModel = OpticalConnectorInjection.GetInstance(FilterPortNumber.PortNumber1, Instrument);
                    OpticalConnectorStatisticRxModel = OpticalConnectorStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument);
                    break;
            }
        }

        /// <summary>
        /// Mirrors the publish callback. Each model is released only if it was acquired, then
        /// nulled, so calling this when a non-optical type was active does nothing.
        /// </summary>
        private void UnpublishIntefaceTypeBasedModels()
        {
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

        #endregion

        #region Properties
        
        /// <summary>
        /// Has a public setter, so any holder of the publisher can change it. No code here reads
        /// it.
        /// </summary>
        public bool IsFullPageAlarmIndicatorLoaded { get; set; }

        public ITestStatistic TestStatisticModel { get; private set; }

        public IAlarmSummary AlarmSummaryModel { get; private set; }

        public IExpertModeStatistic ExpertModeStatisticModel { get; private set; }

        /// <summary>
        /// Fixed at false, so this scenario reports no alarm support regardless of the instrument.
        /// </summary>
        public bool IsAlarmSupported
        {
            get { return false; }
        }

        /// <summary>
        /// Fixed at false, so the scenario never offers a pass/fail verdict.
        /// </summary>
        public bool IsVerdictSupported
        {
            get { return false; }
        }

        /// <summary>
        /// Always reports that no test tool is selected.
        /// </summary>
        public EToolSelection ToolSelection
        {
            get { return EToolSelection.TestToolSelectionNone; }
        }

        /// <summary>
        /// Set only in the constructor and never exposed outside this class.
        /// </summary>
        private IReportGenerator ReportGenerator { get; set; }

        public ModuleInventoryPageModel ModuleInventoryModel { get; private set; }

        public IQuickPingService QuickPingModel { get; private set; }

        /// <summary>
        /// Non-null only while an optical interface type is published. Consumers must handle null
        /// for electrical types.
        /// </summary>
        public IOpticalConnectorInjection OpticalConnectorInjectionModel { get; private set; }

        public IOpticalConnectorStatisticRx OpticalConnectorStatisticRxModel { get; private set; }
        
        #endregion

        #region ISmartLoopbackScenarioModelPublisher Members

        /// <summary>
        /// Assigned from the guarded constructor argument and cleared on uninitialize. Between
        /// those points it is non-null.
        /// </summary>
        public IScenarioUIElementsProvider ScenarioUIElementsProvider { get; private set; }
        #endregion
    }
}
