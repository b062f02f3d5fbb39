/*
 * Sets up the presentation side of the Cable Test scenario on one port. The constructor keeps two
 * factories and builds the report generator. The initialize hook registers the page models and
 * builds the quick-ping service from the ping and Ethernet port pages. The activate hook gets the
 * statistic, alarm summary and expert-mode statistic objects for test 1, and a report launcher
 * action. The deactivate and uninitialize hooks hand those objects back to where they came from
 * and clear the properties. The properties at the end are the model surface that presenters read.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;  //ProtocolInstrument
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Electrical.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.ModuleInventory.Presentation;
using Ralsanex.Protocol.Optical.Presentation;
using Ralsanex.Protocol.Pcs.Presentation;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Action = Ralsanex.Kernos.Framework.Core.Action;
using Ralsanex.Protocol.TestCaseHandler.Instrument;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.CableTest.Presentation;
using Ralsanex.Protocol.CableTest.Report;



namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Presentation model publisher for the scenario <see cref="CableTest"/>.
    /// </summary>
    internal sealed class CableTestScenarioModelPublisher : ApplicationSinglePortScenarioPresentationModelPublisher,
                                                            ICableTestScenarioModelPublisher
    {
        /// <summary>
        /// Creates the quick-ping service during initialize and takes it back during uninitialize,
        /// so one factory owns that object for its whole life.
        /// </summary>
        private readonly IQuickPingCreatorTypeFactory m_quickPingCreatorTypeFactory;

        /// <summary>
        /// Creates the report pop-up launcher action on each activate; the same factory releases it
        /// on deactivate.
        /// </summary>
        private readonly IReportToolBarItemActionCreatorFactory m_reportToolBarItemActionCreatorFactory;

        /// <summary>Constructor.</summary>
        /// <param name="testScenarioId"></param>
        /// <param name="presentationFamily"></param>
        /// <param name="directorPresentationResources"></param>
        /// <param name="scenarioAdaptiveContent"></param>
        /// <param name="servicesProvider"></param>
        /// <param name="quickPingCreatorTypeFactory"></param>
        /// <param name="reportToolBarItemActionCreatorFactory"></param>
        /// <param name="dependenciesController"></param>
        public CableTestScenarioModelPublisher(OrganizationID testScenarioId,
                                               ApplicationCoreUnitPresentationFamily presentationFamily,
                                               ICompatibilityAppDirectorResources directorPresentationResources,
                                               IScenarioActivationTypeAdaptiveModelContentController scenarioAdaptiveContent,
                                               ICommonServicesProvider servicesProvider,
                                               IQuickPingCreatorTypeFactory quickPingCreatorTypeFactory,
                                               IReportToolBarItemActionCreatorFactory reportToolBarItemActionCreatorFactory,
                                               IRestoreToFactoryDefaultProcessorDependenciesController dependenciesController)
            : base(testScenarioId, presentationFamily, directorPresentationResources, scenarioAdaptiveContent, servicesProvider, dependenciesController)
        {
            // Both factories are checked here, at construction, because the lifecycle hooks and
            // the deactivate path call them later without any null check of their own.
            Guard.ThrowIfParamNull(quickPingCreatorTypeFactory, "quickPingCreatorTypeFactory");
            Guard.ThrowIfParamNull(reportToolBarItemActionCreatorFactory, "reportToolBarItemActionCreatorFactory");

            m_quickPingCreatorTypeFactory = quickPingCreatorTypeFactory;
            // The report generator built next receives this publisher and the Services provider,
            // and it is set only here, so it lasts as long as the publisher.
            m_reportToolBarItemActionCreatorFactory = reportToolBarItemActionCreatorFactory;

            //Instantiate the report
            ReportGenerator = new CableTestReport(this, Services, "CABLE", "Cable Test");
        }

        /// <summary>
        /// Nothing has to be prepared before the page models are registered, so this hook is left
        /// empty.
        /// </summary>
        protected override void OnSinglePortAppPreInitialize() { }

        /// <summary>
        /// Every page model gets a PageModelID made from its own type and instance number 1, a
        /// string loader bound to Services.Globalization, and its own configuration and interface
        /// loaders. Most configuration loaders get a new OperationConfirmation; the Ethernet port
        /// and expert-mode ones also take Globalization.
        /// </summary>
        protected override void OnSinglePortAppInitialize()
        {
            //Common
            RegisterPageModel(new CableTestPageModel(Services.ExceptionObserver, new PageModelID(typeof(CableTestPageModel), 1), new CableTestStringLoader(Services.Globalization),
               new CableTestConfigurationLoader(new OperationConfirmation()), new CableTestInterfaceLoader()));

            // The expert-mode and test-statistics pages are registered here with the cable test
            // page; their live data objects are fetched separately in the activate hook.
            RegisterPageModel(new ExpertModePageModel(Services.ExceptionObserver, new PageModelID(typeof(ExpertModePageModel), 1), new ExpertModeStringLoader(Services.Globalization),
                new ExpertModeConfigurationLoader(new OperationConfirmation(), Services.Globalization), new ExpertModeInterfaceLoader()));

            RegisterPageModel(new TestStatisticsPageModel(Services.ExceptionObserver, new PageModelID(typeof(TestStatisticsPageModel), 1), new TestStringLoader(Services.Globalization),
                new TestStatisticsConfigurationLoader(new OperationConfirmation()), new TestStatisticsInterfaceLoader()));

            //Module Inventory
            ModuleInventoryModel = new ModuleInventoryPageModel(Services.ExceptionObserver, new PageModelID(typeof(ModuleInventoryPageModel), 1), new ModuleInventoryStringLoader(Services.Globalization),
                new ModuleInventoryConfigurationLoader(), new ModuleInventoryInterfaceLoader(), ModuleManifest);
            // The module inventory page is first stored in ModuleInventoryModel and then
            // registered, so the provider property and the registered page are the same object; it
            // is also built from ModuleManifest.
            RegisterPageModel(ModuleInventoryModel);

            //Test Header pages
            EthernetPortPageModel ethernetPort = new EthernetPortPageModel(Services.ExceptionObserver, new PageModelID(typeof(EthernetPortPageModel), 1), new EthernetPortStringLoader(Services.Globalization),
                 new EthernetPortConfigurationLoader(new OperationConfirmation(), Services.Globalization), new EthernetPortInterfaceLoader());
            // The Ethernet port page goes into a local as well as being registered, because the
            // quick-ping manager built at the end of this method needs it.
            RegisterPageModel(ethernetPort);
            RegisterPageModel(new ElectricalRJ45PageModel(Services.ExceptionObserver, new PageModelID(typeof(ElectricalRJ45PageModel), 1), new ElectricalRJ45StringLoader(Services.Globalization),
                  new ElectricalRJ45ConfigurationLoader(new OperationConfirmation()), new ElectricalRJ45InterfaceLoader()));
            RegisterPageModel(new OpticalPageModel(Services.ExceptionObserver, new PageModelID(typeof(OpticalPageModel), 1), new OpticalStringLoader(Services.Globalization),
                new OpticalConfigurationLoader(new OperationConfirmation()), new OpticalInterfaceLoader()));
            RegisterPageModel(new RscPageModel(Services.ExceptionObserver, new PageModelID(typeof(RscPageModel), 1), new RscStringLoader(Services.Globalization),
                new RscConfigurationLoader(new OperationConfirmation()), new RscInterfaceLoader()));
            RegisterPageModel(new PcsPageModel(Services.ExceptionObserver, new PageModelID(typeof(PcsPageModel), 1), new PcsStringLoader(Services.Globalization),
                new PcsConfigurationLoader(new OperationConfirmation()), new PcsInterfaceLoader()));

            //QuickPing
            PingPageModel pingPageModel = new PingPageModel(Services.ExceptionObserver, new PageModelID(typeof(PingPageModel), 1), new PingStringLoader(Services.Globalization),
                new PingConfigurationLoader(new OperationConfirmation()), new PingInterfaceLoader());
            // The ping page is registered first and then handed, together with the Ethernet port
            // page, to the factory that builds the quick-ping service.
            RegisterPageModel(pingPageModel);

            //We store the implementation locally to avoid the use of a new publisher and its publication
            QuickPingModel = m_quickPingCreatorTypeFactory.CreateQuickPingManager(pingPageModel, ethernetPort);
        }

        /// <summary>
        /// Each model is fetched with FilterTestNumber.TestNumber1 from the current Instrument, so
        /// all three report on the same test; the deactivate hook releases every one of them.
        /// </summary>
        protected override void OnSinglePortAppActivate()
        {
			TestStatisticModel = TestStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            AlarmSummaryModel = AlarmSummary.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            ExpertModeStatisticModel = ExpertModeStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            // A new launcher action is made on each activation and exposed through
            // ReportPopUpLauncherAction until the next deactivate.
            ReportPopUpLauncherAction = m_reportToolBarItemActionCreatorFactory.CreateReportPopUpLauncherAction();
        }

        /// <summary>
        /// Each release is guarded by a null check and followed by setting the property to null.
        /// This way, a deactivate with nothing activated, or a second deactivate, releases nothing
        /// twice.
        /// </summary>
        protected override void OnSinglePortAppDeactivate()
        {
            if( TestStatisticModel != null )
            {
                // The interface reference is cast to BaseObject to hand it back; if the instance
                // were not a BaseObject, the cast would throw InvalidCastException.
                BaseObject.ReleaseInstance( (BaseObject)(TestStatisticModel) );
                TestStatisticModel = null;
            }

            if( AlarmSummaryModel != null )
            {
                BaseObject.ReleaseInstance( (BaseObject)(AlarmSummaryModel) );
                AlarmSummaryModel = null;
            }

            if( ExpertModeStatisticModel != null )
            {
                BaseObject.ReleaseInstance( (BaseObject)(ExpertModeStatisticModel) );
                ExpertModeStatisticModel = null;
            }

            if (ReportPopUpLauncherAction != null)
            {
                // The action is cast to the concrete ReportPopUpLauncherAction class before
                // release, so any other Action subtype would throw InvalidCastException here.
                m_reportToolBarItemActionCreatorFactory.Release((ReportPopUpLauncherAction)ReportPopUpLauncherAction);
                ReportPopUpLauncherAction = null;
            }
        }

        /// <summary>
        /// Undoes the initialize hook: the module inventory reference is dropped, and the
        /// quick-ping service goes back to its creating factory.
        /// </summary>
        protected override void OnSinglePortAppUninitialize()
        {
            ModuleInventoryModel = null;

            //Release the existing controller
            m_quickPingCreatorTypeFactory.Release(QuickPingModel);
            // Clearing the property after release stops callers from reaching a service the
            // factory has already taken back.
            QuickPingModel = null;
        }


        #region  ICableTestScenarioModelProvider
        #region Properties
        /// <summary>
        /// Has a public setter and is never read in this class, so its value is whatever a caller
        /// last stored, false by default.
        /// </summary>
        public bool IsFullPageAlarmIndicatorLoaded { get; set; }
        public ITestStatistic TestStatisticModel { get; private set; }
        public IAlarmSummary AlarmSummaryModel { get; private set; }
        public IExpertModeStatistic ExpertModeStatisticModel { get; private set; }
        /// <summary>
        /// Verify if Alarm is supported in the Cable Test appliction
        /// </summary>
        public bool IsAlarmSupported
        {
            // Fixed to false: Cable Test reports no alarms, whatever the module supports.
            get { return false; }
        }

        /// <summary>
        /// Verify if Verdict is supported in the Cable Test appliction
        /// </summary>
        public bool IsVerdictSupported
        {
            get{ 
                // The capabilities are looked up again on every read, so the answer follows the
                // module's current PassFailVerdictEnabled flag; if the lookup returns null, the
                // guard call is what stops the read.
                ICableTestCapabilities capabilities = ModuleCapabilities.GetCapabilities<ICableTestCapabilities>();
                Guard.ThrowIfParamNull(capabilities, "capabilities");
                
                return capabilities.PassFailVerdictEnabled;
            }
        }
		
        /// <summary>
        /// Verify the test selection tool of Cable Test.
        /// </summary>
        public EToolSelection ToolSelection
        {
            // Always TestToolSelectionNone, so no test tool choice is offered.
            get { return EToolSelection.TestToolSelectionNone; }
        }

        /// <summary>
        /// Assigned only in the constructor, so it is never null after construction.
        /// </summary>
        public IReportGenerator ReportGenerator { get; private set; }

        /// <summary>
        /// Non-null only between the activate and deactivate hooks.
        /// </summary>
        public Action ReportPopUpLauncherAction { get; private set; }
        #endregion
        #endregion
        #region Implementation for IDatacomModuleInventoryModelProvider
        //Module Inventory specialization
        public ModuleInventoryPageModel ModuleInventoryModel { get; private set; }
        #endregion //Implementation for IDatacomModuleInventoryModelProvider

        #region Implementation for IQuickPingServiceModelProvider
        /// <summary>
        /// Non-null only between the initialize and uninitialize hooks; the factory owns the object
        /// behind it.
        /// </summary>
        public IQuickPingService QuickPingModel { get; private set; }
        #endregion //Implementation for IQuickPingServiceModelProvider
    }
}
