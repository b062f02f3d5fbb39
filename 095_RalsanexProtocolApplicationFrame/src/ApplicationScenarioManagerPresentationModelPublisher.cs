/*
 * Bridges each sealed lifecycle step of a scenario-manager presentation model publisher to a
 * matching virtual OnAppManager hook, doing its own wiring around the call. On initialize and
 * activate it resolves model IDs and processors from the scenario-manager, shell and director
 * containers and connects dependency controllers before calling the hook. On uninitialize and
 * deactivate it calls the hook first and then disconnects and nulls the same members. The test
 * portal and instrument publication factory come and go through director-resource events. A
 * listener built in the constructor drives paired candidate-availability callbacks through a
 * shared flag.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;
using System;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Application.Framework
{
    /// <summary>
    /// TCtrlTestTemplateSetup only picks the typed template that CurrentTestTemplateSetup reads
    /// from the test portal; the rest of the class works through the ICtrlTestTemplateSetup
    /// interface.
    /// </summary>
    public abstract class ApplicationScenarioManagerPresentationModelPublisher<TCtrlTestTemplateSetup> : BaseApplicationScenarioManagerPresentationModelPublisher, IApplicationScenarioManagerPresentationModelPublisher
        where TCtrlTestTemplateSetup : ICtrlTestTemplateSetup
    {
        /// <summary>
        /// Source of the test portal and instrument publication factory, and of the events that say
        /// when they may be acquired or must be released.
        /// </summary>
        private readonly IApplicationCoreDirectorResources m_directorPresentationResources;
        private readonly ICandidateModelAvailabilityAdaptiveModelContentController m_candidateModelAvailabilityAdaptiveContentController;

        /// <summary>
        /// Built once per instance; the constructor attaches the publish and unpublish callbacks,
        /// and OnBaseAppPreInitialize hands it to RegisterAdaptiveContent.
        /// </summary>
        private readonly IAdaptiveContentModelListener<ICandidateModelAvailabilityAdaptiveContent> m_candidateModelAvailabilityAcLayoutListener =
            new AdaptiveContentModelListener<ICandidateModelAvailabilityAdaptiveContent>();

        /// <summary>
        /// True only between an "available" callback that reached the derived hook and the next
        /// unpublish, so the "not available" hook fires only after a matching "available" hook.
        /// </summary>
        private bool m_candidateModelAvailable = false;

        /// <summary>
        /// Both are null until TestPortalAndPublicationFactoryAdded has fired and again after
        /// RemovingTestPortalAndPublicationFactory; activation code that reads them depends on that
        /// order.
        /// </summary>
        protected IModelPublicationFactory InstrumentModelPublicationFactory { get; private set; }
        protected ICtrlTestPortal TestPortal { get; private set; }

        protected ApplicationScenarioManagerPresentationModelPublisher(OrganizationID organizationID,
            ApplicationCoreUnitPresentationFamily presentationFamily, IApplicationCoreDirectorResources directorPresentationResources,
            ICandidateModelAvailabilityAdaptiveModelContentController candidateModelAvailabilityAdaptiveContentController)
            :base(organizationID, presentationFamily, directorPresentationResources)
        {
            // Both values are stored and used later without further checks, so a missing one is
            // rejected here rather than at first use.
            Guard.ThrowIfParamNull(directorPresentationResources, "directorPresentationResources");
            Guard.ThrowIfParamNull(candidateModelAvailabilityAdaptiveContentController, "candidateModelAvailabilityAdaptiveContentController");

            m_directorPresentationResources = directorPresentationResources;
            m_candidateModelAvailabilityAdaptiveContentController = candidateModelAvailabilityAdaptiveContentController;

            // The callbacks are wired before the listener is registered in OnBaseAppPreInitialize,
            // so no publish or unpublish notice can arrive without a handler.
            m_candidateModelAvailabilityAcLayoutListener.PublishModelsActionList.Add(OnModelAvailableForCandidateModels);
            m_candidateModelAvailabilityAcLayoutListener.UnpublishModelsActionList.Add(OnModelNotAvailableForCandidateModels);
        }

        /// <summary>
        /// Builds the client-side model IDs from the scenario-manager container and the shell
        /// container, then lets the derived class add its own IDs after these already exist.
        /// </summary>
        protected sealed override void OnBaseAppInitializeForModelIDs()
        {
            var baseScenarioManagerContainer = this.ScenarioManagerModelContainer;
            var scenarioManagerContainer = baseScenarioManagerContainer as IApplicationScenarioManagerModelContainer;
            // The cast result is used without a null check, so the scenario-manager container must
            // implement IApplicationScenarioManagerModelContainer and the shell container must
            // implement IApplicationCoreShellModelBrowser.
            this.SelectionUnitInfoID = ClientModelPublicationFactory.CreateModelID(scenarioManagerContainer.DbSelectionUnitInfoID);
            var dirModel = ShellModelContainer as IApplicationCoreShellModelBrowser;

            RunningTestMonitorID = ClientModelPublicationFactory.CreateModelID(dirModel.RunningTestMonitorID);
            DirectorTestExclusivityID = ClientModelPublicationFactory.CreateModelID(dirModel.DirectorTestExclusivityMonitorID);
            this.OnAppManagerInitializeForModelIDs();
        }

        /// <summary>
        /// Takes the processors from the containers and connects this publisher to two dependency
        /// controllers before the derived hook runs; OnBaseAppUninitializeForProcessors undoes the
        /// same steps in reverse.
        /// </summary>
        protected sealed override void OnBaseAppInitializeForProcessors()
        {
            var scenarioManagerModelContainerForProcessors = this.ScenarioManagerModelContainer as IApplicationScenarioManagerDbModelProcessorDependenciesCtrlAccess;
            var scenarioManagerContainer = this.ScenarioManagerModelContainer as IApplicationScenarioManagerModelContainer;

            // DbCandidateTestTemplateProcessor set here is what OnModelAvailableForCandidateModels
            // later reads to fetch the candidate template.
            SelectionUnitInfoProcessor = scenarioManagerContainer.DbSelectionUnitInfoProcessor;
            DefaultDbScenarioMountingProcessor = scenarioManagerContainer.DbDefaultScenarioMountingProcessor;
            DbCandidateTestTemplateProcessor = scenarioManagerContainer.DbCandidateTestTemplateProcessor;

            // ConnectModels(this) passes the publisher as the provider of the processors assigned
            // just above, so those assignments must come first.
            scenarioManagerModelContainerForProcessors.DbScenarioManagerMountingDependenciesController.
                ConnectModels(this);

            var shellModel = this.ShellModelContainer as IApplicationCoreShellModelBrowser;
            RunningTestMonitorProcessor = shellModel.RunningTestMonitorProcessor;
            DirectorTestExclusivityMonitorProcessor = shellModel.DirectorTestExclusivityMonitorProcessor;

            scenarioManagerContainer.ScenarioManagerAvailibilityProcessorDependenciesController.
                ConnectModels(this);

            this.OnAppManagerInitializeForProcessors();
        }

        /// <summary>
        /// The derived hook runs first so it can still read the IDs before they are cleared.
        /// </summary>
        protected sealed override void OnBaseAppUninitializeForModelIDs()
        {
            this.OnAppManagerUninitializeForModelIDs();

            RunningTestMonitorID = null;
            DirectorTestExclusivityID = null;
            SelectionUnitInfoID = null;
        }

        /// <summary>
        /// Derived teardown runs first, then the controllers connected during initialization are
        /// disconnected, and the processors are nulled last so nothing still connected holds a live
        /// reference.
        /// </summary>
        protected sealed override void OnBaseAppUninitializeForProcessors()
        {
            this.OnAppManagerUninitializeForProcessors();

            var scenarioManagerContainer = this.ScenarioManagerModelContainer as IApplicationScenarioManagerModelContainer;
            scenarioManagerContainer.ScenarioManagerAvailibilityProcessorDependenciesController.DisconnectModels();

            // The mounting dependencies controller is reached here through the scenario-manager
            // browser for the parent organization, not through ScenarioManagerModelContainer as it
            // was when connecting.
            var scenarioManagerBrowser = this.ClientModelPortal.GetScenarioManagerBrowser(OrganizationID.Parent);
            var scenarioManagerModels = scenarioManagerBrowser.ServiceAccess.ModelContainer as
                                        IApplicationScenarioManagerDbModelProcessorDependenciesCtrlAccess;
            scenarioManagerModels.DbScenarioManagerMountingDependenciesController.DisconnectModels();

            RunningTestMonitorProcessor = null;
            DirectorTestExclusivityMonitorProcessor = null;
            SelectionUnitInfoProcessor = null;
            DefaultDbScenarioMountingProcessor = null;
            DbCandidateTestTemplateProcessor = null;
        }

        protected sealed override void OnBaseAppPostActivate()
        {
            this.OnAppManagerPostActivate();
        }

        /// <summary>
        /// Reads TestPortal and InstrumentModelPublicationFactory, so activation needs
        /// TestPortalAndPublicationFactoryAdded to have fired first; otherwise the first line
        /// throws on a null reference.
        /// </summary>
        protected sealed override void OnBaseAppActivateForModelIDs()
        {
            var scenarioManagerContainer = this.ScenarioManagerModelContainer as IApplicationScenarioManagerModelContainer;

            var testCaseHandler = this.TestPortal.TestCaseHandler;
            this.TestActivationID = InstrumentModelPublicationFactory.CreateModelID(testCaseHandler.TestActivationID);
            // The check comes before the container is first dereferenced below, turning a wrong
            // container type into an ApplicationException with a message instead of a
            // null-reference failure.
            Guard.ThrowIfFalse((scenarioManagerContainer != null), new ApplicationException("Model Container should be of type IApplicationScenarioManagerModelContainer"));

            this.CandidateModelAvailabilityId = ClientModelPublicationFactory.CreateModelID(scenarioManagerContainer.CandidateModelAvailabilityModelContainer.CandidateModelAvailabilitySettingsID);
            this.OnAppManagerActivateForModelIDs();
        }

        /// <summary>
        /// Connects the specialization, candidate-template and save-and-load dependency controllers
        /// to this publisher and picks up the availability-settings and save-and-load operations;
        /// OnBaseAppDeactivateForProcessors disconnects the same three controllers.
        /// </summary>
        protected sealed override void OnBaseAppActivateForProcessors()
        {
            var scenarioManagerModelContainerCandidateTestAccess = this.ScenarioManagerModelContainer as IApplicationScenarioManagerDbCandidateTestTemplateCtrlAccess;
            var scenarioManagerContainer = this.ScenarioManagerModelContainer as IApplicationScenarioManagerModelContainer;

            var scenarioManagerContainerAvailabilityProcessor = scenarioManagerContainer as IApplicationScenarioManagerModelContainer;

            scenarioManagerContainerAvailabilityProcessor.ApplicationScenarioManagerAvailibilityProcessorDependenciesController.
                ConnectSpecializationModels(this);

            Guard.ThrowIfFalse((scenarioManagerContainer != null), new ApplicationException("Model Container should be of type IApplicationScenarioManagerModelContainer"));
            ModelAvailabilitySettingsOperation = scenarioManagerContainer.CandidateModelAvailabilityModelContainer.CandidateModelAvailabilitySettingsCtrl;
            scenarioManagerModelContainerCandidateTestAccess.DbCandidateTestTemplateDependenciesController.ConnectModels(this);

            ClientSaveAndLoadOperation = scenarioManagerContainer.ClientSaveAndLoadOperation;

            var directorModelContainer = this.DirectorModelContainer as IApplicationDirectorModelBrowser;
            directorModelContainer.SaveAndLoadDependenciesController.ConnectModels(this);

            this.OnAppManagerActivateForProcessors();
        }

        #region Publish and Unpublish - Models - for Activate and Deactivate !!! !!! !!! !!! !!! !!! !!!
        /// <summary>
        /// Reverses OnBaseAppActivateForModelIDs: the derived hook sees the IDs before they are set
        /// back to null.
        /// </summary>
        protected sealed override void OnBaseAppDeactivateForModelIDs()
        {
            this.OnAppManagerDeactivateForModelIDs();

            this.CandidateModelAvailabilityId = null;
            this.TestActivationID = null;
        }

        /// <summary>
        /// Disconnects the candidate-template, specialization and save-and-load controllers that
        /// OnBaseAppActivateForProcessors connected.
        /// </summary>
        protected sealed override void OnBaseAppDeactivateForProcessors()
        {
            this.OnAppManagerDeactivateForProcessors();
            this.ModelAvailabilitySettingsOperation = null;

            var scManagerApplicationCand = this.ScenarioManagerModelContainer as
                 IApplicationScenarioManagerDbCandidateTestTemplateCtrlAccess;
            scManagerApplicationCand.DbCandidateTestTemplateDependenciesController.DisconnectModels();

            var scenarioManagerContainer = this.ScenarioManagerModelContainer as IApplicationScenarioManagerModelContainer;
            scenarioManagerContainer.ApplicationScenarioManagerAvailibilityProcessorDependenciesController.
                DisconnectSpecializationModels();

            var directorModelContainer = this.DirectorModelContainer as IApplicationDirectorModelBrowser;
            directorModelContainer.SaveAndLoadDependenciesController.DisconnectModels();

            ClientSaveAndLoadOperation = null;
        }
        #endregion

        #region Master, Device and Topology virtual methods !!! !!! !!! !!! !!! !!!

        protected sealed override void OnBaseAppPostInitialize()
        {
            this.OnAppManagerPostInitialize();
        }

        protected sealed override void OnBaseAppPreDeactivate()
        {
            this.OnAppManagerPreDeactivate();
        }

        protected sealed override void OnBaseAppPostDeactivate()
        {
            this.OnAppManagerPostDeactivate();
        }

        protected sealed override void OnBaseAppPostUninitialize()
        {
            this.OnAppManagerPostUninitialize();
        }

        protected sealed override void OnBaseAppPreActivate()
        {
            this.OnAppManagerPreActivate();
        }

        /// <summary>
        /// The listener is registered before the derived pre-initialize hook, so
        /// candidate-availability callbacks can begin from this point;
        /// DbCandidateTestTemplateProcessor is only set later, in OnBaseAppInitializeForProcessors.
        /// </summary>
        protected sealed override void OnBaseAppPreInitialize()
        {
            this.RegisterAdaptiveContent(m_candidateModelAvailabilityAdaptiveContentController,
               this, null, m_candidateModelAvailabilityAcLayoutListener);

            this.OnAppManagerPreInitialize();
        }

        protected sealed override void OnBaseAppAcquireAndBrowseInstrumentResources()
        {
            this.OnAppManagerAcquireAndBrowseInstrumentResources();
        }

        /// <summary>
        /// Subscribes to the director-resource events before the derived hook;
        /// OnBaseAppCleanupAndReleaseClientResources removes the same two handlers after its own
        /// derived hook.
        /// </summary>
        protected sealed override void OnBaseAppAcquireAndBrowseClientResources()
        {
            m_directorPresentationResources.TestPortalAndPublicationFactoryAdded += Resources_TestPortalAndPublicationFactoryAdded;
            m_directorPresentationResources.RemovingTestPortalAndPublicationFactory += Resources_RemovingTestPortalAndPublicationFactory;

            this.OnAppManagerAcquireAndBrowseClientResources();
        }

        /// <summary>
        /// Releases the portal before the factory, each followed by nulling the matching property;
        /// TestOperation is cleared with the portal because it was read from it.
        /// </summary>
        void Resources_RemovingTestPortalAndPublicationFactory(object sender, EventArgs e)
        {
            m_directorPresentationResources.ReleaseTestPortal();
            TestPortal = null;
            TestOperation = null;

            m_directorPresentationResources.ReleaseInstrumentModelPublicationFactory();
            InstrumentModelPublicationFactory = null;
        }

        /// <summary>
        /// Acquires the factory first, then the portal, and derives TestOperation from the portal
        /// just acquired.
        /// </summary>
        void Resources_TestPortalAndPublicationFactoryAdded(object sender, EventArgs e)
        {
            InstrumentModelPublicationFactory = m_directorPresentationResources.AcquireInstrumentModelPublicationFactory();

            TestPortal = m_directorPresentationResources.AcquireTestPortal();
            TestOperation = this.TestPortal.TestCaseHandler.TestOperationCtrl;
        }

        protected sealed override void OnBaseAppCleanupAndReleaseInstrumentResources()
        {
            this.OnAppManagerCleanupAndReleaseInstrumentResources();
        }

        protected sealed override void OnBaseAppCleanupAndReleaseClientResources()
        {
            this.OnAppManagerCleanupAndReleaseClientResources();

            m_directorPresentationResources.TestPortalAndPublicationFactoryAdded -= Resources_TestPortalAndPublicationFactoryAdded;
            m_directorPresentationResources.RemovingTestPortalAndPublicationFactory -= Resources_RemovingTestPortalAndPublicationFactory;
        }

        #endregion

        #region App / Scenario Manager N E W virtual methods !!! !!! !!! !!! !!! !!! !!!
        /// <summary>
        /// Empty defaults; derived classes override only the steps they need, and each one is
        /// called from the sealed base override with the same suffix.
        /// </summary>
        protected virtual void OnAppManagerInitializeForModelIDs() { }
        protected virtual void OnAppManagerInitializeForProcessors() { }
        protected virtual void OnAppManagerPostActivate() { }
        protected virtual void OnAppManagerActivateForModelIDs() { }
        protected virtual void OnAppManagerActivateForProcessors() { }

        #region Publish and Unpublish - Models - for Activate and Deactivate !!! !!! !!! !!! !!! !!! !!!
        protected virtual void OnAppManagerDeactivateForModelIDs() { }
        protected virtual void OnAppManagerDeactivateForProcessors() { }
        #endregion

        #region Master, Device and Topology virtual methods !!! !!! !!! !!! !!! !!!
        protected virtual void OnAppManagerPostInitialize() { }
        protected virtual void OnAppManagerPreDeactivate() { }
        protected virtual void OnAppManagerPostDeactivate() { }
        protected virtual void OnAppManagerPostUninitialize() { }
        protected virtual void OnAppManagerPreActivate() { }
        protected virtual void OnAppManagerPreInitialize() { }

        protected virtual void OnAppManagerUninitializeForModelIDs() { }
        protected virtual void OnAppManagerUninitializeForProcessors() { }

        protected virtual void OnAppManagerAcquireAndBrowseInstrumentResources() { }
	    protected virtual void OnAppManagerAcquireAndBrowseClientResources() { }

	    protected virtual void OnAppManagerCleanupAndReleaseInstrumentResources() { }
	    protected virtual void OnAppManagerCleanupAndReleaseClientResources() { }

        #endregion
        #endregion

        #region IDbPersistencyBasedScenarioManagerMountingDependenciesProvider Members
        public IDbScenarioMountingProcessor DefaultDbScenarioMountingProcessor { get; private set; }
        /// <summary>
        /// Resolved again on every read through the scenario-manager browser of the parent
        /// organization; nothing is cached.
        /// </summary>
        ISelectionModelListenerRegistration IDbScenarioManagerMountingDependenciesProvider.ScenarioManagerSelectionModelListenerRegistration
        {
            get
            {
                var scenarioManagerBrowser = this.ClientModelPortal.GetScenarioManagerBrowser(OrganizationID.Parent);
                var appScenarioContainer = scenarioManagerBrowser.ServiceAccess.ModelContainer as IUnitSelectionModelBrowser;
                return appScenarioContainer.SelectionModelListenerRegistration;
            }
        }
        #endregion

        #region ICandidateModelAvailabilityAdaptiveContainer Members

        /// <summary>
        /// Does nothing when the content reports no availability, so the flag stays as it was.
        /// Example: publish(false) then unpublish calls neither hook, while publish(true) twice
        /// then unpublish calls the available hook twice and the not-available hook once.
        /// </summary>
        private void OnModelAvailableForCandidateModels(ICandidateModelAvailabilityAdaptiveContent candidateModelAvailabilityAdaptiveContent)
        {
            if (candidateModelAvailabilityAdaptiveContent.CandidateModelAvailability)
            {
                var iCtrlTestTemplateSetup = this.DbCandidateTestTemplateProcessor.GetCandidateTestTemplate();
                OnCandidateModelAvailableForCandidateModels(candidateModelAvailabilityAdaptiveContent, iCtrlTestTemplateSetup);
                m_candidateModelAvailable = true;
            }
        }

        /// <summary>
        /// The flag check keeps an unpublish with no earlier successful "available" call from
        /// reaching the derived hook.
        /// </summary>
        private void OnModelNotAvailableForCandidateModels()
        {
            if (m_candidateModelAvailable)
            {
                OnCandidateModelNotAvailableForCandidateModels();
                m_candidateModelAvailable = false;
            }
        }

        /// <summary>
        /// The candidate template comes from DbCandidateTestTemplateProcessor at the moment
        /// availability is reported.
        /// </summary>
        protected virtual void OnCandidateModelAvailableForCandidateModels(ICandidateModelAvailabilityAdaptiveContent candidateModelAvailabilityAdaptiveContent,
            ICtrlTestTemplateSetup candidateTestTemplateSetup) { }

        protected virtual void OnCandidateModelNotAvailableForCandidateModels() { }

        #endregion

        #region IApplicationScenarioManagerModelContainerEx Members

        public IApplicationDbCandidateTestProcessor DbCandidateTestTemplateProcessor { get; private set; }

        /// <summary>
        /// Reads TestPortal on each call, so it throws on a null reference while no test portal is
        /// held; the cast back to ICtrlTestTemplateSetup is allowed by the constraint on
        /// TCtrlTestTemplateSetup.
        /// </summary>
        public ICtrlTestTemplateSetup CurrentTestTemplateSetup
        {
            get { return (ICtrlTestTemplateSetup)TestPortal.GetCurrentTestTemplateTyped<TCtrlTestTemplateSetup>(); }
        }

        /// <summary>
        /// Set in OnBaseAppActivateForModelIDs and cleared in OnBaseAppDeactivateForModelIDs.
        /// </summary>
        public IModelID CandidateModelAvailabilityId { get; private set; }

        /// <summary>
        /// Valid from OnBaseAppActivateForProcessors until OnBaseAppDeactivateForProcessors.
        /// </summary>
        public IDbCandidateModelAvailabilitySettingsCtrl ModelAvailabilitySettingsOperation { get; private set; }

        #endregion

        #region IApplicationScenarioManagerProviderCtrlAccessProvider Members

        /// <summary>
        /// These processors and IDs are set during initialization and cleared during
        /// uninitialization.
        /// </summary>
        public IDbRunningTestMonitorProcessor RunningTestMonitorProcessor { get; private set; }

        public IModelID RunningTestMonitorID { get; private set; }

        public IDbDirectorTestExclusivityMonitorProcessor DirectorTestExclusivityMonitorProcessor { get; private set; }

        public IModelID DirectorTestExclusivityID { get; private set; }

        public IModelID SelectionUnitInfoID { get; private set; }

        public IDbSelectionUnitInfoProcessor SelectionUnitInfoProcessor { get; private set; }

        /// <summary>
        /// Set and cleared with activation, and built from the test portal's case handler.
        /// </summary>
        public IModelID TestActivationID { get; private set; }

        /// <summary>
        /// Set and cleared together with the save-and-load controller connection during activation
        /// and deactivation.
        /// </summary>
        public IClientSaveAndLoadProcessor ClientSaveAndLoadOperation { get; private set; }

        #endregion

        #region Test Portal Snapshot and Test Operation

        /// <summary>
        /// Exposes the class's TestPortalSnapshotOperation through the explicit interface without
        /// storing a copy.
        /// </summary>
        IDbTestPortalSnapshotProcessor IDbPersistencyBasedScenarioManagerMountingDependenciesProvider.TestPortalSnapshotOperation
        {
            get { return TestPortalSnapshotOperation; }
        }

        /// <summary>
        /// Follows the test portal's lifetime: set in the added handler and nulled in the removing
        /// handler.
        /// </summary>
        public ITestOperationCtrl TestOperation { get; private set; }

        #endregion
    }
}
