/*
 * Publishes the application director's models and, while active, acts as the dependencies provider
 * for scenario activation. It acquires a test portal and an instrument model publication factory
 * from the director resources. On activate it hands the portal's test-ready notifier to the
 * scenario activation processor, and on deactivate and release it undoes these steps in reverse
 * order. Each sealed override of the base lifecycle forwards to a virtual OnApp hook. Where the
 * class does its own work, setup runs before the hook and teardown runs after it, so hooks see
 * acquired resources and a connected provider. Resource acquisition must come before activation,
 * because activation reads TestPortal.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

    public class ApplicationDirectorModelPublisher : BaseApplicationDirectorModelPublisher, ITestPortalScenarioActivationProcessorDependenciesProvider
    {
        /// <summary>
        /// Set when instrument resources are acquired and cleared when they are released; null
        /// outside that span.
        /// </summary>
        protected ICtrlTestPortal TestPortal { get; set; }
        /// <summary>
        /// Kept from the constructor argument and used to acquire and release the portal and the
        /// factory.
        /// </summary>
        protected IApplicationCoreDirectorResources Resources { get; set; }
        protected IModelPublicationFactory InstrumentModelPublicationFactory { get; private set; }

        public ApplicationDirectorModelPublisher(OrganizationID organizationID, 
                                                 IApplicationCoreDirectorResourcesCtrl directorPresentationResources):
            base(organizationID, directorPresentationResources)
        {
            Resources = directorPresentationResources;
        }

        #region BaseApplicationDirectorModelPublisher overrides
        protected sealed override void OnBaseAppInitialize()
        {
            OnAppInitialize();
        }

        protected sealed override void OnBaseAppUninitialize()
        {
            OnAppUninitialize();
        }

        protected sealed override void OnBaseAppPostActivate()
        {
            OnAppPostActivate();
        }

        protected sealed override void OnBaseAppActivate()
        {
            // Depends on TestPortal having already been acquired by
            // OnBaseAppAcquireAndBrowseInstrumentResources.
            TestReadyNotifierOperation = TestPortal.TestReadyNotifier;
            
            // The cast result is used without a check, so the director model container must
            // implement IScenarioActivationProcessorDependenciesCtrlAccess.
            IScenarioActivationProcessorDependenciesCtrlAccess scenarioActivationProcessorDependenciesEmitter
                = DirectorModelContainer as IScenarioActivationProcessorDependenciesCtrlAccess;
            // Passes this publisher as the provider, so the activation processor reads
            // TestReadyNotifierOperation from it; the notifier is set just above so it is ready
            // before connecting.
            scenarioActivationProcessorDependenciesEmitter.DbApplicationScenarioActivationProcessorDependenciesProvider.ConnectModels(this);
            
            OnAppActivate();
        }

        protected sealed override void OnBaseAppDeactivate()
        {
            // Teardown mirrors activation: subclass hook first, then disconnect, then clear the
            // notifier, so the notifier stays set for as long as the processor is connected.
            OnAppDeactivate();
            
            IScenarioActivationProcessorDependenciesCtrlAccess scenarioActivationProcessorDependenciesEmitter
                = DirectorModelContainer as IScenarioActivationProcessorDependenciesCtrlAccess;
            scenarioActivationProcessorDependenciesEmitter.DbApplicationScenarioActivationProcessorDependenciesProvider.DisconnectModels();
            
            TestReadyNotifierOperation = null;
        }

        protected sealed override void OnBaseAppPostInitialize()
        {
            OnAppPostInitialize();
        }

        protected sealed override void OnBaseAppPreDeactivate()
        {
            OnAppPreDeactivate();
        }

        protected sealed override void OnBaseAppPostDeactivate()
        {
            OnAppPostDeactivate();
        }

        protected sealed override void OnBaseAppPostUninitialize()
        {
            OnAppPostUninitialize();
        }

        protected sealed override void OnBaseAppPreActivate()
        {
            OnAppPreActivate();
        }

        protected sealed override void OnBaseAppPreInitialize()
        {
            OnAppPreInitialize();
        }

        protected sealed override void OnBaseAppAcquireAndBrowseInstrumentResources()
        {
            // Acquires the factory before the portal, while the release below goes portal first
            // and factory second; the subclass hook runs only after both are available.
            InstrumentModelPublicationFactory = Resources.AcquireInstrumentModelPublicationFactory();
            TestPortal = Resources.AcquireTestPortal();
            OnAppAcquireAndBrowseInstrumentResources();
        }

        protected sealed override void OnBaseAppAcquireAndBrowseClientResources()
        {
            OnAppAcquireAndBrowseClientResources();
        }

        protected sealed override void OnBaseAppCleanupAndReleaseInstrumentResources()
        {
            // Subclass cleanup runs first, while the portal and the factory are still held.
            OnAppCleanupAndReleaseInstrumentResources();
            Resources.ReleaseTestPortal();
            TestPortal = null;
            Resources.ReleaseInstrumentModelPublicationFactory();
            InstrumentModelPublicationFactory = null;
        }

        protected sealed override void OnBaseAppCleanupAndReleaseClientResources()
        {
            OnAppCleanupAndReleaseClientResources();
        }
        #endregion

        #region IScenarioActivationProcessorDependenciesProvider implementations
        /// <summary>
        /// Non-null only between activate and deactivate; this is the value the connected scenario
        /// activation processor reads.
        /// </summary>
        public ITestReadyNotifier TestReadyNotifierOperation { get; private set; }
        #endregion

        #region Specialization methods for Application BaseApplicationDirectorModelPublisher
        /// <summary>
        /// Empty hooks for subclasses; overriding one needs no call to base.
        /// </summary>
        protected virtual void OnAppInitialize()
        {}
        
        protected virtual void OnAppUninitialize()
        {}
        
        protected virtual void OnAppPostActivate()
        {}
        
        protected virtual void OnAppActivate()
        {}
        
        protected virtual void OnAppDeactivate()
        {}
        
        protected virtual void OnAppPostInitialize()
        {}
        
        protected virtual void OnAppPreDeactivate()
        {}
        
        protected virtual void OnAppPostDeactivate()
        {}
        
        protected virtual void OnAppPostUninitialize()
        {}
        
        protected virtual void OnAppPreActivate()
        {}
        
        protected virtual void OnAppPreInitialize()
        {}
        
        protected virtual void OnAppAcquireAndBrowseInstrumentResources()
        {}
        
        protected virtual void OnAppAcquireAndBrowseClientResources()
        {}
        
        protected virtual void OnAppCleanupAndReleaseInstrumentResources()
        {}
        
        protected virtual void OnAppCleanupAndReleaseClientResources()
        {}
        #endregion
    }
}
