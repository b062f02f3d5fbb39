using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// Forwards every base lifecycle hook to an OnAppManager* virtual method. The base hooks are
    /// sealed, so subclasses override only the virtual methods, which are empty by default.
    /// </summary>
    public class CompatibilityAppScenarioManagerPresentationModelPublisher : BaseApplicationScenarioManagerPresentationModelPublisher, ICompatibleAppScenarioManagerPresentationModelPublisher, IDbCompatibilityAppScenarioManagerMountingDependenciesProvider
    {
        public CompatibilityAppScenarioManagerPresentationModelPublisher(OrganizationID organizationID, ApplicationCoreUnitPresentationFamily presentationFamily,
            IBaseApplicationCoreDirectorResources directorPresentationResources) : base(organizationID, presentationFamily, directorPresentationResources)
        {
        }

        public IDbScenarioMountingProcessor DefaultDbScenarioMountingProcessor { get; private set; }

        #region Framework methods

        protected sealed override void OnBaseAppInitializeForProcessors()
        {
            // The container is assumed to implement this interface. If it does not, the cast
            // yields null and the ConnectModels call below throws.
            var modelContainer = ScenarioManagerModelContainer as ICompatibilityAppScenarioManagerDbModelProcessorDependenciesCtrlAccess;

            DefaultDbScenarioMountingProcessor = (ScenarioManagerModelContainer as IApplicationCoreScenarioManagerModelBrowser).DbDefaultScenarioMountingProcessor;

            // Mounting dependencies are connected before OnAppManagerInitialize runs, so the
            // application hook can rely on them.
            modelContainer.DbScenarioManagerMountingDependenciesController.ConnectModels(this);

            OnAppManagerInitialize();
        }

        protected sealed override void OnBaseAppUninitializeForProcessors()
        {
            // Teardown runs in the reverse order of initialize: the application hook first, then
            // the dependencies are disconnected, then the processor reference is cleared.
            OnAppManagerUninitialize();

            var modelContainer = ScenarioManagerModelContainer as ICompatibilityAppScenarioManagerDbModelProcessorDependenciesCtrlAccess;
            modelContainer.DbScenarioManagerMountingDependenciesController.DisconnectModels();

            DefaultDbScenarioMountingProcessor = null;
        }

        protected sealed override void OnBaseAppPostActivate()
        {
            OnAppManagerPostActivate();
        }

        protected sealed override void OnBaseAppActivateForProcessors()
        {
            OnAppManagerActivate();
        }

        protected sealed override void OnBaseAppDeactivateForProcessors()
        {
            OnAppManagerDeactivate();
        }

        protected sealed override void OnBaseAppPostInitialize()
        {
            OnAppManagerPostInitialize();
        }

        protected sealed override void OnBaseAppPreDeactivate()
        {
            OnAppManagerPreDeactivate();
        }

        protected sealed override void OnBaseAppPostDeactivate()
        {
            OnAppManagerPostDeactivate();
        }

        protected sealed override void OnBaseAppPostUninitialize()
        {
            OnAppManagerPostUninitialize();
        }

        protected sealed override void OnBaseAppPreActivate()
        {
            OnAppManagerPreActivate();
        }

        protected sealed override void OnBaseAppPreInitialize()
        {
            OnAppManagerPreInitialize();
        }

        protected sealed override void OnBaseAppAcquireAndBrowseInstrumentResources()
        {
            OnAppManagerAcquireAndBrowseInstrumentResources(); ;
        }

        protected sealed override void OnBaseAppAcquireAndBrowseClientResources()
        {
            OnAppManagerAcquireAndBrowseClientResources();
        }

        protected sealed override void OnBaseAppCleanupAndReleaseInstrumentResources()
        {
            OnAppManageCleanupAndReleaseInstrumentResources();
        }

        protected sealed override void OnBaseAppCleanupAndReleaseClientResources()
        {
            OnAppManagerCleanupAndReleaseClientResources();
        }

        #endregion

        #region Customized application specific virtual functions

        /// <summary>
        /// Called when the ScenarioManagerInitialize is called after mounting all the scenario processors
        /// </summary>
        protected virtual void OnAppManagerInitialize()
        {
        }

        /// <summary>
        /// Called when the ScenarioManagerPostActivate is called
        /// </summary>
        protected virtual void OnAppManagerPostActivate()
        {
        }

        /// <summary>
        /// called when the ScenarioManagerActivate is called after mounting all the scenario processors. Here the view is created
        /// </summary>
        protected virtual void OnAppManagerActivate()
        {
        }

        /// <summary>
        /// Called when the ScenarioManagerDeactivate is called 
        /// </summary>
        protected virtual void OnAppManagerDeactivate()
        {
        }

        /// <summary>
        /// Called when the ScenarioManagerPostInitialize is called after mounting all scenario processors
        /// </summary>
        protected virtual void OnAppManagerPostInitialize()
        {
        }

        /// <summary>
        /// Called when the ScenarioManagerPreDeactivate is called 
        /// </summary>
        protected virtual void OnAppManagerPreDeactivate()
        {
        }

        /// <summary>
        /// Called when the ScenarioManagerPostDeactivate is called 
        /// </summary>
        protected virtual void OnAppManagerPostDeactivate()
        {
        }

        /// <summary>
        /// Called when the ScenarioManagerPostUninitialize is called 
        /// </summary>
        protected virtual void OnAppManagerPostUninitialize()
        {
        }

        /// <summary>
        /// Called when the ScenarioManagerPreActivate is called 
        /// </summary>
        protected virtual void OnAppManagerPreActivate()
        {
        }

        /// <summary>
        /// Called when the ScenarioManagerPreInitialize is called 
        /// </summary>
        protected virtual void OnAppManagerPreInitialize()
        {
        }

        /// <summary>
        /// Called when the ScenarioManagerUninitialize is called after mounting all the scenario processors
        /// </summary>
        protected virtual void OnAppManagerUninitialize()
        {
        }

        /// <summary>
        /// Called when the ScenarioManagerAcquireAndBrowseInstrumentResources is called 
        /// </summary>
        protected virtual void OnAppManagerAcquireAndBrowseInstrumentResources()
        {
        }

        /// <summary>
        /// Called when the ScenarioManagerAcquireAndBrowseClientResources is called
        /// </summary>
        protected virtual void OnAppManagerAcquireAndBrowseClientResources()
        {
        }

        /// <summary>
        /// Called when the ScenarioManagerCleanupAndReleaseInstrumentResources is called 
        /// </summary>
        protected virtual void OnAppManageCleanupAndReleaseInstrumentResources()
        {
        }

        /// <summary>
        /// Called when the ScenarioManagerCleanupAndReleaseClientResources is called
        /// </summary>
        protected virtual void OnAppManagerCleanupAndReleaseClientResources()
        {
        }
        #endregion

        #region IDbScenarioManagerMountingDependenciesProvider

        ISelectionModelListenerRegistration IDbScenarioManagerMountingDependenciesProvider.ScenarioManagerSelectionModelListenerRegistration
        {
            get
            { 
                // Assumes the container also implements IUnitSelectionModelBrowser. If it does
                // not, this getter throws.
                var unitSelectionModelBrowser = ScenarioManagerModelContainer as IUnitSelectionModelBrowser;
                return unitSelectionModelBrowser.SelectionModelListenerRegistration;
            }
        }

        #endregion
    }

}
