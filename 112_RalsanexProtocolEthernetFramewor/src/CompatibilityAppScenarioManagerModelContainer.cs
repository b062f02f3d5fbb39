/*
 * Model container for the compatibility scenario manager. Initialize creates one mounting
 * processor, passing this container's OrganizationID, and uninitialize clears it after the
 * subclass hook has run. The other lifecycle steps are sealed pass-throughs to empty virtual
 * hooks, while initialize and uninitialize stay overridable. The single processor is handed out
 * under two property types: the base mounting processor and its dependencies controller.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Ethernet.Framework
{
	
	public class CompatibilityAppScenarioManagerModelContainer : BaseApplicationScenarioManagerModelContainer, ICompatibilityAppScenarioManagerModelContainer
    {
    	#region fields/variables
    	
    	/// <summary>
    	/// Holds the processor only between initialize and uninitialize, so both properties return
    	/// null outside that window.
    	/// </summary>
    	private IDbCompatibilityAppScenarioManagerMountingProcessor m_dbScenarioManagerMountingProcessor;
    	
    	#endregion

        #region constructors (default & overloaded)

        public CompatibilityAppScenarioManagerModelContainer()
        {
        }

        public CompatibilityAppScenarioManagerModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory)
            : base(organizationID, factory)
        {
        }

        #endregion

      	#region framework event redirectors
        
    	/// <summary>
    	/// Not sealed, unlike the other redirectors. An override that skips this body leaves the
    	/// processor null and the hook uncalled.
    	/// </summary>
    	protected override void OnBaseAppModelContainerInitialize()
    	{
    		// The container's own OrganizationID is passed into the processor creation call,
    		// unlike the parameterless creations in the other containers.
    		m_dbScenarioManagerMountingProcessor =
    			CreateDbProcessor<IDbCompatibilityAppScenarioManagerMountingProcessor, OrganizationID>(OrganizationID);
    		
    		OnAppModelContainerInitialize();
    	}

        protected override void OnBaseAppModelContainerUninitialize()
        {
            // The hook runs first and the field is cleared afterwards, so subclass teardown can
            // still reach the processor.
            OnAppModelContainerUninitialize();

            m_dbScenarioManagerMountingProcessor = null;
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

        #region ICompatibilityAppScenarioManagerModelContainer implementation
        
        /// <summary>
        /// Overrides the base property but returns the compatibility-specific processor, typed as
        /// the base mounting interface.
        /// </summary>
        public override IDbScenarioManagerMountingProcessor DbScenarioManagerMountingProcessor
        {
        	get { return m_dbScenarioManagerMountingProcessor; }
        }
        
        public IDbModelProcessorDependenciesController<IDbCompatibilityAppScenarioManagerMountingDependenciesProvider> DbScenarioManagerMountingDependenciesController
        {
        	// Returned without a cast, which compiles only because the compatibility mounting
        	// processor interface inherits this controller interface. Both properties hand out the
        	// same object.
        	get { return m_dbScenarioManagerMountingProcessor; }
        }
        
        #endregion
    }
}
