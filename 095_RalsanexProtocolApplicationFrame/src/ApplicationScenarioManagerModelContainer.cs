/*
 * Holds one organization's scenario-manager db object processors and hands them out under the
 * interfaces that consumers read. The constructor registers two child model containers under fixed
 * names. Initialization creates the global injection db object controller and four processors.
 * Uninitialization gives derived classes their turn and then clears the fields. The remaining base
 * lifecycle steps are sealed here and forwarded to empty virtual hooks, so subclasses extend the
 * container only through those hooks.
 */
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Framework
{
    public class ApplicationScenarioManagerModelContainer : BaseApplicationScenarioManagerModelContainer, 
                                          IApplicationScenarioManagerModelContainer,
                                          // Its mounting dependencies controller, which ApplicationScenarioManagerPresentationModelPublisher reads through it.
                                          IApplicationScenarioManagerDbModelProcessorDependenciesCtrlAccess,
                                          // Its candidate test template controller, read the same way on activation.
                                          IApplicationScenarioManagerDbCandidateTestTemplateCtrlAccess,
                                          // The browser its scenarios' publishers read the global injection through.
                                          IApplicationScenarioManagerModelBrowser
    {
        /// <summary>
        /// Name under which the global injection db object is created at initialization and later
        /// looked up by GlobalInjectionID; both uses read this constant, so they cannot drift
        /// apart.
        /// </summary>
        private const string m_globalInjectionName = "GlobalInjectionId";
        /// <summary>
        /// Registration key shared by the constructor and the
        /// CandidateModelAvailabilityModelContainer property; the two must use the same string for
        /// the lookup to reach the registered child.
        /// </summary>
        private const string m_candidateAvailabilityModelContainerName = "CandidateModelAvailabilityModelContainer";
        /// <summary>
        /// Registration key shared by the constructor and TestCaseHandlerModelBrowser, kept matched
        /// the same way.
        /// </summary>
        private const string m_testCaseHandlerModelContainerName = "TestCaseHandlerModelContainer";
        

        /// <summary>
        /// Each processor field is null from construction until initialization and is reset to null
        /// on uninitialization; the public properties return these fields directly, with no null
        /// check.
        /// </summary>
        private IDbPersistencyBasedScenarioManagerMountingProcessor m_dbScenarioManagerMountingProcessor;
        private IApplicationDbCandidateTestProcessor m_dbApplicationCandidateTestTemplateProcessor;
        private IDbScenarioManagerAvailibilityProcessor m_scenarioManagerAvailibilityProcessor;
        private IDbGlobalInjectionProcessor m_globalInjectionProcessor;

        /// <summary>
        /// Registers no child containers and passes nothing to the base constructor; the two
        /// child-container properties read names that only the other constructor registers.
        /// </summary>
        public ApplicationScenarioManagerModelContainer()
        {
        }

        /// <summary>
        /// Both children are checked before either is registered, so a failing check on the second
        /// argument happens before the first child is added.
        /// </summary>
        public ApplicationScenarioManagerModelContainer(OrganizationID organizationID,
            IDbObjectProcessorFactory factory,
            ICandidateModelAvailabilityModelContainer candidateModelAvailabilityModelContainer,
            ITestCaseHandlerModelContainer testCaseHandlerModelContainer)
            : base(organizationID, factory)
        {
            Guard.ThrowIfParamNull(candidateModelAvailabilityModelContainer, "modelAvailabilityModelContainer");
            Guard.ThrowIfParamNull(testCaseHandlerModelContainer, "testCaseHandlerModelContainer");
            RegisterChild(m_candidateAvailabilityModelContainerName, candidateModelAvailabilityModelContainer);
            RegisterChild(m_testCaseHandlerModelContainerName, testCaseHandlerModelContainer);
        }

        /// <summary>
        /// Creates the global injection controller first, then the mounting, candidate test,
        /// availability and save-and-load processors, and calls the derived hook last, so an
        /// OnAppModelContainerInitialize override can already read every processor property.
        /// </summary>
        protected sealed override void OnBaseAppModelContainerInitialize()
        {
            // Create the global injection db object and register it.
            m_globalInjectionProcessor = CreateDbObjectController<IDbGlobalInjectionProcessor, IDbGlobalInjection, DbGlobalInjection>(
                            m_globalInjectionName, DbObjectPersistencyDescription.PersistableAndPortable);

            // create db object processors.
            m_dbScenarioManagerMountingProcessor = CreateDbProcessor<IDbPersistencyBasedScenarioManagerMountingProcessor, OrganizationID>(OrganizationID);
            // Like the mounting processor, this one receives the OrganizationID given to the base
            // constructor; the availability and save-and-load processors are created without
            // arguments.
            m_dbApplicationCandidateTestTemplateProcessor = CreateDbProcessor<IApplicationDbCandidateTestProcessor, OrganizationID>(OrganizationID);
            m_scenarioManagerAvailibilityProcessor = CreateDbProcessor<IDbScenarioManagerAvailibilityProcessor>();
            // The setter is private, so this assignment and the reset on uninitialization are the
            // only places the class sets this property.
            ClientSaveAndLoadOperation = CreateDbProcessor<IClientSaveAndLoadProcessor>();

            OnAppModelContainerInitialize();
        }

        /// <summary>
        /// Runs the derived hook before clearing the fields, so an override can still use the
        /// processors while releasing its own; reversing the order would hand it nulls.
        /// </summary>
        protected sealed override void OnBaseAppModelContainerUninitialize()
        {

            // Let derive classes remove their processors.
            this.OnAppModelContainerUninitialize();

            // Only the field references are dropped here; this method does nothing else to the
            // processors or the global injection db object.
            m_dbScenarioManagerMountingProcessor = null;
            m_scenarioManagerAvailibilityProcessor = null;
            ClientSaveAndLoadOperation = null;
            m_globalInjectionProcessor = null;
            m_dbApplicationCandidateTestTemplateProcessor = null;
        }

        /// <summary>
        /// Each sealed override below forwards to one virtual hook of the matching phase; sealing
        /// means further subclasses cannot replace these steps and must use the OnAppModelContainer
        /// hooks instead.
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnBaseAppModelContainerPreInitialize()
        {
            OnAppModelContainerPreInitialize();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppModelContainerPostUninitialize()
        {
            OnAppModelContainerPostUninitialize();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppModelContainerPreActivate()
        {
            OnAppModelContainerPreActivate();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppModelContainerActivate()
        {
            OnAppModelContainerActivate();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppModelContainerDeactivate()
        {
            OnAppModelContainerDeactivate();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppModelContainerPostDeactivate()
        {
            OnAppModelContainerPostDeactivate();
        }

        /// <summary>
        /// The hooks are empty, so overrides need not call the base implementation.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppModelContainerPreInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppModelContainerInitialize()
        {
        }


        [CoverageExclude]
        protected virtual void OnAppModelContainerUninitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppModelContainerPostUninitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppModelContainerPreActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppModelContainerActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppModelContainerDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppModelContainerPostDeactivate()
        {
        }

        /// <summary>
        /// This property returns our processor.
        /// </summary>
        public sealed override IDbScenarioManagerMountingProcessor DbScenarioManagerMountingProcessor
        {
            get { return m_dbScenarioManagerMountingProcessor; }
        }

        /// <summary>
        /// This property returns the dependencies controller for our processor.
        /// </summary>
        public IDbModelProcessorDependenciesController<IDbPersistencyBasedScenarioManagerMountingDependenciesProvider> DbScenarioManagerMountingDependenciesController
        {
            // Returns the same object as DbScenarioManagerMountingProcessor; the implicit
            // conversion compiles only because the mounting processor type is also this
            // dependencies-controller type.
            get { return m_dbScenarioManagerMountingProcessor; }
        }

        public IDbModelProcessorDependenciesController<IApplicationDbCandidateTestProcessorDependenciesProvider> DbCandidateTestTemplateDependenciesController
        {
            // Returns the same object as DbCandidateTestTemplateProcessor, viewed as its
            // dependencies controller.
            get { return m_dbApplicationCandidateTestTemplateProcessor; }
        }

        #region IGlobalInjectionModelBrowser Members

        /// <summary>
        /// This property retuns the global injection id.
        /// </summary>
        public IDbObjectID GlobalInjectionID
        {
            // Resolves the ID by the name used at creation rather than through the processor
            // field.
            get { return GetObjectID(m_globalInjectionName); }
        }

        /// <summary>
        /// This property returns the global injection processor.
        /// </summary>
        public IDbGlobalInjectionProcessor GlobalInjectionProcessor
        {
            get { return m_globalInjectionProcessor; }
        }

        /// <summary>
        /// This property returns the global injection dependencies controller.
        /// </summary>
        public IDbModelProcessorDependenciesController<IDbGlobalInjectionProcessorDependenciesProvider>
            GlobalInjectionDependenciesController
        {
            // Returns the same object as GlobalInjectionProcessor, viewed as its dependencies
            // controller.
            get { return m_globalInjectionProcessor; }
        }

        #endregion

        #region IScenarioManagerMountingModelBrowser Members

        public ICandidateModelAvailabilityModelContainer CandidateModelAvailabilityModelContainer
        {
            get 
            { 
                // Resolves the child by the name the constructor registered it under.
                return GetChildModelContainer<ICandidateModelAvailabilityModelContainer>
                            (m_candidateAvailabilityModelContainerName); 
            }
        }

        /// <summary>
        /// This property returns the candidate test template db object processor.
        /// </summary>
        public IApplicationDbCandidateTestProcessor DbCandidateTestTemplateProcessor 
        {
            get { return m_dbApplicationCandidateTestTemplateProcessor; }
        }

        /// <summary>
        /// This property returns our processor.
        /// </summary>
        public IDbApplicationScenarioManagerAvailibilityProcessor<IApplicationScenarioManagerAvailibilityProcessorModelProvider> 
            ApplicationScenarioManagerAvailibilityProcessorDependenciesController
        {
            get
            {
                // Unlike its neighbours, this getter uses an explicit cast. The availability
                // processor created at initialization must also implement this generic interface,
                // or the getter throws InvalidCastException. A null field comes back as null.
                return (IDbApplicationScenarioManagerAvailibilityProcessor<IApplicationScenarioManagerAvailibilityProcessorModelProvider>)
                    m_scenarioManagerAvailibilityProcessor;
            }
        }

        /// <summary>
        /// This property returns the dependencies controller for our processor.
        /// </summary>
        public IDbModelProcessorDependenciesController<IScenarioManagerAvailibilityProcessorModelProvider> ScenarioManagerAvailibilityProcessorDependenciesController
        {
            // Returns the same availability processor field, converted implicitly to its
            // dependencies-controller interface.
            get { return m_scenarioManagerAvailibilityProcessor; }
        }

        public IClientSaveAndLoadProcessor ClientSaveAndLoadOperation { get; private set; }

        #endregion

        #region ITestCaseHandlerModelBrowser Members

        public ITestCaseHandlerModelBrowser TestCaseHandlerModelBrowser 
        {
            get 
            {
                // The child is fetched as its container interface and returned as the browser
                // interface, which the container type must extend for this to compile.
                return GetChildModelContainer<ITestCaseHandlerModelContainer>(m_testCaseHandlerModelContainerName);
            }
        }

        #endregion
    }
}
