/*
 * Builds and manages the presentation models for the EtherSAM scenario on top of a single-port
 * scenario publisher base. The constructor stores its factories and adaptive-content controllers
 * and wires three listeners to private publish/unpublish handlers. The pre-initialize hook
 * registers those controllers, and the initialize hook registers page models for both test ports.
 * The activate hook obtains instrument-bound models and connects the UI elements provider. The
 * deactivate and uninitialize hooks release what activation and initialization obtained. Between
 * activate and deactivate, the interface-type, WIS and DTS settings publish or unpublish optical,
 * WIS and remote-capability state, and Copy duplicates a service's settings onto other services
 * through factory-made copiers.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Design.Report;
    using Ralsanex.Protocol.Design.UI;
    using Ralsanex.Protocol.Electrical.Presentation;
    using Ralsanex.Protocol.EtherSam.Presentation;
    using Ralsanex.Protocol.EtherSam.Report;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.ExpertMode.Instrument;
    using Ralsanex.Protocol.ExpertMode.Presentation;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.InterfaceSetup.Instrument;
    using Ralsanex.Protocol.Logger.Presentation;
    using Ralsanex.Protocol.Mac.Presentation;
    using Ralsanex.Protocol.ModuleInventory.Presentation;
    using Ralsanex.Protocol.Optical.Instrument;
    using Ralsanex.Protocol.Optical.Presentation;
    using Ralsanex.Protocol.Ping.Presentation;
    using Ralsanex.Protocol.Port.Presentation;
    using Ralsanex.Protocol.Rsc.Presentation;
    using Ralsanex.Protocol.Stream.Instrument;
    using Ralsanex.Protocol.Stream.Presentation;
    using Ralsanex.Protocol.Stream.UI;
    using Ralsanex.Protocol.TestCaseHandler.Instrument;
    using Ralsanex.Protocol.TestCaseHandler.Presentation;
    using Ralsanex.Protocol.TrafficAnalyzer.Presentation;
    using Ralsanex.Protocol.Wis.Presentation;
    using Ralsanex.Product86x.Instrument.ProductManager;
    using Ralsanex.Protocol.Pcs.Presentation;
#pragma warning disable 1591

    /// <summary>
    /// Represents the EtherSAM scenario presentation model publisher.
    /// </summary>
    internal sealed class EtherSamScenarioModelPublisher : ApplicationSinglePortScenarioPresentationModelPublisher,
        IEtherSamScenarioModelPublisher, IDatacomOpticalPortStatusIndicatorModelProvider, IRscConfigSettingAdaptiveContentModelProvider
    {
        #region Private Members

        /// <summary>
        /// To connect/disconnect WIS Page Model.
        /// </summary>
        private WisPageModel m_wisPageModel;

        /// <summary>
        /// Builds QuickPingModel from the ping and Ethernet port page models in
        /// OnSinglePortAppInitialize, and takes it back through Release in
        /// OnSinglePortAppUninitialize.
        /// </summary>
        private readonly IQuickPingCreatorTypeFactory m_quickPingCreatorTypeFactory;
        /// <summary>
        /// Creates the report pop-up launcher action on each activation and releases it on
        /// deactivation, so the action lives only while the scenario is active.
        /// </summary>
        private readonly IReportToolBarItemActionCreatorFactory m_reportToolBarItemActionCreatorFactory;
        /// <summary>
        /// Registered in OnSinglePortAppPreInitialize together with
        /// m_interfaceTypeSettingModelListener, which routes interface-type changes to
        /// PublishInterfaceTypeBasedModels and UnpublishInterfaceTypeBasedModels.
        /// </summary>
        private readonly IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
        private readonly IAdaptiveContentModelController<IWISSettingAdaptiveContent> m_wisSettingAdaptiveContentController;
        /// <summary>
        /// Unlike the other three controllers, this one is registered with a null listener, so
        /// duplex changes trigger no publish or unpublish handler in this class.
        /// </summary>
        private readonly IAdaptiveContentModelController<IDuplexSettingAdaptiveContent> m_duplexSettingAdaptiveContentController;
        private readonly IAdaptiveContentModelController<IDTSSettingAdaptiveContent> m_dtsSettingAdaptiveContentController;
        /// <summary>
        /// Listeners are created with the object and filled with handler delegates in the
        /// constructor, before OnSinglePortAppPreInitialize passes them to RegisterAdaptiveContent.
        /// </summary>
        private readonly IAdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingModelListener
            = new AdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent>();
        private readonly IAdaptiveContentModelListener<IWISSettingAdaptiveContent> m_wisSettingModelListener
            = new AdaptiveContentModelListener<IWISSettingAdaptiveContent>();
        private readonly IAdaptiveContentModelListener<IDTSSettingAdaptiveContent> m_dtsSetttingAcModelListener
            = new AdaptiveContentModelListener<IDTSSettingAdaptiveContent>();

        /// <summary>
        /// Set only after a successful WIS connect in PublishWisBasedModels, so
        /// UnpublishWisBasedModels reverses only a connect that actually happened.
        /// </summary>
        private bool m_isWisModelPublished;
        /// <summary>
        /// Limits UpdateRemoteCapabilityType to one run per activation; PublishDtsBasedModels sets
        /// it and OnSinglePortAppDeactivate clears it.
        /// </summary>
        private bool m_remoteCapabiltyReset;
        #endregion
        #region Constructors and Destructor

        /// <summary>
        /// Parameters the base constructor takes are passed straight through; the remaining ones
        /// are checked for null here and stored for the lifecycle hooks.
        /// </summary>
        public EtherSamScenarioModelPublisher(OrganizationID testScenarioId,
                                              ApplicationCoreUnitPresentationFamily presentationFamily,
                                              ICompatibilityAppDirectorResources directorPresentationResources,
                                              IScenarioActivationTypeAdaptiveModelContentController scenarioAdaptiveContent,
                                              ICommonServicesProvider servicesProvider, IEtherSamScenarioUIElementsProvider scenarioUIElementsProvider,
                                              IQuickPingCreatorTypeFactory quickPingCreatorTypeFactory,
                                              IReportToolBarItemActionCreatorFactory reportToolBarItemActionCreatorFactory,
                                              IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController,
                                              IAdaptiveContentModelController<IDuplexSettingAdaptiveContent> duplexSettingAdaptiveContentController,
                                              IAdaptiveContentModelController<IWISSettingAdaptiveContent> wisSettingAdaptiveContentController,
                                              IAdaptiveContentModelController<IDTSSettingAdaptiveContent> dtsSettingAdaptiveContentController,
                                              ISatServiceCopierCreatorFactory serviceCopierCreatorFactory,
                                              IRestoreToFactoryDefaultProcessorDependenciesController dependenciesController)
            : base(testScenarioId, presentationFamily, directorPresentationResources, scenarioAdaptiveContent, servicesProvider, dependenciesController)
        {
            // Each guard throws before any field is assigned, so a null dependency leaves no
            // partially wired listeners behind.
            Guard.ThrowIfParamNull(scenarioUIElementsProvider, "scenarioUIElementsProvider");
            Guard.ThrowIfParamNull(quickPingCreatorTypeFactory, "quickPingCreatorTypeFactory");
            Guard.ThrowIfParamNull(reportToolBarItemActionCreatorFactory, "reportToolBarItemActionCreatorFactory");
            Guard.ThrowIfParamNull(interfaceTypeSettingAdaptiveContentController, "interfaceTypeSettingAdaptiveContentController");
            Guard.ThrowIfParamNull(wisSettingAdaptiveContentController, "wisSettingAdaptiveContentController");
            Guard.ThrowIfParamNull(duplexSettingAdaptiveContentController, "duplexSettingAdaptiveContentController");
            Guard.ThrowIfParamNull(dtsSettingAdaptiveContentController, "dtsSettingAdaptiveContentController");
            Guard.ThrowIfParamNull(serviceCopierCreatorFactory, "serviceCopierCreatorFactory");


            // The property setter is private, and OnSinglePortAppUninitialize sets it back to null
            // when the scenario is torn down.
            ScenarioUIElementsProvider = scenarioUIElementsProvider;


            this.m_quickPingCreatorTypeFactory = quickPingCreatorTypeFactory;
            this.m_reportToolBarItemActionCreatorFactory = reportToolBarItemActionCreatorFactory;
            m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
            m_duplexSettingAdaptiveContentController = duplexSettingAdaptiveContentController;
            m_wisSettingAdaptiveContentController = wisSettingAdaptiveContentController;
            m_dtsSettingAdaptiveContentController = dtsSettingAdaptiveContentController;
            ServiceCopierCreatorFactory = serviceCopierCreatorFactory;
            // Each listener gets one publish and one unpublish delegate; the publish delegate
            // receives the current adaptive content, while the unpublish delegate takes no
            // arguments.
            m_interfaceTypeSettingModelListener.PublishModelsActionList.Add(PublishInterfaceTypeBasedModels);
            m_interfaceTypeSettingModelListener.UnpublishModelsActionList.Add(UnpublishInterfaceTypeBasedModels);
            m_wisSettingModelListener.PublishModelsActionList.Add(PublishWisBasedModels);
            m_wisSettingModelListener.UnpublishModelsActionList.Add(UnpublishWisBasedModels);
            m_dtsSetttingAcModelListener.PublishModelsActionList.Add(PublishDtsBasedModels);
            m_dtsSetttingAcModelListener.UnpublishModelsActionList.Add(UnpublishDtsBasedModels);
            // The first argument is a lambda rather than the provider itself, so the report reads
            // ScenarioUIElementsProvider when it is invoked and sees null after uninitialize.
            ReportGenerator = new EtherSamReport(() => ScenarioUIElementsProvider, this, Services, "EtherSAM", "EtherSAM");
        }

        #endregion

        #region ISinglePortAppScenarioPresentationModelPublisher methods

        /// <summary>
        /// Set in the constructor and read by the report lambda and by OnSinglePortAppActivate and
        /// OnSinglePortAppDeactivate; it is cleared in OnSinglePortAppUninitialize.
        /// </summary>
        public IEtherSamScenarioUIElementsProvider ScenarioUIElementsProvider { get; private set; }
        private ISatServiceCopierCreatorFactory ServiceCopierCreatorFactory { get; set; }
        /// <summary>
        /// Valid only between activate and deactivate; OnSinglePortAppActivate obtains it for port
        /// 2 and OnSinglePortAppDeactivate releases it and resets it to null.
        /// </summary>
        public IEthernetPortConfiguration EthernetPort2ConfigInstance { get; private set; }
        /// <summary>
        /// Read from the module's frame analyzer capabilities at the start of initialization and
        /// passed to the multi-stream configuration page model and its interface loader.
        /// </summary>
        public bool IsTrafficGenMultiStreamSupported { get; private set; }
        /// <summary>
        /// Exposes only the port 1 profile page model; the port 2 profile page model is registered
        /// but not kept in a field.
        /// </summary>
        public ProfilePageModel ProfilePageModelLR { get; private set; }
        #endregion

        #region SinglePortAppScenarioPresentationModelPublisher methods
        /// <summary>
        /// Registers the four setting controllers with this object as the provider; the third
        /// argument is always null, and the duplex controller is the only one without a listener.
        /// </summary>
        protected override void OnSinglePortAppPreInitialize()
        {
            RegisterAdaptiveContent(m_interfaceTypeSettingAdaptiveContentController, this, null, m_interfaceTypeSettingModelListener);
            RegisterAdaptiveContent(m_duplexSettingAdaptiveContentController, this, null, null);
            RegisterAdaptiveContent(m_wisSettingAdaptiveContentController, this, null, m_wisSettingModelListener);
            RegisterAdaptiveContent(m_dtsSettingAdaptiveContentController, this, null, m_dtsSetttingAcModelListener);
        }


        /// <summary>
        /// Registers every page model the scenario uses, then builds the quick-ping service from
        /// two of them, which must therefore be created first.
        /// </summary>
        protected override void OnSinglePortAppInitialize()
        {
            // Must run before the multi-stream configuration page model is built, because that
            // model and its interface loader receive this flag.
            IsTrafficGenMultiStreamSupported = ModuleCapabilities.GetCapabilities<IFrameAnalyzerCapabilities>().MultipleStreamsEnabled;
            //Alarms
            for (int i = 0; i < 10; i++)
            {
                // The loop runs ten times, i from 0 to 9, and i is cast to
                // ETrafficStreamIdentifier to pick the stream and service filter. Port 1 models
                // use page ID i and port 2 models use i + 10; for i = 3, the port 1 KPI model gets
                // ID 3 and the port 2 KPI model gets ID 13. The services status model is
                // registered for port 1 only.
                RegisterPageModel(
                  new EtherSamServicesStatusPageModel(
                    Services.ExceptionObserver,
                    new PageModelID(typeof(EtherSamServicesStatusPageModel), i),
                    new EtherSamStringLoader(Services.Globalization),
                    new EtheSamServicesStatusConfigurationLoader(new OperationConfirmation()),
                    new EtherSamServicesStatusInterfaceLoader(FilterPortNumber.PortNumber1, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)))));
                // KPI page model for port 1 and stream i; its port 2 counterpart follows with an
                // ID shifted by ten so the two IDs never collide within the type.
                RegisterPageModel(
                    new EtherSamKpisPageModel(
                        Services.ExceptionObserver,
                        new PageModelID(typeof(EtherSamKpisPageModel), i),
                        new EtherSamStringLoader(Services.Globalization),
                        new EtherSamKpisConfigurationLoader(new OperationConfirmation()),
                        new EtherSamKpisInterfaceLoader(FilterPortNumber.PortNumber1, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)))));
                // Port 2 KPI model; with i limited to 0 through 9, these IDs span 10 through 19.
                RegisterPageModel(
                  new EtherSamKpisPageModel(
                    Services.ExceptionObserver,
                    new PageModelID(typeof(EtherSamKpisPageModel), i + 10),
                    new EtherSamStringLoader(Services.Globalization),
                    new EtherSamKpisConfigurationLoader(new OperationConfirmation()),
                    new EtherSamKpisInterfaceLoader(FilterPortNumber.PortNumber2, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)))));
                // Network configuration test results for port 1 and stream i, with ID i; the next
                // registration covers port 2 with ID 10 + i.
                RegisterPageModel(
                  new EtherSamResultsNetworkConfigurationTestPageModel(
                    Services.ExceptionObserver,
                    new PageModelID(typeof(EtherSamResultsNetworkConfigurationTestPageModel), i),
                    new EtherSamStringLoader(Services.Globalization),
                    new EtherSamResultsNetworkConfigurationTestConfigurationLoader(new OperationConfirmation()),
                    new EtherSamResultsNetworkConfigurationTestInterfaceLoader(FilterPortNumber.PortNumber1, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)))));
                // The port 2 ID is written as 10 + i here, the same value as the i + 10 used for
                // the KPI models.
                RegisterPageModel(
                  new EtherSamResultsNetworkConfigurationTestPageModel(
                    Services.ExceptionObserver,
                    new PageModelID(typeof(EtherSamResultsNetworkConfigurationTestPageModel), 10 + i),
                    new EtherSamStringLoader(Services.Globalization),
                    new EtherSamResultsNetworkConfigurationTestConfigurationLoader(new OperationConfirmation()),
                    new EtherSamResultsNetworkConfigurationTestInterfaceLoader(FilterPortNumber.PortNumber2, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)))));

                // Frame-loss and out-of-sequence results per stream, registered for port 1 with ID
                // i and for port 2 with ID 10 + i, following the same pairing as above.
                RegisterPageModel(
                    new EtherSamServicesTestFLossOOSeqPageModel(
                        Services.ExceptionObserver,
                        new PageModelID(typeof(EtherSamServicesTestFLossOOSeqPageModel), i),
                        new EtherSamStringLoader(Services.Globalization),
                        new EtherSamServicesTestFLossOOSeqConfigurationLoader(new OperationConfirmation()),
                        new EtherSamServicesTestFLossOOSeqInterfaceLoader(FilterPortNumber.PortNumber1, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)))));

                // Port 2 frame-loss and out-of-sequence model, filtered by PortNumber2 and the
                // same stream identifier as the port 1 model above.
                RegisterPageModel(
                    new EtherSamServicesTestFLossOOSeqPageModel(
                        Services.ExceptionObserver,
                        new PageModelID(typeof(EtherSamServicesTestFLossOOSeqPageModel), 10 + i),
                        new EtherSamStringLoader(Services.Globalization),
                        new EtherSamServicesTestFLossOOSeqConfigurationLoader(new OperationConfirmation()),
                        new EtherSamServicesTestFLossOOSeqInterfaceLoader(FilterPortNumber.PortNumber2, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)))));
            }

            // vlan screen
            RegisterPageModel(
              new EtherSamVLanPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(EtherSamVLanPageModel), 1),
                new EtherSamMacIpUdpVlanStringLoader(Services.Globalization),
                new EtherSamVLanConfigurationLoader(new OperationConfirmation(), Services.Globalization),
                new EtherSamVLanInterfaceLoader(FilterPortNumber.PortNumber1)));
            // The port 2 VLAN page model uses ID 2, while the port 1 one uses ID 1; both share the
            // MAC/IP/UDP/VLAN string loader type.
            RegisterPageModel(
              new EtherSamVLanPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(EtherSamVLanPageModel), 2),
                new EtherSamMacIpUdpVlanStringLoader(Services.Globalization),
                new EtherSamVLanConfigurationLoader(new OperationConfirmation(), Services.Globalization),
                new EtherSamVLanInterfaceLoader(FilterPortNumber.PortNumber2)));

            // multistream configuration
            RegisterPageModel(new TrafficGenMultiStreamConfigPageModel(
                                    Services.ExceptionObserver,
                                    new PageModelID(typeof(TrafficGenMultiStreamConfigPageModel), 1),
                                    new TrafficGenStringLoader(Services.Globalization),
                                    new TrafficGenMultiStreamConfigConfigurationLoader(new OperationConfirmation(), Services.Globalization),
                                    new TrafficGenMultiStreamConfigInterfaceLoader(IsTrafficGenMultiStreamSupported),
                                    IsTrafficGenMultiStreamSupported));

            //Pcs
            RegisterPageModel(
              new PcsPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(PcsPageModel), 1),
                new PcsStringLoader(Services.Globalization),
                new PcsConfigurationLoader(new OperationConfirmation()),
                new PcsInterfaceLoader()));

            // Single instance with ID 1; the MAC interface loader is built without a port filter,
            // unlike the per-port EtherSAM models.
            RegisterPageModel(
              new MacPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(MacPageModel), 1),
                new MacStringLoader(Services.Globalization),
                new MacConfigurationLoader(new OperationConfirmation()),
                new MacInterfaceLoader()));
            //Expert Mode
            RegisterPageModel(
              new ExpertModePageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(ExpertModePageModel), 1),
                new ExpertModeStringLoader(Services.Globalization),
                new ExpertModeConfigurationLoader(new OperationConfirmation(), Services.Globalization),
                new ExpertModeInterfaceLoader()));
            //Stream
            RegisterPageModel(
              new TrafficStreamPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(TrafficStreamPageModel), 1),
                new TrafficStreamStringLoader(Services.Globalization),
                new TrafficStreamConfigurationLoader(new OperationConfirmation()),
                new TrafficStreamInterfaceLoader()));
            //TrafficGenConfig
            RegisterPageModel(
                new TrafficGenConfigPageModel(
                  Services.ExceptionObserver,
                  new PageModelID(typeof(TrafficGenConfigPageModel), 1),
                  new TrafficGenStringLoader(Services.Globalization),
                  new TrafficGenConfigConfigurationLoader(new OperationConfirmation(), Services.Globalization),
                  new TrafficGenConfigInterfaceLoader()));

            //TrafficGenResult
            RegisterPageModel(
              new TrafficGenResultPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(TrafficGenResultPageModel), 1),
                new TrafficGenStringLoader(Services.Globalization),
                new TrafficGenResultConfigurationLoader(new OperationConfirmation()),
                new TrafficGenResultsInterfaceLoader()));

            //Test Configuration
            RegisterPageModel(
              new TestConfigurationPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(TestConfigurationPageModel), 1),
                new TestStringLoader(Services.Globalization),
                new TestConfigConfigurationLoader(new OperationConfirmation()),
                new TestConfigurationInterfaceLoader()));

            //Test Statistics
            RegisterPageModel(
             new TestStatisticsPageModel(
               Services.ExceptionObserver,
               new PageModelID(typeof(TestStatisticsPageModel), 1),
               new TestStringLoader(Services.Globalization),
               new TestStatisticsConfigurationLoader(new OperationConfirmation()),
               new TestStatisticsInterfaceLoader()));

            //TrafficGenResult Summary
            RegisterPageModel(
                new TrafficGenResultSummaryPageModel(
                  Services.ExceptionObserver,
                  new PageModelID(typeof(TrafficGenResultSummaryPageModel), 1),
                  new TrafficGenStringLoader(Services.Globalization),
                  new TrafficGenResultSummaryConfigurationLoader(new OperationConfirmation(), Services.Globalization),
                  new TrafficGenResultSummaryInterfaceLoader()));

            //Port
            var ethernetPortPageModel = new EthernetPortPageModel(
              Services.ExceptionObserver,
              new PageModelID(typeof(EthernetPortPageModel), 1),
              new EthernetPortStringLoader(Services.Globalization),
              new EthernetPortConfigurationLoader(new OperationConfirmation(), Services.Globalization),
              new EthernetPortInterfaceLoader());
            // Held in a local as well as registered, because the quick-ping service is built from
            // this model at the end of the method.
            RegisterPageModel(ethernetPortPageModel);

            //Logger
            RegisterPageModel(
              new LoggerPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(LoggerPageModel), 1),
                new LoggerStringLoader(Services.Globalization),
                new LoggerConfigurationLoader(new OperationConfirmation()),
                new LoggerInterfaceLoader(), Services.Globalization));
            //TrafficGenJitterlatency
            RegisterPageModel(
                new TrafficGenJitterLatencyPageModel(
                  Services.ExceptionObserver,
                  new PageModelID(typeof(TrafficGenJitterLatencyPageModel), 1),
                  new TrafficGenStringLoader(Services.Globalization),
                  new TrafficGenJitterLatencyConfigurationLoader(new OperationConfirmation()),
                  new TrafficGenJitterLatencyInterfaceLoader()));
            //TrafficGenThroughput
            RegisterPageModel(
              new TrafficGenThroughputPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(TrafficGenThroughputPageModel), 1),
                new TrafficGenStringLoader(Services.Globalization),
                new TrafficGenThroughputConfigurationLoader(new OperationConfirmation()),
                new TrafficGenThroughputInterfaceLoader()));
            //TrafficGenSequence
            RegisterPageModel(
              new TrafficGenSequencePageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(TrafficGenSequencePageModel), 1),
                new TrafficGenStringLoader(Services.Globalization),
                new TrafficGenSequenceConfigurationLoader(new OperationConfirmation()),
                new TrafficGenSequenceInterfaceLoader()));
            //TrafficGenFrameCounter
            RegisterPageModel(
              new TrafficGenFrameCountPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(TrafficGenFrameCountPageModel), 1),
                new TrafficGenStringLoader(Services.Globalization),
                new TrafficGenFrameCountConfigurationLoader(new OperationConfirmation()),
                new TrafficGenFrameCountInterfaceLoader()));
            //Moduleinventory
            ModuleInventoryModel =
              new ModuleInventoryPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(ModuleInventoryPageModel), 1),
                new ModuleInventoryStringLoader(Services.Globalization),
                new ModuleInventoryConfigurationLoader(),
                new ModuleInventoryInterfaceLoader(),
                ModuleManifest);
            // Registered after being stored in ModuleInventoryModel, which exposes it publicly and
            // is reset to null in OnSinglePortAppUninitialize.
            RegisterPageModel(ModuleInventoryModel);
            //ElectricalRJ45
            RegisterPageModel(new ElectricalRJ45PageModel(
                                Services.ExceptionObserver,
                                new PageModelID(typeof(ElectricalRJ45PageModel), 1),
                                new ElectricalRJ45StringLoader(Services.Globalization),
                                new ElectricalRJ45ConfigurationLoader(new OperationConfirmation()),
                                new ElectricalRJ45InterfaceLoader()));
            //Optical SFP
            RegisterPageModel(
              new OpticalPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(OpticalPageModel), 1),
                new OpticalStringLoader(Services.Globalization),
                new OpticalConfigurationLoader(new OperationConfirmation()),
                new OpticalInterfaceLoader()));
            // Single RSC page model with ID 1; it is built with an interface loader that takes no
            // port filter.
            RegisterPageModel(
                new RscPageModel(
                  Services.ExceptionObserver,
                  new PageModelID(typeof(RscPageModel), 1),
                  new RscStringLoader(Services.Globalization),
                  new RscConfigurationLoader(new OperationConfirmation()),
                  new RscInterfaceLoader()));
            //WIS
            m_wisPageModel = new WisPageModel(
                              Services.ExceptionObserver,
                              new PageModelID(typeof(WisPageModel), 1),
                              new WisStringLoader(Services.Globalization),
                              new WisConfigurationLoader(new OperationConfirmation(), Services.Globalization),
                              new WisInterfaceLoader());
            // Kept in m_wisPageModel so the WIS handlers can connect and disconnect it later, in
            // addition to whatever the registration itself does.
            RegisterPageModel(m_wisPageModel);
            //Ping
            var pingPageModel = new PingPageModel(
                              Services.ExceptionObserver,
                              new PageModelID(typeof(PingPageModel), 1),
                              new PingStringLoader(Services.Globalization),
                              new PingConfigurationLoader(new OperationConfirmation()),
                              new PingInterfaceLoader());
            // Registered here and also passed to the quick-ping factory at the end of
            // initialization.
            RegisterPageModel(pingPageModel);
            // Overview page model, single instance with ID 1.
            RegisterPageModel(
                new EtherSamOverviewPageModel(
                    Services.ExceptionObserver,
                    new PageModelID(typeof(EtherSamOverviewPageModel), 1),
                    new EtherSamOverviewStringLoader(Services.Globalization),
                    new EtherSamOverviewConfigurationLoader(new OperationConfirmation(), Services.Globalization),
                    new EtherSamOverviewInterfaceLoader()));

            // MAC/IP/UDP page models come in a pair, with ID 1 for port 1 and ID 2 for port 2.
            // Unlike most models here, their configuration loader receives only the globalization
            // service and no OperationConfirmation.
            RegisterPageModel(
                new EtherSamMacIpUdpPageModel(
                    Services.ExceptionObserver,
                    new PageModelID(typeof(EtherSamMacIpUdpPageModel), 1),
                    new EtherSamMacIpUdpVlanStringLoader(Services.Globalization),
                  new EtherSamMacIPUdpConfigurationLoader(Services.Globalization),
                    new EtherSamMacIPUdpInterfaceLoader(FilterPortNumber.PortNumber1)));
            // Port 2 counterpart of the MAC/IP/UDP page model, using ID 2 and PortNumber2.
            RegisterPageModel(
                new EtherSamMacIpUdpPageModel(
                    Services.ExceptionObserver,
                    new PageModelID(typeof(EtherSamMacIpUdpPageModel), 2),
                    new EtherSamMacIpUdpVlanStringLoader(Services.Globalization),
                  new EtherSamMacIPUdpConfigurationLoader(Services.Globalization),
                    new EtherSamMacIPUdpInterfaceLoader(FilterPortNumber.PortNumber2)));

            // The port 1 profile model is stored in ProfilePageModelLR before it is registered, so
            // other code can reach it through the public property.
            ProfilePageModelLR =
              new ProfilePageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(ProfilePageModel), 1),
                new EtherSamStringLoader(Services.Globalization),
                new EtherSamConfigConfigurationLoader(new OperationConfirmation(), Services.Globalization),
                new EtherSamMultiStreamConfigInterfaceLoader(FilterPortNumber.PortNumber1));
            // Registers the port 1 profile model with ID 1; the port 2 model below uses ID 2 and
            // is not stored anywhere else.
            RegisterPageModel(ProfilePageModelLR);

            // Port 2 profile page model, built like the port 1 one except for its ID and port
            // filter.
            RegisterPageModel(
              new ProfilePageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(ProfilePageModel), 2),
                new EtherSamStringLoader(Services.Globalization),
                new EtherSamConfigConfigurationLoader(new OperationConfirmation(), Services.Globalization),
                new EtherSamMultiStreamConfigInterfaceLoader(FilterPortNumber.PortNumber2)));
            // Detailed Ramp test configuration
            RegisterPageModel(
              new EtherSamRamConfigPageModel(
                Services.ExceptionObserver,
                new PageModelID(typeof(EtherSamRamConfigPageModel), 1),
                new EtherSamRampConfigStringLoader(Services.Globalization),
                new EtherSamRampConfigurationLoader(new OperationConfirmation()),
                new EtherSamRamConfigInterfaceLoader()));

            // Services test result summary
            RegisterPageModel(
                new EtheSamServicesTestResultSummaryPageModel(
                    Services.ExceptionObserver,
                    new PageModelID(typeof(EtheSamServicesTestResultSummaryPageModel), 1),
                    new EtheSamServicesTestResultSummaryStringLoader(Services.Globalization),
                    new EtherSamServicesTestResultSummaryConfigurationLoader(new OperationConfirmation()),
                    new EtheSamServicesTestResultSummaryInterfaceLoader(FilterPortNumber.PortNumber1, false)));
            // Port 2 result summary. Its interface loader gets true as the second argument, while
            // the port 1 loader gets false; that flag is the only difference between the two
            // loaders besides the port.
            RegisterPageModel(
                new EtheSamServicesTestResultSummaryPageModel(
                    Services.ExceptionObserver,
                    new PageModelID(typeof(EtheSamServicesTestResultSummaryPageModel), 2),
                    new EtheSamServicesTestResultSummaryStringLoader(Services.Globalization),
                    new EtherSamServicesTestResultSummaryConfigurationLoader(new OperationConfirmation()),
                    new EtheSamServicesTestResultSummaryInterfaceLoader(FilterPortNumber.PortNumber2, true)));

            // Overview statistics page model, single instance with ID 1, sharing the overview
            // string loader type with the overview page model.
            RegisterPageModel(new EtherSamOverviewStatisticsPageModel(
                      Services.ExceptionObserver,
                      new PageModelID(typeof(EtherSamOverviewStatisticsPageModel), 1), 
                      new EtherSamOverviewStringLoader(Services.Globalization),
                      new EtherSamOverviewStatisticsConfigurationLoader(new OperationConfirmation()),
                      new EtherSamOverviewStatisticsInterfaceLoader()));

            // Network configuration test result summary for port 1 with ID 1. It uses the services
            // test result summary string loader type.
            RegisterPageModel(
                    new EtheSamNetworkConfigTestResultSummaryPageModel(
                        Services.ExceptionObserver,
                        new PageModelID(typeof(EtheSamNetworkConfigTestResultSummaryPageModel), 1), 
                        new EtheSamServicesTestResultSummaryStringLoader(Services.Globalization),
                        new EtheSamNetworkConfigTestResultSummaryConfigurationLoader(new OperationConfirmation()), 
                        new EtheSamNetworkConfigTestResultSummaryInterfaceLoader(FilterPortNumber.PortNumber1)));
            // Port 2 network configuration test result summary with ID 2, otherwise built the same
            // way as the port 1 model.
            RegisterPageModel(
                new EtheSamNetworkConfigTestResultSummaryPageModel(
                    Services.ExceptionObserver,
                    new PageModelID(typeof(EtheSamNetworkConfigTestResultSummaryPageModel), 2),
                    new EtheSamServicesTestResultSummaryStringLoader(Services.Globalization),
                    new EtheSamNetworkConfigTestResultSummaryConfigurationLoader(new OperationConfirmation()), 
                    new EtheSamNetworkConfigTestResultSummaryInterfaceLoader(FilterPortNumber.PortNumber2)));

            // Runs last because it needs both the ping and the Ethernet port page models created
            // above; the result is released through the same factory in
            // OnSinglePortAppUninitialize.
            QuickPingModel = m_quickPingCreatorTypeFactory.CreateQuickPingManager(pingPageModel, ethernetPortPageModel);
           
        }

        /// <summary>
        /// Obtains instrument-bound models for test 1, stream 1 and port 2, creates the report
        /// launcher action and then connects the UI elements to this publisher. Everything obtained
        /// here is released in OnSinglePortAppDeactivate.
        /// </summary>
        protected override void OnSinglePortAppActivate()
        {
            // Each GetInstance call is paired with a BaseObject.ReleaseInstance call in
            // OnSinglePortAppDeactivate.
            TestStatisticModel = TestStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            AlarmSummaryModel = AlarmSummary.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            ExpertModeStatisticModel = ExpertModeStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            TrafficStreamModel = TrafficStreamInjection.GetInstance(FilterTestNumber.TestNumber1, FilterStreamNumber.StreamNumber1, Instrument);
            EthernetPort2ConfigInstance = EthernetPortConfiguration.GetInstance(FilterPortNumber.PortNumber2, Instrument);
            // Created on every activation; deactivation hands it back to the same factory through
            // Release and then clears the property.
            ReportPopUpLauncherAction = m_reportToolBarItemActionCreatorFactory.CreateReportPopUpLauncherAction();
            // The provider is null after uninitialize, so this check skips connecting the UI when
            // there is nothing to connect.
            if (ScenarioUIElementsProvider != null)
            {
                // Runs after all models above are assigned, so the UI elements see the activated
                // models when they connect.
                ScenarioUIElementsProvider.ConnectModels(this);
            }
        }

        /// <summary>
        /// Resets the remote capability when there is no connection, disconnects the UI and then
        /// releases each activation model. Every release is guarded by a null check and followed by
        /// nulling the property, so a second deactivation or a model that was never obtained is
        /// skipped.
        /// </summary>
        protected override void OnSinglePortAppDeactivate()
        {
            // Reads RscViewStatisticModel and RscViewConfigurationModel from the base publisher
            // without null checks, so both must be available when this runs.
            if (!RscViewStatisticModel.ConnectionStatus && RscViewConfigurationModel.RemoteCapability != ERemoteCapabilityType.ERemoteCapabilityTypeNone)
            {
                // The remote capability is set back to None only when there is no connection and
                // the value is not already None.
                RscViewConfigurationModel.RemoteCapability = ERemoteCapabilityType.ERemoteCapabilityTypeNone;                
            }
            // UI elements are disconnected before the models they were connected to during
            // activation are released below.
            if (ScenarioUIElementsProvider != null)
            {
                ScenarioUIElementsProvider.DisconnectModels();
            }
            if (EthernetPort2ConfigInstance != null)
            {
                // The interface-typed property is cast to BaseObject because ReleaseInstance takes
                // a BaseObject; the same pattern follows for each model below.
                BaseObject.ReleaseInstance((BaseObject)(EthernetPort2ConfigInstance));
                EthernetPort2ConfigInstance = null;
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
                // The stored action is cast back to the concrete ReportPopUpLauncherAction type,
                // which the factory's Release method takes.
                m_reportToolBarItemActionCreatorFactory.Release((ReportPopUpLauncherAction)ReportPopUpLauncherAction);
                ReportPopUpLauncherAction = null;
            }
            // Clearing the flag lets PublishDtsBasedModels reset the remote capability again after
            // the next activation.
            m_remoteCapabiltyReset = false;
        }

        /// <summary>
        /// Drops references taken during construction and initialization, and returns the
        /// quick-ping service to the factory that created it.
        /// </summary>
        protected override void OnSinglePortAppUninitialize()
        {
            
            ProfilePageModelLR = null;
            ModuleInventoryModel = null;
            m_wisPageModel = null;
            // QuickPingModel is passed to the factory before the property is cleared; after this
            // the property is null until the next initialization.
            m_quickPingCreatorTypeFactory.Release(QuickPingModel);
            QuickPingModel = null;
            // After this, the report lambda from the constructor returns null, and the activate
            // and deactivate hooks skip their UI connect and disconnect steps.
            ScenarioUIElementsProvider = null;
        }

        #endregion

        #region AdaptiveContent Listening Methods

        /// <summary>
        /// Invoked through m_interfaceTypeSettingModelListener. A null content is ignored. Only the
        /// four optical interface types obtain the port 1 optical connector models; any other
        /// interface type leaves both properties unchanged.
        /// </summary>
        private void PublishInterfaceTypeBasedModels(IDatacomInterfaceTypeSettingAdaptiveContent adaptiveContent)
        {
            if (adaptiveContent == null)
            {
                return;
            }
            switch (adaptiveContent.CurrentInterfaceType)
            {
                // Optical 100 M, 1 G, 10 G LAN and 10 G WAN share one case block; all of them bind
                // the same two models to port 1.
                case EInterfaceType.TestInterfaceTypeOptical_100_M:
                case EInterfaceType.TestInterfaceTypeOptical_1GIG:
                case EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
                case EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
                    {
                        //Optical Connector Statistic Rx
                        OpticalConnectorStatisticRxModel = OpticalConnectorStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument);
                        OpticalConnectorInjectionModel = OpticalConnectorInjection.GetInstance(FilterPortNumber.PortNumber1, Instrument);
                        break;
                    }
            }
        }

        /// <summary>
        /// Unpublish counterpart for the interface-type listener. Each optical model is released
        /// and nulled only if present, so calling it when no optical interface was published does
        /// nothing.
        /// </summary>
        private void UnpublishInterfaceTypeBasedModels()
        {
            if (OpticalConnectorStatisticRxModel != null)
            {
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
        /// When WIS is available, connects the WIS page model to the instrument, requests its data,
        /// asks for availability-change notifications and marks it as published. A null content or
        /// an unavailable WIS leaves the flag false.
        /// </summary>
        private void PublishWisBasedModels(IWISSettingAdaptiveContent adaptiveContent)
        {
            if (adaptiveContent == null)
            {
                return;
            }

            if (adaptiveContent.WisAvailable)
            {
                // Connect is bracketed by EnableConnectDisconnect and DisableConnectDisconnect,
                // the same bracket UnpublishWisBasedModels uses around Disconnect.
                m_wisPageModel.EnableConnectDisconnect();
                m_wisPageModel.Connect(Instrument);
                m_wisPageModel.DisableConnectDisconnect();
                m_wisPageModel.Request();
                m_wisPageModel.RequestToNotifyWisAvailabilityChange();
                // Set last, only after all steps above have returned, so an exception during
                // connect leaves the model marked as unpublished.
                m_isWisModelPublished = true;
            }            
        }

        /// <summary>
        /// Reverses PublishWisBasedModels in the opposite order: Release undoes Request, then a
        /// bracketed Disconnect undoes the bracketed Connect. Guarded by the flag, so it does
        /// nothing when WIS was never published.
        /// </summary>
        private void UnpublishWisBasedModels()
        {
            if (m_isWisModelPublished)
            {
                // Request in the publish path is mirrored by Release here, before the model is
                // disconnected.
                m_wisPageModel.Release();
                m_wisPageModel.EnableConnectDisconnect();
                m_wisPageModel.Disconnect();
                m_wisPageModel.DisableConnectDisconnect();
                // The availability-change request is sent on both publish and unpublish.
                m_wisPageModel.RequestToNotifyWisAvailabilityChange();
                m_isWisModelPublished = false;
            }
        }

        /// <summary>
        /// Handles DTS setting changes. When the content reports no connection and the reset has
        /// not yet happened during this activation, it updates the remote capability once. Later
        /// calls do nothing until OnSinglePortAppDeactivate clears m_remoteCapabiltyReset.
        /// </summary>
        private void PublishDtsBasedModels(IDTSSettingAdaptiveContent adaptiveContent)
        {
            if (adaptiveContent == null)
            {
                return;
            }

            // Example: the first call with ConnectionStatus false runs the update and sets the
            // flag; a second call with false skips it; a call with true never runs it.
            if (!adaptiveContent.ConnectionStatus && !m_remoteCapabiltyReset)
            {
                UpdateRemoteCapabilityType();
                m_remoteCapabiltyReset = true;
            }
        }
       
        /// <summary>
        /// Registered as the DTS listener's unpublish action; its empty body means unpublishing DTS
        /// content leaves the remote capability untouched.
        /// </summary>
        private static void UnpublishDtsBasedModels()
        {
        }

        /// <summary>
        /// Updates the remote capability type.
        /// </summary>
        private void UpdateRemoteCapabilityType()
        {
            // The configuration model comes from the base publisher and may be null, in which case
            // nothing changes.
            if (RscViewConfigurationModel != null)
            {
                var rscData = RscViewConfigurationModel.RemoteCapability;
                if (rscData != ERemoteCapabilityType.ERemoteCapabilityTypeNone || rscData != ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetSat)
                {
                    // The capability is written only when the "RscRemoteCapability" member is
                    // editable; otherwise the current value is kept.
                    if (RscViewConfigurationModel.GetMemberState("RscRemoteCapability") == EObjectState.ObjectStateEditable)
                    {
                        RscViewConfigurationModel.RemoteCapability = ERemoteCapabilityType.ERemoteCapabilityTypeNone;
                    }
                }
            }
        }

        #endregion
        #region IEtherSamScenarioModeLprovider
        /// <summary>
        /// Publicly settable flag with no logic in this class; its value is kept only in this
        /// auto-property.
        /// </summary>
        public bool IsFullPageAlarmIndicatorLoaded { get; set; }
        #endregion 
        #region IEtherSamScenarioModelProvider methods

        public ITestStatistic TestStatisticModel { get; private set; }
        public IAlarmSummary AlarmSummaryModel { get; private set; }
        public IExpertModeStatistic ExpertModeStatisticModel { get; private set; }
        /// <summary>
        /// Always reports no tool selection for this scenario.
        /// </summary>
        public EToolSelection ToolSelection { get { return EToolSelection.TestToolSelectionNone; } }
        public bool IsAlarmSupported { get { return true; } }
        /// <summary>
        /// Reads the EtherSAM capabilities on every access instead of caching them, and throws if
        /// the module does not provide them.
        /// </summary>
        public bool IsVerdictSupported
        {
            get
            {
                var capabilities = ModuleCapabilities.GetCapabilities<IEtherSamCapabilities>();
                Guard.ThrowIfParamNull(capabilities, "capabilities");
                return capabilities.PassFailVerdictEnabled;
            }
        }
        /// <summary>
        /// Assigned once in the constructor to an EtherSamReport bound to this publisher and its
        /// services.
        /// </summary>
        public IReportGenerator ReportGenerator { get; private set; }

        #endregion
        #region IEtherSAMStartStopModelProvider Methods
        /// <summary>
        /// Non-null only between activate and deactivate.
        /// </summary>
        public Ralsanex.Kernos.Framework.Core.Action ReportPopUpLauncherAction { get; private set; }
        #endregion
        #region IEtherSamLoopbackScenarioModelProvider Methods
        //LoopbackScreen

        public ITrafficStreamInjection TrafficStreamModel { get; private set; }
        #endregion
        #region IProtocolInstrumentBasedScenarioModelProvider methods

        /// <summary>
        /// Set during initialization and cleared during uninitialization; the model is also
        /// registered as a page model.
        /// </summary>
        public ModuleInventoryPageModel ModuleInventoryModel { get; private set; }

        #endregion

        #region IEtherSamScenarioModelProvider Methods
        /// <summary>
        /// Built by the quick-ping factory at the end of initialization and released back to it
        /// during uninitialization.
        /// </summary>
        public IQuickPingService QuickPingModel { get; private set; }
        #endregion
        #region IOpticalConnectorStatisticRxModelProvider methods
        /// <summary>
        /// Both optical models stay null unless the interface type is one of the four optical
        /// types, and are released and nulled when the interface-type content is unpublished.
        /// </summary>
        public IOpticalConnectorInjection OpticalConnectorInjectionModel { get; private set; }
        public IOpticalConnectorStatisticRx OpticalConnectorStatisticRxModel { get; private set; }
        #endregion

        #region ISatServiceCopierModelProvider Members

        /// <summary>
        /// Throws InvalidOperationException unless the scenario is activated. Copies the source
        /// stream's settings to the destination list on port 1 and, when
        /// RscViewConfigurationModel.DTSStatus is true, also on port 2. With DTSStatus false only
        /// one copier is made; with true, two are made, one per port.
        /// </summary>
        public void Copy(FilterStreamNumber streamNumber, List<FilterStreamNumber> destinationServiceNumbers)
        {
            Guard.ThrowIfFalse(IsActivated, new InvalidOperationException("Scenario model publisher is not connected."));
            // Read once, so both port copies use the same status value even if it changes while
            // copying.
            var isDualWavelength = RscViewConfigurationModel.DTSStatus;
            CopyService(FilterPortNumber.PortNumber1, isDualWavelength, streamNumber, destinationServiceNumbers);

            if (isDualWavelength)
            {
                // Reached only when the status is true, so the port 2 copier always receives true
                // as its status argument.
                CopyService(FilterPortNumber.PortNumber2, isDualWavelength, streamNumber, destinationServiceNumbers);
            }
        }

        /// <summary>
        /// Creates a copier for one port from the factory, runs the copy and always hands the
        /// copier back to the factory.
        /// </summary>
        private void CopyService(FilterPortNumber portID, bool rscStatus, FilterStreamNumber streamNumber, List<FilterStreamNumber> destinationServiceNumbers)
        {
            // The copier is bound to the instrument and the given port; rscStatus is passed
            // through unchanged from Copy.
            var serviceCopier = ServiceCopierCreatorFactory.CreateSatServiceCopier(portID, rscStatus, Instrument);

            try
            {
                serviceCopier.Copy(streamNumber, destinationServiceNumbers);
            }
            finally
            {
                // The finally block returns the copier to the factory even when Copy throws, and
                // the exception still reaches the caller of Copy.
                ServiceCopierCreatorFactory.Release(serviceCopier);
            }
        }

        #endregion
    }
}
#pragma warning restore 1591
