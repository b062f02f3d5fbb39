/*
 * Model container for a compatibility scenario. Initialize creates a scenario mounting processor
 * and a scenario manager availability processor, and uninitialize runs the subclass hook before
 * dropping both. The remaining lifecycle steps, including child registration, are sealed and
 * forwarded to empty virtual hooks, while initialize and uninitialize stay overridable. Each
 * processor is then handed out under several interface types, so callers working with mounting,
 * availability or dependency control all reach the same two objects.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Ethernet.Framework
{
	
	public class CompatibilityAppScenarioModelContainer : BaseApplicationScenarioModelContainer, ICompatibleAppScenarioModelContainer
	{
		#region fields/variables
		
		/// <summary>
		/// Both fields are set only in OnBaseAppModelContainerInitialize and reset to null in
		/// OnBaseAppModelContainerUninitialize, so every accessor returns null outside that window.
		/// </summary>
		private IDbProtocolInstrumentBasedScenarioMountingProcessor		m_dbScenarioMountingProcessor;
		private IDbCompatibilityAppScenarioManagerAvailibilityProcessor m_scenarioManagerAvailibilityProcessor;
		
		#endregion
		
        #region constructors (default & overloaded)

        public CompatibilityAppScenarioModelContainer()
        {
        }

        public CompatibilityAppScenarioModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory)
            : base(organizationID, factory)
        {
        }

        #endregion

      	#region framework event redirectors
        
		protected override void OnBaseAppModelContainerInitialize()
		{
			// Both processors are created without an organization argument, unlike the mounting
			// processor in the scenario manager container.
			m_dbScenarioMountingProcessor =
				CreateDbProcessor<IDbProtocolInstrumentBasedScenarioMountingProcessor>();
			
			m_scenarioManagerAvailibilityProcessor =
				CreateDbProcessor<IDbCompatibilityAppScenarioManagerAvailibilityProcessor>();
			
			// Runs after both processors exist, so a subclass hook can use the accessors below.
			OnAppModelContainerInitialize();
		}

        protected override void OnBaseAppModelContainerUninitialize()
        {
            // Subclass teardown runs while the processors are still reachable, and the references
            // are cleared only afterwards.
            OnAppModelContainerUninitialize();

            m_dbScenarioMountingProcessor = null;

            m_scenarioManagerAvailibilityProcessor = null;
        }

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
        /// Child registration follows the same sealed-redirect pattern, giving subclasses the
        /// OnAppModelContainerRegisterChildren hook instead of the base override.
        /// </summary>
        protected sealed override void OnBaseAppModelContainerRegisterChildren()
        {
            OnAppModelContainerRegisterChildren();
        }

        [CoverageExclude]
        protected virtual void OnAppModelContainerRegisterChildren() { }
        #endregion

        #region member functions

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
        
        #endregion

        #region ICompatibleAppScenarioModelContainer implementation
        
        /// <summary>
        /// Returns the protocol-instrument mounting processor typed as the base mounting interface
        /// that the overridden property declares.
        /// </summary>
        public override IDbScenarioMountingProcessor DbScenarioMountingProcessor
        {
        	get { return m_dbScenarioMountingProcessor; }
        }
        
        public IDbModelProcessorDependenciesController<IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider> DbScenarioMountingDependenciesController
        {
        	// There is no cast here, so the code compiles only because the mounting processor
        	// interface inherits this dependencies controller interface.
        	get { return m_dbScenarioMountingProcessor; }
        }
        
        public IDbApplicationScenarioManagerAvailibilityProcessor<ICompatibilityAppScenarioManagerAvailibilityProcessorModelProvider> ApplicationScenarioManagerAvailibilityProcessorDependenciesController
        {
        	// The explicit cast is checked at run time. If the availability processor does not
        	// implement the generic availability interface with this model provider,
        	// InvalidCastException is thrown, and a null field yields null.
        	get { return (IDbApplicationScenarioManagerAvailibilityProcessor<ICompatibilityAppScenarioManagerAvailibilityProcessorModelProvider>)m_scenarioManagerAvailibilityProcessor; }
        }
        
        public IDbCompatibilityAppScenarioManagerAvailibilityProcessor ScenarioManagerAvailibilityProcessor
        {
        	get { return m_scenarioManagerAvailibilityProcessor; }
        }

        public IDbModelProcessorDependenciesController<IScenarioManagerAvailibilityProcessorModelProvider> ScenarioManagerAvailibilityProcessorDependenciesController
        {
        	// The same availability processor as the two properties above, returned without a cast
        	// because its interface inherits this controller type.
        	get { return m_scenarioManagerAvailibilityProcessor; }
        }
        #endregion
    }
}
