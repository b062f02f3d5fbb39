/*
 * Top layer of the shell presentation model publisher chain, which application shells derive from.
 * Each lifecycle phase the base class raises (initialize, activate, deactivate, uninitialize, with
 * pre and post steps and separate model ID and processor steps) reaches a sealed override that
 * forwards it to an empty OnAppShell virtual hook. The factory default settings controller is
 * started and stopped by the base class before the matching hook here runs. The explicit interface
 * members at the end expose the inherited shell initialization settings ID and processor through
 * the factory default settings provider interfaces.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Framework
{
    public class ApplicationShellPresentationModelPublisher : BaseApplicationShellPresentationModelPublisher, IApplicationShellPresentationModelPublisher
    {
        #region Construction

        /// <summary>
        /// All four arguments go to the base; the base keeps the controller, and this layer holds
        /// no state of its own.
        /// </summary>
        public ApplicationShellPresentationModelPublisher(
                                                            OrganizationID organizationID,
                                                            ApplicationCoreUnitPresentationFamily presentationFamily,
                                                            IApplicationCoreShellResourcesCtrl shellPresentationResources,
                                                            IFactoryDefaultSettingsAdaptiveContentModelController factoryDefaultSettingsAdaptiveContentModelController
                                                         ) : base(organizationID, presentationFamily, shellPresentationResources, factoryDefaultSettingsAdaptiveContentModelController)
        {}

        #endregion

        #region BaseApplicationShellPresentationModelPublisher overrides
    
        /// <summary>
        /// Each override in this region is sealed and only forwards, so a derived shell sees
        /// lifecycle phases solely through the OnAppShell hooks below.
        /// </summary>
        sealed protected override void OnBaseAppAcquireAndBrowseInstrumentResources()
        {
            OnAppShellAcquireAndBrowseInstrumentResources();
        }

        sealed protected override void OnBaseAppAcquireAndBrowseClientResources()
        {
            OnAppShellAcquireAndBrowseClientResources();
        }

        /// <summary>
        /// Model ID and processor steps are separate hooks per phase, so a subclass can act on IDs
        /// and on processors at different points of the same phase.
        /// </summary>
        sealed protected override void OnBaseAppActivateForModelIDs()
        {
            OnAppShellActivateForModelIDs();
        }

        sealed protected override void OnBaseAppActivateForProcessors()
        {
            OnAppShellActivateForProcessors();
        }
                           
        sealed protected override void OnBaseAppDeactivateForModelIDs()
        {
            OnAppShellDeactivateForModelIDs();
        }

        sealed protected override void OnBaseAppDeactivateForProcessors()
        {
            OnAppShellDeactivateForProcessors();
        }
                   
        sealed protected override void OnBaseAppInitializeForModelIDs()
        {
            OnAppShellInitializeForModelIDs();
        }

        /// <summary>
        /// By the time this runs, the base has already called Initialize with an empty dependency
        /// list and Activate on the factory default settings controller, so the
        /// OnAppShellInitializeForProcessors hook sees an active controller.
        /// </summary>
        sealed protected override void OnBaseAppInitializeForProcessors()
        {
            OnAppShellInitializeForProcessors();
        }
                   
        sealed protected override void OnBaseAppPostActivate()
        {
            OnAppShellPostActivate();
        }

        sealed protected override void OnBaseAppPostDeactivate()
        {
            OnAppShellPostDeactivate();
        }

        sealed protected override void OnBaseAppPostInitialize()
        {
            OnAppShellPostInitialize();
        }

        sealed protected override void OnBaseAppPostUninitialize()
        {
            OnAppShellPostUninitialize();
        }

        /// <summary>
        /// The base deactivates and then uninitializes the factory default settings controller
        /// before reaching this forwarder, so OnAppShellPreActivate runs with that controller
        /// stopped.
        /// </summary>
        sealed protected override void OnBaseAppPreActivate()
        {
            OnAppShellPreActivate();
        }

        sealed protected override void OnBaseAppPreDeactivate()
        {
            OnAppShellPreDeactivate();
        }

        sealed protected override void OnBaseAppPreInitialize()
        {
            OnAppShellPreInitialize();
        }            
        
        sealed protected override void OnBaseAppCleanupAndReleaseInstrumentResources()
        {
            OnAppShellCleanupAndReleaseInstrumentResources();
        }

        sealed protected override void OnBaseAppCleanupAndReleaseClientResources()
        {
            OnAppShellCleanupAndReleaseClientResources();
        }

        sealed protected override void OnBaseAppUninitializeForModelIDs()
        {
            OnAppShellUninitializeForModelIDs();
        }

        sealed protected override void OnBaseAppUninitializeForProcessors()
        {
            OnAppShellUninitializeForProcessors();
        }
            
        #endregion

        #region ApplicationShellPresentationModelPublisher Members

        /// <summary>
        /// Every OnAppShell hook is empty by default; a subclass overrides only the ones it needs
        /// and need not call the base.
        /// </summary>
        protected virtual void OnAppShellAcquireAndBrowseInstrumentResources()
        { }
        
        protected virtual void OnAppShellAcquireAndBrowseClientResources()
        { }

        protected virtual void OnAppShellActivateForModelIDs()
        { }

        protected virtual void OnAppShellActivateForProcessors()
        { }
        
        protected virtual void OnAppShellDeactivateForModelIDs()
        { }

        protected virtual void OnAppShellDeactivateForProcessors()
        { }
        
        protected virtual void OnAppShellInitializeForModelIDs()
        { }

        /// <summary>
        /// An override here can rely on the factory default settings controller having been
        /// initialized and activated just before.
        /// </summary>
        protected virtual void OnAppShellInitializeForProcessors()
        { }
        
        protected virtual void OnAppShellPostActivate()
        { }

        protected virtual void OnAppShellPostDeactivate()
        { }

        protected virtual void OnAppShellPostInitialize()
        { }

        protected virtual void OnAppShellPostUninitialize()
        { }

        /// <summary>
        /// An override here runs after the factory default settings controller has been deactivated
        /// and uninitialized.
        /// </summary>
        protected virtual void OnAppShellPreActivate()
        { }

        protected virtual void OnAppShellPreDeactivate()
        { }

        protected virtual void OnAppShellPreInitialize()
        { }

        protected virtual void OnAppShellCleanupAndReleaseInstrumentResources()
        { }

        protected virtual void OnAppShellCleanupAndReleaseClientResources()
        { }

        protected virtual void OnAppShellUninitializeForModelIDs()
        { }

        protected virtual void OnAppShellUninitializeForProcessors()
        { }
            
        #endregion

        #region IFactoryDefaultSettingsModelProvider Members

        /// <summary>
        /// Explicit implementation returns the inherited DbShellInitializationSettingsID, so
        /// callers holding the provider interface get the same ID as the class itself.
        /// </summary>
        IModelID IFactoryDefaultSettingsModelProvider.DbShellInitializationSettingsID
        {
            get { return DbShellInitializationSettingsID; }
        }

        /// <summary>
        /// Returns the inherited processor, the same object the base class uses for its shell
        /// initialization settings.
        /// </summary>
        IDbShellInitializationSettingsProcessor IFactoryDefaultSettingsModelProvider.DbShellInitializationSettingsOperation
        {
            get { return DbShellInitializationSettingsOperation; }
        }

        #endregion

        #region IFactoryDefaultSettingsAdaptiveContentModelProvider Members

        /// <summary>
        /// This interface also declares DbShellInitializationSettingsID; the explicit
        /// implementation gives it its own slot, which returns the same inherited ID as the other
        /// provider interface.
        /// </summary>
        IModelID IFactoryDefaultSettingsAdaptiveContentModelProvider.DbShellInitializationSettingsID
        {
            get { return DbShellInitializationSettingsID; }
        }

        #endregion
    }
}
