/*
 * Holds the application director's models. It registers a logger model container as a named child,
 * creates a save-and-load database processor during initialization, and drops that processor on
 * uninitialization. The one processor is exposed through two interface views. Each sealed
 * lifecycle override inherited from the base class forwards to a matching virtual
 * OnAppModelContainer hook, so subclasses can extend the lifecycle but cannot skip the processor
 * setup and teardown. Initialize creates the processor before running its hook, and Uninitialize
 * runs its hook before clearing the processor, so subclass initialize and uninitialize hooks both
 * see a live processor.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Client.TestCaseHandler;

    public class ApplicationDirectorModelContainer : BaseApplicationDirectorModelContainer, IApplicationDirectorModelContainer
    {
        /// <summary>
        /// Key shared by the constructor's registration and the LoggerModelContainer lookup; the
        /// two must match for the getter to find the child.
        /// </summary>
        private const string m_loggerModelContainerName = "LoggerModelContainer";
        /// <summary>
        /// Set only between Initialize and Uninitialize and null before and after; both public
        /// processor properties read it.
        /// </summary>
        private IDbSaveAndLoadProcessor m_saveAndLoadProcessor;
    
        /// <summary>
        /// Looks the logger up by key on each read and hands the container out through its browser
        /// interface.
        /// </summary>
        public ILoggerModelBrowser LoggerModelContainer
        {
            get
            {
                return GetChildModelContainer<ILoggerModelContainer>(m_loggerModelContainerName);
            }
        }

        /// <summary>
        /// Registers no logger child, so only containers built with the three-argument constructor
        /// have one under the key.
        /// </summary>
        public ApplicationDirectorModelContainer()
        {
        }
        
        public ApplicationDirectorModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory, ILoggerModelContainer loggerModelContainer)
            :base(organizationID, factory)
        {
            RegisterChild(m_loggerModelContainerName, loggerModelContainer);
        }
        
        [CoverageExcludeAttribute]
        protected sealed override void OnBaseAppModelContainerPreInitialize()
        {
            OnAppModelContainerPreInitialize(); // Must be the first called below
        }
        
        [CoverageExcludeAttribute]
        protected sealed override void OnBaseAppModelContainerInitialize()
        {
            // Created before the subclass hook so OnAppModelContainerInitialize can already use
            // SaveAndLoadProcessor.
            m_saveAndLoadProcessor = CreateDbProcessor<IDbSaveAndLoadProcessor>();

            OnAppModelContainerInitialize(); // Must be the last called below
        }
        
        [CoverageExcludeAttribute]
        protected sealed override void OnBaseAppModelContainerUninitialize()
        {
            OnAppModelContainerUninitialize(); // Must be the first called below

            // Cleared only after the hook, so subclass uninitialize code can still reach the
            // processor; from here on both processor properties return null.
            m_saveAndLoadProcessor = null;
        }
        
        [CoverageExcludeAttribute]
        protected sealed override void OnBaseAppModelContainerPostUninitialize()
        {
            OnAppModelContainerPostUninitialize(); // Must be the last called below
        }
        
        [CoverageExcludeAttribute]
        protected sealed override void OnBaseAppModelContainerPreActivate()
        {
            OnAppModelContainerPreActivate(); // Must be the first called below
        }
        
        [CoverageExcludeAttribute]
        protected sealed override void OnBaseAppModelContainerActivate()
        {
            OnAppModelContainerActivate(); // Must be the last called below
        }
        
        [CoverageExcludeAttribute]
        protected sealed override void OnBaseAppModelContainerDeactivate()
        {
            OnAppModelContainerDeactivate(); // Must be the first called below
        }
        
        [CoverageExcludeAttribute]
        protected sealed override void OnBaseAppModelContainerPostDeactivate()
        {
            OnAppModelContainerPostDeactivate(); // Must be the last called below
        }
        
        /// <summary>
        /// Empty hooks; a subclass overrides only the stages it needs, and skipping the base call
        /// loses nothing because these bodies are empty.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnAppModelContainerPreInitialize() 
        {
        }
        
        [CoverageExcludeAttribute]
        protected virtual void OnAppModelContainerInitialize()
        {
        }
        
        [CoverageExcludeAttribute]
        protected virtual void OnAppModelContainerUninitialize()
        {
        }
        
        [CoverageExcludeAttribute]
        protected virtual void OnAppModelContainerPostUninitialize()
        {
        }
        
        [CoverageExcludeAttribute]
        protected virtual void OnAppModelContainerPreActivate()
        {
        }
        
        [CoverageExcludeAttribute]
        protected virtual void OnAppModelContainerActivate()
        {
        }
        
        [CoverageExcludeAttribute]
        protected virtual void OnAppModelContainerDeactivate() {}
        
        [CoverageExcludeAttribute]
        protected virtual void OnAppModelContainerPostDeactivate() {}

        [CoverageExcludeAttribute]
        protected virtual void OnAppModelContainerRegisterChildren() {}

        #region IApplicationDirectorModelContainer Members

        /// <summary>
        /// Gets the save and load processor interface.
        /// </summary>
        /// <value>The save and load processor.</value>
        public IDbSaveAndLoadProcessor SaveAndLoadProcessor
        {
            get { return m_saveAndLoadProcessor;  }
        }
        
        /// <summary>
        /// Gets the save and load processor dependencies controller.
        /// </summary>
        /// <value>The save and load dependencies controller.</value>
        public IDbModelProcessorDependenciesController<IDbSaveAndLoadProcessorDependenciesProvider> 
            SaveAndLoadDependenciesController
        {
            // Returns the same object as SaveAndLoadProcessor, seen as its dependencies
            // controller, so it is likewise null outside the initialized span.
            get { return m_saveAndLoadProcessor; }
        }

        #endregion
    }
}
