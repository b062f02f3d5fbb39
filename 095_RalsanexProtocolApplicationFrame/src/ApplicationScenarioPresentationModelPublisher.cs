/*
 * Publishes the model IDs and processor handles that a scenario's UI or report presentation needs,
 * driven by the lifecycle hooks of its base class. Initialization subscribes to two resource
 * events. When the test portal and instrument publication factory are added, the handler stores
 * both and, in the UI family, connects the scenario mounting dependencies. Pre-activation takes
 * the test case handler from that portal and wires the child test case handler publisher; the
 * later activation steps then turn browser IDs into published IDs through the instrument or client
 * factory. Deactivation and post-deactivation clear the same state, and each step calls a matching
 * empty virtual hook for subclasses.
 */
using System;
using System.Linq;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Framework
{
    /// <summary>
    /// Besides publishing, the class is itself the model provider for the listed page, indicator
    /// and report interfaces; it passes itself as provider when registering the report adaptive
    /// content and when connecting dependency controllers.
    /// </summary>
    public class ApplicationScenarioPresentationModelPublisher:
        BaseApplicationScenarioPresentationModelPublisher, IApplicationScenarioPresentationModelPublisher,
        // The model providers of the scenario's pages, its report sections and its features' status pages.
        IGlobalInjectionLayerSelectionModelProvider, IGlobalInjectionStripPageModelProvider, IGlobalStatusIndicatorModelProvider,
        IGlobalInjectionStatusIndicatorModelProvider, IGlobalStatusAndPassFailIndicatorModelProvider, IErrorInjectionConfigStripModelProvider,
        IBodyHeaderReportModelProvider, IBodyFooterReportModelProvider, IJobInformationReportModelProvider, ILogoReportModelProvider,
        IReportDetailsReportModelProvider, ISystemInformationReportSectionModelProvider, ITestApplicationTypeReportModelProvider,
        IReportStructureAdaptiveContentModelProvider
    {
        /// <summary>
        /// Set only in the UI family by the portal-added handler and cleared by the removing
        /// handler, so the later disconnect reaches the same mounting dependencies controller that
        /// was connected.
        /// </summary>
        private IApplicationScenarioDbModelProcessorDependenciesControllerAccess m_dbModelProdcessorDependenciesControllerAccess;

        #region Properties

        /// <summary>
        /// Write-only from outside: it must be assigned before pre-initialization to be registered
        /// as adaptive content, and while it is null that registration is skipped.
        /// </summary>
        public IAdaptiveContentModelController<IReportStructureAdaptiveContent> ReportStructureAdaptiveContent { private get; set; }
        /// <summary>
        /// Set and cleared only by the resources event handlers, so it is non-null only between the
        /// Added and Removing events; pre-activation and model-ID activation read it without a
        /// check.
        /// </summary>
        public ICtrlTestPortal TestPortal { get; private set; }
        /// <summary>
        /// Same lifetime as TestPortal; it publishes IDs of instrument-side models (test case
        /// handler and module inventory), while ClientModelPublicationFactory serves the director,
        /// scenario manager and shell models.
        /// </summary>
        protected IModelPublicationFactory InstrumentModelPublicationFactory { get; private set; }
        protected IApplicationCoreDirectorResources Resources { get; set; }
        protected ITestCaseHandlerModelPublisher TestCaseHandlerModelPublisher { get; set; }

        /// <summary>
        /// Copied from TestPortal at pre-activation and not cleared in this class; model-ID and
        /// processor activation skip their test case handler steps when it is null.
        /// </summary>
        protected ITATestCaseHandler TestCaseHandlerBrowser { get; set; }

        public IModelID TestActivationID{ get; private set; }

        public IModelID TestChronometerID { get; private set; }

        public IModelID GlobalAlarmErrorStatisticID { get; private set; }

      

        public IDbApplicationGlobalizationProcessor ApplicationGlobalizationProcessor { get; private set; }

        public IModelID GlobalInjectionID { get; private set; }

      

        public IDbGlobalInjectionProcessor GlobalInjectionOperation { get; private set; }

        public IModelID ExpertModeInjectionID { get; private set; }

      

        public IDbExpertModeInjectionCtrl ExpertModeInjection { get; private set; }

        public IModelID ExpertModeStatisticID { get; private set; }
        public IModelID LoggerStatisticID { get; private set; }

        public IModelID PowerUpAndRestoreStatisticsID { get; private set; }

        /// <summary>
        /// Set at pre-activation and cleared only at post-deactivation, so together with its ID it
        /// stays available through the pre-deactivate and deactivate steps.
        /// </summary>
        public ICentralizedErrorInjectionCtrl CentralizedErrorInjectionOperation { get; private set; }

        public IModelID CentralizedErrorInjectionID { get; private set; }

        public IModelID ReportGenerationInfoModelID { get; private set; }
        public IModelID ReportDetailsModelID { get; private set; }
        public IModelID ModuleInventoryID { get; private set; }

        /// <summary>
        /// Unlike the other IDs this setter is public; the report branch of model-ID activation
        /// overwrites it and deactivation resets it to null.
        /// </summary>
        public IModelID ReportJobInformationModelID { get; set; }

        public IModelID ScenarioManagerSelectionUnitInfoID { get; private set; }
        
        #endregion

        #region Constructor
        public ApplicationScenarioPresentationModelPublisher(OrganizationID organizationID,
            ApplicationCoreUnitPresentationFamily presentationFamily,
            IApplicationCoreDirectorResources directorPresentationResources,
            IScenarioActivationTypeAdaptiveModelContentController scenarioAdaptiveContent,
            ITestCaseHandlerModelPublisher testCaseHandlerModelPublisher)
            : base(organizationID, presentationFamily, directorPresentationResources, scenarioAdaptiveContent)
        {
            // The publisher is later dereferenced without further checks in pre-activation and
            // post-deactivation, so it is checked once here.
            Guard.ThrowIfParamNull(testCaseHandlerModelPublisher, "testCaseHandlerModelPublisher");

            TestCaseHandlerModelPublisher = testCaseHandlerModelPublisher;
            Resources = directorPresentationResources;

        }
        #endregion

        #region BaseApplicationScenarioPerspectivePublisher

        [CoverageExclude]
        protected sealed override void OnBaseAppPreInitialize()
        {
            // Children are registered first, then the adaptive content; the subclass hook runs
            // last so it can rely on both.
            RegisterInitializableChildren();
            RegisterActivableChildren();

            // Passing this makes the publisher the provider for the report structure content.
            if (ReportStructureAdaptiveContent != null)
                base.RegisterAdaptiveContent(ReportStructureAdaptiveContent, this, null, null);

            OnAppPreInitialize();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppInitializeForModelIDs()
        {
            // Subscribing at initialization means the portal and factory can arrive or leave at
            // any point until uninitialization, where the handlers are removed again.
            Resources.TestPortalAndPublicationFactoryAdded += 
                new EventHandler(Resources_TestPortalAndPublicationFactoryAdded);
            Resources.RemovingTestPortalAndPublicationFactory +=  
                new EventHandler(Resources_RemovingTestPortalAndPublicationFactory);

            OnAppInitializeForModelIDs();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppInitializeForProcessors()
        {

            OnAppInitializeForProcessors();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppUninitializeForModelIDs()
        {
            OnAppUninitializeForModelIDs();

            // Removing through a new EventHandler over the same method works because delegates
            // compare equal by target and method; the subclass hook above still runs while the
            // handlers are attached.
            Resources.TestPortalAndPublicationFactoryAdded -=
               new EventHandler(Resources_TestPortalAndPublicationFactoryAdded);
            Resources.RemovingTestPortalAndPublicationFactory -=
                new EventHandler(Resources_RemovingTestPortalAndPublicationFactory);
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppUninitializeForProcessors()
        {

            OnAppUninitializeForProcessors();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppPostUninitialize()
        {
            OnAppPostUninitialize();
        }

        /// <summary>
        /// In the UI family it publishes test case handler, logger and global injection IDs; in the
        /// Report family it publishes the shell's report IDs; then, for any family, it publishes
        /// the module inventory and selection-unit IDs. Each ID is made by passing a browser's own
        /// ID to a publication factory, and the subclass hook runs last so it sees every ID already
        /// set.
        /// </summary>
        protected sealed override void OnBaseAppActivateForModelIDs()
        {
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                // TestCaseHandlerBrowser is set in pre-activation; while it is null, these six IDs
                // keep whatever values they had.
                if (TestCaseHandlerBrowser != null)
                {
                    this.ExpertModeStatisticID = this.InstrumentModelPublicationFactory.CreateModelID(TestCaseHandlerBrowser.ExpertModeStatisticID);
                    this.PowerUpAndRestoreStatisticsID = this.InstrumentModelPublicationFactory.CreateModelID(TestCaseHandlerBrowser.PowerUpAndRestoreStatisticsID);
                    this.ExpertModeInjectionID = this.InstrumentModelPublicationFactory.CreateModelID(TestCaseHandlerBrowser.ExpertModeInjectionID);
                    this.TestActivationID = this.InstrumentModelPublicationFactory.CreateModelID(TestCaseHandlerBrowser.TestActivationID);
                    this.GlobalAlarmErrorStatisticID = this.InstrumentModelPublicationFactory.CreateModelID(TestCaseHandlerBrowser.GlobalAlarmErrorStatisticID);
                    this.TestChronometerID = this.InstrumentModelPublicationFactory.CreateModelID(TestCaseHandlerBrowser.TestChronometerID);
                }
                // Cast with as, so a director container without this interface leaves
                // LoggerStatisticID unchanged instead of throwing.
                IApplicationDirectorModelBrowser directorModelBrowser = DirectorModelContainer as IApplicationDirectorModelBrowser;
                if (directorModelBrowser != null)
                {
                    this.LoggerStatisticID = 
                        this.ClientModelPublicationFactory.CreateModelID(directorModelBrowser.LoggerModelContainer.DbLoggerStatisticID);
                }
                IApplicationScenarioManagerModelBrowser smBrowser = ScenarioManagerModelContainer as IApplicationScenarioManagerModelBrowser;
                if (smBrowser != null)
                {
                    this.GlobalInjectionID = this.ClientModelPublicationFactory.CreateModelID(smBrowser.GlobalInjectionID);
                }
            }
            else if (PresentationFamily == ApplicationCoreUnitPresentationFamily.Report)
            {
                // The report IDs come from the shell's model container, reached through the client
                // model portal, not from the scenario manager.
                IApplicationShellModelBrowser shellModelBrowser
                    = ClientModelPortal.ShellBrowser.ServiceAccess.ModelContainer as IApplicationShellModelBrowser;
                this.ReportDetailsModelID = 
                    this.ClientModelPublicationFactory.CreateModelID(shellModelBrowser.ReportDetailsModelID);
                this.ReportGenerationInfoModelID =
                    this.ClientModelPublicationFactory.CreateModelID(shellModelBrowser.ReportGenerationInfoModelID);
                this.ReportJobInformationModelID =
                    this.ClientModelPublicationFactory.CreateModelID(shellModelBrowser.ReportJobInformationModelID);
            }
            
            // Runs for every presentation family and reads TestPortal, so the portal-added event
            // must have fired before activation.
            this.ModuleInventoryID =
                this.InstrumentModelPublicationFactory.CreateModelID(TestPortal.ModuleInventory.ModuleInventoryID);


            // A direct cast, unlike the as casts above: a scenario manager container that does not
            // implement this interface throws InvalidCastException here.
            IApplicationCoreScenarioManagerModelBrowser scenarioManagerModelBrowser =
                (IApplicationCoreScenarioManagerModelBrowser)this.ScenarioManagerModelContainer;
            this.ScenarioManagerSelectionUnitInfoID = this.ClientModelPublicationFactory.CreateModelID(
                scenarioManagerModelBrowser.DbSelectionUnitInfoID);

            OnAppActivateForModelIDs();

           
        }

        /// <summary>
        /// Fetches processor handles from the same three sources as the UI model IDs, each behind a
        /// null or type check, but without testing the presentation family, so Report presentations
        /// receive them too.
        /// </summary>
        protected sealed override void OnBaseAppActivateForProcessors()
        {
            if (TestCaseHandlerBrowser != null)
            {
                ExpertModeInjection = TestCaseHandlerBrowser.ExpertModeInjectionCtrl;
            }

            IApplicationDirectorModelBrowser directorModelBrowser = DirectorModelContainer as IApplicationDirectorModelBrowser;
            if (directorModelBrowser != null)
            {
                ApplicationGlobalizationProcessor = directorModelBrowser.ApplicationGlobalizationProcessor;
            }
            IApplicationScenarioManagerModelBrowser smBrowser = ScenarioManagerModelContainer as IApplicationScenarioManagerModelBrowser;
            if (smBrowser != null)
            {
                GlobalInjectionOperation = smBrowser.GlobalInjectionProcessor;
            }                       
           

            OnAppActivateForProcessors();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppDeactivateForModelIDs()
        {
            // The subclass hook runs before anything is cleared, so it still sees the IDs
            // published at activation; afterwards only the current family's IDs are nulled, plus
            // the selection-unit and module inventory IDs for every family.
            OnAppDeactivateForModelIDs();

            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {

                this.ExpertModeStatisticID = null;
                this.PowerUpAndRestoreStatisticsID = null;
                this.ExpertModeInjectionID = null;
                this.TestActivationID = null;
                this.GlobalAlarmErrorStatisticID = null;
                this.TestChronometerID = null;
                this.LoggerStatisticID = null;
                this.GlobalInjectionID = null;

            }
            else if (PresentationFamily == ApplicationCoreUnitPresentationFamily.Report)
            {
                this.ReportDetailsModelID = null;
                this.ReportGenerationInfoModelID = null;
                this.ReportJobInformationModelID = null;
            }


            this.ScenarioManagerSelectionUnitInfoID = null;
            this.ModuleInventoryID = null;
       
            
            
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppDeactivateForProcessors()
        {
           // Same order as for model IDs: subclass hook first, then the three processor handles go
           // back to null.
           OnAppDeactivateForProcessors();
            this.ExpertModeInjection = null;

            this.GlobalInjectionOperation = null;

            this.ApplicationGlobalizationProcessor = null;

           
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppPostActivate()
        {
            OnAppPostActivate();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppPostDeactivate()
        {
            OnAppPostDeactivate();

            // Undoes, for the UI family, the ConnectModels call made in pre-activation.
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                IApplicationScenarioManagerModelBrowser smBrowser =
                    ScenarioManagerModelContainer as IApplicationScenarioManagerModelBrowser;
                smBrowser.GlobalInjectionDependenciesController.DisconnectModels();
                
            }
            // After the subclass hook, the centralized error injection state and the four
            // references handed to the child publisher at pre-activation are released.
            this.CentralizedErrorInjectionID = null;
            this.CentralizedErrorInjectionOperation = null;
            this.TestCaseHandlerModelPublisher.TestCaseHandler = null;
            this.TestCaseHandlerModelPublisher.LoggerModelBrowser = null;
            this.TestCaseHandlerModelPublisher.TestCaseHandlerModelBrowser = null;
            this.TestCaseHandlerModelPublisher.ApplicationGlobalizationModelBrowser = null;
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppPostInitialize()
        {
            OnAppPostInitialize();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppPreDeactivate()
        {
           

            OnAppPreDeactivate();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppCleanupAndReleaseInstrumentResources()
        {
            OnAppCleanupAndReleaseInstrumentResources();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppAcquireAndBrowseInstrumentResources()
        {
            OnAppAcquireAndBrowseInstrumentResources();

        }

        [CoverageExclude]
        protected sealed override void OnBaseAppAcquireAndBrowseClientResources()
        {
            OnAppAcquireAndBrowseClientResources();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppCleanupAndReleaseClientResources()
        {
            OnAppCleanupAndReleaseClientResources();
        }

        /// <summary>
        /// Prepares what the later hooks depend on: it takes the test case handler from TestPortal,
        /// publishes the centralized error injection ID and control, connects the global injection
        /// dependencies in the UI family, and hands the handler, logger container, test case
        /// handler model browser and director browser to the child publisher before the subclass
        /// hook runs.
        /// </summary>
        protected sealed override void OnBaseAppPreActivate()
        {
            TestCaseHandlerBrowser = TestPortal.TestCaseHandler;
            ITATestCaseHandler tch = TestPortal.TestCaseHandler;
            this.CentralizedErrorInjectionID = this.InstrumentModelPublicationFactory.CreateModelID( tch.CentralizedErrorInjectionID);
            this.CentralizedErrorInjectionOperation = tch.CentralizedErrorInjectionCtrl;
            

            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                IApplicationScenarioManagerModelBrowser smBrowser =
                    ScenarioManagerModelContainer as IApplicationScenarioManagerModelBrowser;
                // Connects this publisher to the scenario manager's global injection dependencies
                // controller; post-deactivation disconnects it again.
                smBrowser.GlobalInjectionDependenciesController.ConnectModels(this);
            }

            // The director container must implement this interface here, because the cast result
            // is dereferenced directly below.
            IApplicationDirectorModelBrowser directorModelBrowser = DirectorModelContainer as IApplicationDirectorModelBrowser;

            this.TestCaseHandlerModelPublisher.TestCaseHandler = this.TestCaseHandlerBrowser;
            this.TestCaseHandlerModelPublisher.LoggerModelBrowser = directorModelBrowser.LoggerModelContainer;
            this.TestCaseHandlerModelPublisher.TestCaseHandlerModelBrowser =
                ((IApplicationScenarioManagerModelBrowser)ScenarioManagerModelContainer).TestCaseHandlerModelBrowser;

            this.TestCaseHandlerModelPublisher.ApplicationGlobalizationModelBrowser = directorModelBrowser;

            OnAppPreActivate();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Runs when the resources announce the portal and factory, and acquires and stores both.
        /// In the UI family the scenario container must expose the mounting-dependencies access,
        /// otherwise the guard raises the given InvalidOperationException before anything is
        /// connected.
        /// </summary>
        private void Resources_TestPortalAndPublicationFactoryAdded(object sender, EventArgs e)
        {
            this.InstrumentModelPublicationFactory = Resources.AcquireInstrumentModelPublicationFactory();
            this.TestPortal = Resources.AcquireTestPortal();
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                this.m_dbModelProdcessorDependenciesControllerAccess = ScenarioModelContainer
                    as IApplicationScenarioDbModelProcessorDependenciesControllerAccess;
                Guard.ThrowIfTrue(this.m_dbModelProdcessorDependenciesControllerAccess == null, 
                    new InvalidOperationException("IApplicationScenarioDbModelProcessorDependenciesControllerAccess not" +
                    " accessible from Scenario Model Container"));
                this.m_dbModelProdcessorDependenciesControllerAccess.DbScenarioMountingDependenciesController.
                    ConnectModels(this);
            }
        }

        /// <summary>
        /// Reverses the Added handler: the mounting dependencies are disconnected first, while the
        /// stored access is still set, then the portal and factory are released through Resources
        /// and their fields cleared.
        /// </summary>
        private void Resources_RemovingTestPortalAndPublicationFactory(object sender, EventArgs e)
        {
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                this.m_dbModelProdcessorDependenciesControllerAccess.DbScenarioMountingDependenciesController.
                   DisconnectModels();
                this.m_dbModelProdcessorDependenciesControllerAccess = null;   
            }
            Resources.ReleaseTestPortal();
            this.TestPortal = null;
            Resources.ReleaseInstrumentModelPublicationFactory();
            this.InstrumentModelPublicationFactory = null;
        }

        #region Virtuals

        /// <summary>
        /// Empty extension points for subclasses, each called from the sealed OnBaseApp override of
        /// the same phase; overrides need no base call.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppAcquireAndBrowseInstrumentResources()
        {

        }

        [CoverageExclude]
        protected virtual void OnAppPreActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPreInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppInitializeForModelIDs()
        {

        }

        [CoverageExclude]
        protected virtual void OnAppInitializeForProcessors()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppUninitializeForModelIDs()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppUninitializeForProcessors()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPostUninitialize()
        {
        }

        /// <summary>
        /// Called after all model IDs of this class are set, so overrides can read them.
        /// </summary>
        protected virtual void OnAppActivateForModelIDs()
        {
        }

        /// <summary>
        /// Called after ExpertModeInjection, ApplicationGlobalizationProcessor and
        /// GlobalInjectionOperation have been fetched.
        /// </summary>
        protected virtual void OnAppActivateForProcessors()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppDeactivateForModelIDs()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppDeactivateForProcessors()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppAcquireAndBrowseClientResources()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPostActivate()
        {

        }

        [CoverageExclude]
        protected virtual void OnAppPostDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPostInitialize()
        {

        }

        [CoverageExclude]
        protected virtual void OnAppPreDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCleanupAndReleaseInstrumentResources()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCleanupAndReleaseClientResources()
        {
        }
        #endregion
         
        #endregion

        /// <summary>
        /// Called from pre-initialization to hand the child test case handler publisher to the
        /// base's initializable-child registration.
        /// </summary>
        void RegisterInitializableChildren()
        {
            RegisterChildInitializable(this.TestCaseHandlerModelPublisher);

            
        }

        /// <summary>
        /// Same child publisher, registered as an activable child so it takes part in the
        /// activation phases as well.
        /// </summary>
        void RegisterActivableChildren()
        {
            RegisterChildActivable(this.TestCaseHandlerModelPublisher);

           

          
          
        }
    }
}
