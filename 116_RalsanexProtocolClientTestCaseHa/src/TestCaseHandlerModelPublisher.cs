/*
 * Publishes a test-case feature's model IDs and controller references for the feature's
 * presentation pages and for the database timer and logger controllers. Work is split across two
 * activation hooks and two deactivation hooks that the base class overrides expose. One hook
 * builds model IDs from the injected TestCaseHandler and the model browsers. The other takes
 * controller references and connects the timer and logger dependency providers back to this
 * object. The matching deactivation hooks null that state and disconnect the providers, while the
 * injected TestCaseHandler and browsers stay set for a later activation.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    /// <summary>
    /// Besides republishing values, the class serves as the dependency provider for the timer and
    /// logger controllers, which receive this instance through ConnectModels.
    /// </summary>
    internal sealed class TestCaseHandlerModelPublisher : ApplicationCoreFeaturePresentationModelPublisher,
                                                          IDbTestTimerDependencyProvider,
                                                          IDbLoggerCtrlDependenciesProvider,
                                                          ITestCaseHandlerModelPublisher,
                                                          // The model providers of the feature's status, timer and results pages.
                                                          ITestStatusModelProvider, ITestTimerModelProvider, ITestResultsReportModelProvider
    {
        /// <summary>
        /// Logger dependency controller taken from LoggerModelBrowser during processor activation
        /// and kept so deactivation can disconnect the same instance; null outside that period.
        /// </summary>
        private IDbModelProcessorDependenciesController<IDbLoggerCtrlDependenciesProvider> m_dbLoggerCtrlDependenciesProvider;

        public TestCaseHandlerModelPublisher(OrganizationID organizationID,
            ApplicationCoreUnitPresentationFamily presentationFamily,
            IApplicationCoreDirectorResources resources) : base(organizationID, presentationFamily, resources){}

        #region ----  Properties ----
        /// <summary>
        /// Settable from outside but readable only here. Both activation hooks call
        /// Guard.ThrowIfParamNull on it, so it must be assigned first.
        /// </summary>
        public ITATestCaseHandler TestCaseHandler {private get; set;}
        /// <summary>
        /// Built from the same TestCaseHandler.TestActivationID as TestActivationID, but by its own
        /// CreateModelID call; both are set and cleared together.
        /// </summary>
        public IModelID TestCaseHandlerTestActivationID { get; private set; }
        public IModelID TestCaseHandlerTestChronometerID { get; private set; }
        public IModelID TestCaseHandlerCentralizedErrorInjectionID { get; private set; }
        public IModelID TestCaseHandlerGlobalAlarmErrorStatisticID { get; private set; }
        public IModelID TestCaseHandlerTestLoggerID { get; private set; }
        public IModelID TestCaseHandlerTestLoggerDeltaID { get; private set; }
        public IModelID TestCaseHandlerExpertModeInjectionID { get; private set; }
        public IModelID TestCaseHandlerExpertModeStatisticID { get; private set; }
        public ICentralizedErrorInjectionCtrl TestCaseHandlerCentralizedErrorInjectionCtrl { get; private set; }
        public IModelID TestTimerCtrlModelID {get; private set;}
        public IDbTestTimerCtrl TestTimerCtrl {get; private set;}
        public IModelID TestActivationID {get; private set;}
        public ITestActivationCtrl TestActivationCtrl {get; private set;}
        public IModelID TestCaseHandlerPowerUpAndRestoreStatisticsID { get; private set; }
        #endregion ----  Properties ----

        #region ----  Definitions ----
        /// <summary>
        /// Browsers are read during activation without a null check, so an unset one makes
        /// activation throw a NullReferenceException.
        /// </summary>
        public ITestCaseHandlerModelBrowser TestCaseHandlerModelBrowser { private get; set; }
        public ILoggerModelBrowser LoggerModelBrowser { private get; set; }
        public IApplicationGlobalizationModelBrowser ApplicationGlobalizationModelBrowser { private get; set; }

        public IModelID LoggerID { get; private set; }
        public IModelID LoggerRangeID { get; private set; }
        public IModelID LoggerSettingsID { get; private set; }
        public IModelID LoggerStatisticID { get; private set; }
        public IDbLoggerCtrl LoggerOperation { get; private set; }
        public IDbLoggerSettingsCtrl LoggerSettingsOperation { get; private set; }
        public IDbLoggerStatisticCtrl LoggerStatisticOperation { get; private set; }
        public IDbLoggerRangeCtrl LoggerRangeOperation { get; private set; }

        public ITestOperationCtrl TestOperation { get; private set; }
        public IModelID TestOperationID { get; private set; }

        public IDbApplicationGlobalizationProcessor ApplicationGlobalizationProcessor { get; private set; }
        /// <summary>
        /// Exposes the globalization processor through a narrower interface, so it is null whenever
        /// ApplicationGlobalizationProcessor is, before model-ID activation and after deactivation.
        /// </summary>
        public IDbPositionGlobalizationProcessor PositionGlobalizationOperation
        {
            get { return ApplicationGlobalizationProcessor; }
        }
        

        /// <summary>
        /// Built from TestCaseHandler.TestLoggerID, the same source as TestCaseHandlerTestLoggerID,
        /// through a separate CreateModelID call.
        /// </summary>
        public IModelID TestLoggerID
        {
            get; private set;
        }

        public IModelID TestLoggerDeltaID
        {
            get; private set;
        }

        #endregion ----  Definitions ----


        /// <summary>
        /// Instrument-side IDs come from TestCaseHandler through InstrumentModelPublicationFactory.
        /// Client-side timer and logger IDs come from the browsers through
        /// ClientModelPublicationFactory.
        /// </summary>
        protected override void OnAppCoreFeatureActivateForModelIDs()
        {
            Guard.ThrowIfParamNull(TestCaseHandler, "TestCaseHandler must be set before Activate is called !!!");

            TestOperationID = InstrumentModelPublicationFactory.CreateModelID(TestCaseHandler.TestOperationID);
            TestCaseHandlerTestChronometerID = InstrumentModelPublicationFactory.CreateModelID(TestCaseHandler.TestChronometerID);
            TestCaseHandlerCentralizedErrorInjectionID = InstrumentModelPublicationFactory.CreateModelID(TestCaseHandler.CentralizedErrorInjectionID);
            TestCaseHandlerGlobalAlarmErrorStatisticID = InstrumentModelPublicationFactory.CreateModelID(TestCaseHandler.GlobalAlarmErrorStatisticID);
            TestCaseHandlerTestLoggerID = InstrumentModelPublicationFactory.CreateModelID(TestCaseHandler.TestLoggerID);
            TestCaseHandlerTestLoggerDeltaID = InstrumentModelPublicationFactory.CreateModelID(TestCaseHandler.TestLoggerDeltaID);
            TestCaseHandlerExpertModeInjectionID = InstrumentModelPublicationFactory.CreateModelID(TestCaseHandler.ExpertModeInjectionID);
            TestCaseHandlerExpertModeStatisticID = InstrumentModelPublicationFactory.CreateModelID(TestCaseHandler.ExpertModeStatisticID);
            TestCaseHandlerPowerUpAndRestoreStatisticsID = InstrumentModelPublicationFactory.CreateModelID(TestCaseHandler.PowerUpAndRestoreStatisticsID);
            TestActivationID = InstrumentModelPublicationFactory.CreateModelID(TestCaseHandler.TestActivationID);
            TestCaseHandlerTestActivationID = InstrumentModelPublicationFactory.CreateModelID(TestCaseHandler.TestActivationID);
            // The timer's model ID comes from the client-side browser rather than TestCaseHandler,
            // so it uses the client factory.
            TestTimerCtrlModelID = ClientModelPublicationFactory.CreateModelID(TestCaseHandlerModelBrowser.DbTestTimerID);
            LoggerID = ClientModelPublicationFactory.CreateModelID(LoggerModelBrowser.DbLoggerID);
            LoggerRangeID = ClientModelPublicationFactory.CreateModelID(LoggerModelBrowser.DbLoggerRangeID);
            LoggerSettingsID = ClientModelPublicationFactory.CreateModelID(LoggerModelBrowser.DbLoggerSettingsID);
            LoggerStatisticID = ClientModelPublicationFactory.CreateModelID(LoggerModelBrowser.DbLoggerStatisticID);
            
            TestLoggerID = InstrumentModelPublicationFactory.CreateModelID(TestCaseHandler.TestLoggerID);
            TestLoggerDeltaID = InstrumentModelPublicationFactory.CreateModelID(TestCaseHandler.TestLoggerDeltaID);

            // The globalization processor is fetched in the model-ID hook, so it is cleared with
            // the IDs rather than with the other processors.
            ApplicationGlobalizationProcessor = ApplicationGlobalizationModelBrowser.ApplicationGlobalizationProcessor;
        }

        /// <summary>
        /// Takes controller references, then connects the timer and logger controllers to this
        /// publisher. Deactivation later disconnects them through these same references.
        /// </summary>
        protected override void OnAppCoreFeatureActivateForProcessors()
        {
            Guard.ThrowIfParamNull(TestCaseHandler, "TestCaseHandler must be set before Activate is called !!!");

            TestOperation = TestCaseHandler.TestOperationCtrl;
            TestCaseHandlerCentralizedErrorInjectionCtrl = TestCaseHandler.CentralizedErrorInjectionCtrl;
            TestActivationCtrl = TestCaseHandler.TestActivationCtrl;
            TestTimerCtrl = TestCaseHandlerModelBrowser.TestTimerCtrl;
            // Passes this object, which implements IDbTestTimerDependencyProvider, so the timer
            // controller can read the models published here.
            TestTimerCtrl.ConnectModels(this);

            LoggerOperation = LoggerModelBrowser.DbLoggerCtrl;
            LoggerRangeOperation = LoggerModelBrowser.DbLoggerRangeCtrl;
            LoggerSettingsOperation = LoggerModelBrowser.DbLoggerSettingsCtrl;
            LoggerStatisticOperation = LoggerModelBrowser.DbLoggerStatisticCtrl;
            // Stored in a field so processor deactivation can call DisconnectModels on exactly the
            // instance connected here.
            m_dbLoggerCtrlDependenciesProvider = LoggerModelBrowser.DbLoggerCtrlDependenciesProvider;
            m_dbLoggerCtrlDependenciesProvider.ConnectModels(this);
        }

        /// <summary>
        /// Nulls every ID assigned during model-ID activation, plus the globalization processor.
        /// The injected TestCaseHandler and browsers are left set for a later activation.
        /// </summary>
        protected override void OnAppCoreFeatureDeactivateForModelIDs()
        {
            TestLoggerID = null;
            TestLoggerDeltaID = null;

            LoggerID = null;
            LoggerRangeID = null;
            LoggerSettingsID = null;
            LoggerStatisticID = null;
            
            TestOperationID = null;
            TestCaseHandlerTestActivationID = null;
            TestCaseHandlerTestChronometerID = null;
            TestCaseHandlerCentralizedErrorInjectionID = null;
            TestCaseHandlerGlobalAlarmErrorStatisticID = null;
            TestCaseHandlerTestLoggerID = null;
            TestCaseHandlerTestLoggerDeltaID = null;
            TestCaseHandlerExpertModeInjectionID = null;
            TestCaseHandlerExpertModeStatisticID = null;
            TestCaseHandlerPowerUpAndRestoreStatisticsID = null;
            TestTimerCtrlModelID = null;
            TestActivationID = null;

            ApplicationGlobalizationProcessor = null;
        }

        /// <summary>
        /// Dereferences m_dbLoggerCtrlDependenciesProvider and TestTimerCtrl, so processor
        /// activation must have run first. Each provider is disconnected before its reference is
        /// dropped, since the reference is needed for the call.
        /// </summary>
        protected override void OnAppCoreFeatureDeactivateForProcessors()
        {
            m_dbLoggerCtrlDependenciesProvider.DisconnectModels();
            m_dbLoggerCtrlDependenciesProvider = null;
            
            LoggerOperation = null;
            LoggerRangeOperation = null;
            LoggerSettingsOperation = null;
            LoggerStatisticOperation = null;
            
            TestOperation = null;
            TestCaseHandlerCentralizedErrorInjectionCtrl = null;

            TestTimerCtrl.DisconnectModels();
            TestTimerCtrl = null;
            // TestTimerCtrlModelID is cleared here as well as in the model-ID deactivation hook.
            TestTimerCtrlModelID = null;

            TestActivationCtrl = null;
        }
    }
}
