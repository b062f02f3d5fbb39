/*
 * Scenario model container that creates a persistency-based scenario-mounting processor when it
 * initializes and drops it when it uninitializes. Every other lifecycle step of the base is sealed
 * and forwarded unchanged to an empty virtual OnAppModelContainer hook. The same processor
 * instance is exposed both as the mounting processor and as its dependencies controller.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Framework
{
    public class ApplicationScenarioModelContainer : BaseApplicationScenarioModelContainer, IApplicationScenarioModelContainer, IApplicationScenarioDbModelProcessorDependenciesControllerAccess
    {
        /// <summary>
        /// This constructor does not pass an organization ID or processor factory to the base; the
        /// processor creation in initialize goes through CreateDbProcessor either way.
        /// </summary>
        public ApplicationScenarioModelContainer() { }

        public ApplicationScenarioModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory)
            : base(organizationID, factory)
        {}

        /// <summary>
        /// The processor is created before the derived hook, so the overriding code can already use
        /// DbScenarioMountingProcessor.
        /// </summary>
        protected override void OnBaseAppModelContainerInitialize()
        {
            m_dbScenarioMountingProcessor = this.CreateDbProcessor<IDbPersistencyBasedScenarioMountingProcessor>();

            this.OnAppModelContainerInitialize();
        }

        /// <summary>
        /// The derived hook runs while the processor still exists; afterwards both properties
        /// return null.
        /// </summary>
        protected override void OnBaseAppModelContainerUninitialize()
        {
            this.OnAppModelContainerUninitialize();

            m_dbScenarioMountingProcessor = null;
        }
        
        [CoverageExclude]
        protected sealed override void OnBaseAppModelContainerPreInitialize() { this.OnAppModelContainerPreInitialize(); }
        [CoverageExclude]
        protected sealed override void OnBaseAppModelContainerPostUninitialize() { this.OnAppModelContainerPostUninitialize(); }
        [CoverageExclude]
        protected sealed override void OnBaseAppModelContainerPreActivate() { this.OnAppModelContainerPreActivate(); }
        [CoverageExclude]
        protected sealed override void OnBaseAppModelContainerActivate() { this.OnAppModelContainerActivate(); }
        [CoverageExclude]
        protected sealed override void OnBaseAppModelContainerDeactivate() { this.OnAppModelContainerDeactivate(); }
        [CoverageExclude]
        protected sealed override void OnBaseAppModelContainerPostDeactivate() { this.OnAppModelContainerPostDeactivate(); }
        protected sealed override void OnBaseAppModelContainerRegisterChildren() { this.OnAppModelContainerRegisterChildren(); }

        [CoverageExclude]
        protected virtual void OnAppModelContainerRegisterChildren() { }
        [CoverageExclude]
        protected virtual void OnAppModelContainerPreInitialize() { }
        [CoverageExclude]
        protected virtual void OnAppModelContainerInitialize() { }
        [CoverageExclude]
        protected virtual void OnAppModelContainerUninitialize() { }
        [CoverageExclude]
        protected virtual void OnAppModelContainerPostUninitialize() { }
        [CoverageExclude]
        protected virtual void OnAppModelContainerPreActivate() { }
        [CoverageExclude]
        protected virtual void OnAppModelContainerActivate() { }
        [CoverageExclude]
        protected virtual void OnAppModelContainerDeactivate() { }
        [CoverageExclude]
        protected virtual void OnAppModelContainerPostDeactivate() { }

        #region IDbScenarioManagerMountingDependenciesProvider Members
        /// <summary>
        /// Null before initialization and after uninitialization, and so are both properties that
        /// read it.
        /// </summary>
        private IDbPersistencyBasedScenarioMountingProcessor m_dbScenarioMountingProcessor;
        public override IDbScenarioMountingProcessor DbScenarioMountingProcessor { get { return m_dbScenarioMountingProcessor; } }
        
        #endregion

        #region IApplicationScenarioDbModelProcessorDependenciesControllerAccess Members

        /// <summary>
        /// Returns the same object as DbScenarioMountingProcessor, seen through its
        /// dependencies-controller interface; callers who connect models here are connecting them
        /// to that processor.
        /// </summary>
        public IDbModelProcessorDependenciesController<IDbPersistencyBasedScenarioMountingProcessorModelProvider>
            DbScenarioMountingDependenciesController
        {
            get { return m_dbScenarioMountingProcessor; }
        }

        #endregion
    }
}
