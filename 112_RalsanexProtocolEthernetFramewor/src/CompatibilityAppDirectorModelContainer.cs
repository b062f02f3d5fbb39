/*
 * Model container for the compatibility director. On initialize it creates two database
 * processors, one for configuration load operations and one for scenario manager availability
 * monitoring, and it exposes them through several interface views. Each base lifecycle step is
 * sealed here and forwarded to an empty virtual hook, so subclasses extend behaviour through the
 * OnAppModelContainer methods. The processors exist only between initialize and uninitialize, and
 * outside that window every accessor returns null.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Ethernet.Framework
{
	
	public class CompatibilityAppDirectorModelContainer : BaseApplicationDirectorModelContainer, ICompatibilityAppDirectorModelContainer
    {
    	#region fields/variables
    	
    	/// <summary>
    	/// Set in OnBaseAppModelContainerInitialize and cleared in
    	/// OnBaseAppModelContainerUninitialize, so it is null before the first initialize and after
    	/// teardown.
    	/// </summary>
    	private IDbDirectorConfigurationLoadOperationManagerProcessor		m_configurationLoadOperationManagerProcessor;
    	private IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor	m_scenarioManagerAvailibilityCriteriaMonitoringProcessor;
    	
    	#endregion

        #region constructors (default & overloaded)

        /// <summary>
        /// There are two construction paths: this one passes nothing to the base, and the overload
        /// below hands the organization id and processor factory to it.
        /// </summary>
        public CompatibilityAppDirectorModelContainer()
        {
        }

        public CompatibilityAppDirectorModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory)
            : base(organizationID, factory)
        {
        }

        #endregion
        
        #region framework event redirectors

        [CoverageExclude]
        protected sealed override void OnBaseAppModelContainerPreInitialize()
        {
        	OnAppModelContainerPreInitialize();
        }
        
        [CoverageExclude]
    	protected sealed override void OnBaseAppModelContainerInitialize()
    	{
    		// Processors are created before the subclass hook runs, so an override of
    		// OnAppModelContainerInitialize can already read them through the properties below.
    		m_configurationLoadOperationManagerProcessor =
    			CreateDbProcessor<IDbDirectorConfigurationLoadOperationManagerProcessor>();
    			
    		m_scenarioManagerAvailibilityCriteriaMonitoringProcessor =
    			CreateDbProcessor<IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor>();
    			
    		OnAppModelContainerInitialize();
    	}
        
        [CoverageExclude]
        protected sealed override void OnBaseAppModelContainerUninitialize()
        {
            // The subclass hook runs first, while both processors are still set, and only then are
            // the references dropped. In the reverse order the hook would see nulls.
            OnAppModelContainerUninitialize();
            
            m_scenarioManagerAvailibilityCriteriaMonitoringProcessor = null;
            m_configurationLoadOperationManagerProcessor = null;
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

        #region ICompatibilityAppDirectorModelsBrowser implementation

        /// <summary>
        /// Explicit interface implementation, so this getter is reachable only through an
        /// ICompatibilityAppDirectorModelsBrowser reference, not through the class type.
        /// </summary>
        IDbDirectorConfigurationLoadOperationManagerProcessor ICompatibilityAppDirectorModelsBrowser.DirConfigLoadOperationMgrProcessor
        {
        	get { return m_configurationLoadOperationManagerProcessor; }
        }
        
        #endregion
        
        #region IDbScenarioManagerAvailibilityCriteriaMonitoringProcessorDependenciesCtrlAccess implementation

        public IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor ScenarioManagerAvailibilityCriteriaMonitoringProcessor
        {
        	get { return m_scenarioManagerAvailibilityCriteriaMonitoringProcessor; }
        }

        public IScenarioManagerAvailibilityCriteriaListenerRegistration ScenarioManagerAvailibilityCriteriaListenerRegistration
        {
        	// Returns the monitoring processor viewed as a listener registration. The explicit
        	// cast throws InvalidCastException at run time if the processor does not implement
        	// that interface, and it yields null while the field is null.
        	get { return (IScenarioManagerAvailibilityCriteriaListenerRegistration)m_scenarioManagerAvailibilityCriteriaMonitoringProcessor; }
        }

        public IDbModelProcessorDependenciesController<IDbScenarioManagerAvailibilityCriteriaMonitoringProcessorModelProvider> ScenarioManagerAvailibilityCriteriaMonitoringProcessorDependencyProvider
        {
        	// Another view of the same monitoring processor, with the same run-time cast rule as
        	// the listener registration above.
        	get { return (IDbModelProcessorDependenciesController<IDbScenarioManagerAvailibilityCriteriaMonitoringProcessorModelProvider>)m_scenarioManagerAvailibilityCriteriaMonitoringProcessor; }
        }
        
        #endregion
    }
}
