/*
 * Middle layer of the shell presentation model publisher chain, between
 * ApplicationCoreShellPresentationModelPublisher and ApplicationShellPresentationModelPublisher.
 * Each core lifecycle hook is sealed here and forwarded to an empty OnBaseApp virtual hook of the
 * same phase. It also owns the factory default settings adaptive content controller, passed in at
 * construction. Processor initialization initializes the controller with no dependencies, then
 * activates it with this publisher before the derived hook runs. Pre-activate deactivates and
 * uninitializes it before the derived hook runs. The publisher exposes its shell initialization
 * settings ID and processor through the factory default settings provider interfaces.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Framework
{
    public class BaseApplicationShellPresentationModelPublisher : ApplicationCoreShellPresentationModelPublisher, IBaseApplicationShellPresentationModelPublisher
    {
        #region Construction

        /// <summary>
        /// The core base takes only the first three arguments; the controller is kept by this class
        /// alone.
        /// </summary>
        public BaseApplicationShellPresentationModelPublisher(
                                                                OrganizationID organizationID,
                                                                ApplicationCoreUnitPresentationFamily presentationFamily,
                                                                IApplicationCoreShellResourcesCtrl shellPresentationResources,
                                                                IFactoryDefaultSettingsAdaptiveContentModelController factoryDefaultSettingsAdaptiveContentModelController
                                                             ) :
            base(organizationID, presentationFamily, shellPresentationResources)
        {
            // The controller is not checked, so a null value only surfaces as a
            // NullReferenceException when processor initialization first calls it.
            FactoryDefaultSettingsAdaptiveContentModelController = factoryDefaultSettingsAdaptiveContentModelController;
        }

        #endregion

        #region BaseApplicationCoreShellPresentationModelPublisher overrides
            
        /// <summary>
        /// Plain forwarders like this one carry no logic; only the processor initialization and
        /// pre-activate overrides add steps of their own.
        /// </summary>
        sealed protected override void OnAppCoreShellAcquireAndBrowseInstrumentResources()
        {
            OnBaseAppAcquireAndBrowseInstrumentResources();
        }

        sealed protected override void OnAppCoreShellAcquireAndBrowseClientResources()
        {
            OnBaseAppAcquireAndBrowseClientResources();
        }

        sealed protected override void OnAppCoreShellActivateForModelIDs()
        {
            OnBaseAppActivateForModelIDs();
        }

        sealed protected override void OnAppCoreShellActivateForProcessors()
        {
            OnBaseAppActivateForProcessors();
        }
                           
        sealed protected override void OnAppCoreShellDeactivateForModelIDs()
        {
            OnBaseAppDeactivateForModelIDs();
        }

        sealed protected override void OnAppCoreShellDeactivateForProcessors()
        {
            OnBaseAppDeactivateForProcessors();
        }
                   
        sealed protected override void OnAppCoreShellInitializeForModelIDs()
        {
            OnBaseAppInitializeForModelIDs();
        }

        /// <summary>
        /// The controller is started before the derived hook, so OnBaseAppInitializeForProcessors
        /// and the hooks chained after it see an active controller.
        /// </summary>
        sealed protected override void OnAppCoreShellInitializeForProcessors()
        {
            // A new empty list means the controller is initialized with no adaptive content
            // dependencies.
            FactoryDefaultSettingsAdaptiveContentModelController.Initialize(new List<IAdaptiveContentDependency>());
            // Passes this publisher, which implements the factory default settings provider
            // interfaces below, so the controller can read the settings ID and processor from it.
            FactoryDefaultSettingsAdaptiveContentModelController.Activate(this);

            // Runs only after both controller calls have returned; if either throws, the derived
            // hook is not reached.
            OnBaseAppInitializeForProcessors();
        }
                   
        sealed protected override void OnAppCoreShellPostActivate()
        {
            OnBaseAppPostActivate();
        }

        sealed protected override void OnAppCoreShellPostDeactivate()
        {
            OnBaseAppPostDeactivate();
        }

        sealed protected override void OnAppCoreShellPostInitialize()
        {
            OnBaseAppPostInitialize();
        }

        sealed protected override void OnAppCoreShellPostUninitialize()
        {
            OnBaseAppPostUninitialize();
        }

        /// <summary>
        /// Deactivate comes before Uninitialize, the reverse of the Initialize then Activate order
        /// used during processor initialization.
        /// </summary>
        sealed protected override void OnAppCoreShellPreActivate()
        {
            FactoryDefaultSettingsAdaptiveContentModelController.Deactivate();
            FactoryDefaultSettingsAdaptiveContentModelController.Uninitialize();

            // The derived pre-activate hook runs only after the controller has been stopped.
            OnBaseAppPreActivate();
        }
        
        sealed protected override void OnAppCoreShellPreDeactivate()
        {
            OnBaseAppPreDeactivate();
        }

        sealed protected override void OnAppCoreShellPreInitialize()
        {
            OnBaseAppPreInitialize();
        }            
        
        sealed protected override void OnAppCoreShellCleanupAndReleaseInstrumentResources()
        {
            OnBaseAppCleanupAndReleaseInstrumentResources();
        }

        sealed protected override void OnAppCoreShellCleanupAndReleaseClientResources()
        {
            OnBaseAppCleanupAndReleaseClientResources();
        }

        sealed protected override void OnAppCoreShellUninitializeForModelIDs()
        {
            OnBaseAppUninitializeForModelIDs();
        }

        sealed protected override void OnAppCoreShellUninitializeForProcessors()
        {
            OnBaseAppUninitializeForProcessors();
        }
            
        #endregion

        #region BaseApplicationShellPresentationModelPublisher Members

        /// <summary>
        /// All OnBaseApp hooks are empty; ApplicationShellPresentationModelPublisher seals them and
        /// forwards each to its own OnAppShell hook.
        /// </summary>
        protected virtual void OnBaseAppAcquireAndBrowseInstrumentResources()
        { }
        
        protected virtual void OnBaseAppAcquireAndBrowseClientResources()
        { }

        protected virtual void OnBaseAppActivateForModelIDs()
        { }

        protected virtual void OnBaseAppActivateForProcessors()
        { }
        
        protected virtual void OnBaseAppDeactivateForModelIDs()
        { }

        protected virtual void OnBaseAppDeactivateForProcessors()
        { }
        
        protected virtual void OnBaseAppInitializeForModelIDs()
        { }

        protected virtual void OnBaseAppInitializeForProcessors()
        { }
        
        protected virtual void OnBaseAppPostActivate()
        { }

        protected virtual void OnBaseAppPostDeactivate()
        { }

        protected virtual void OnBaseAppPostInitialize()
        { }

        protected virtual void OnBaseAppPostUninitialize()
        { }

        protected virtual void OnBaseAppPreActivate()
        { }

        protected virtual void OnBaseAppPreDeactivate()
        { }

        protected virtual void OnBaseAppPreInitialize()
        { }

        protected virtual void OnBaseAppCleanupAndReleaseInstrumentResources()
        { }

        protected virtual void OnBaseAppCleanupAndReleaseClientResources()
        { }

        protected virtual void OnBaseAppUninitializeForModelIDs()
        { }

        protected virtual void OnBaseAppUninitializeForProcessors()
        { }

        #endregion

        #region IFactoryDefaultSettingsModelProvider Members

        /// <summary>
        /// Explicit implementation returns the inherited DbShellInitializationSettingsID, the same
        /// value this class reaches through the provider interface passed to the controller.
        /// </summary>
        IModelID IFactoryDefaultSettingsModelProvider.DbShellInitializationSettingsID
        {
            get { return DbShellInitializationSettingsID; }
        }

        /// <summary>
        /// Returns the inherited processor, so the controller and the core publisher work with the
        /// same shell initialization settings object.
        /// </summary>
        IDbShellInitializationSettingsProcessor IFactoryDefaultSettingsModelProvider.DbShellInitializationSettingsOperation
        {
            get { return DbShellInitializationSettingsOperation; }
        }

        #endregion

        /// <summary>
        /// Private and set only in the constructor, so it keeps one controller for the publisher's
        /// whole life.
        /// </summary>
        private IFactoryDefaultSettingsAdaptiveContentModelController FactoryDefaultSettingsAdaptiveContentModelController
        { get; set; }

        #region IFactoryDefaultSettingsAdaptiveContentModelProvider Members

        /// <summary>
        /// A second interface with a member of the same name; the explicit implementation gives it
        /// its own slot, returning the same inherited ID.
        /// </summary>
        IModelID IFactoryDefaultSettingsAdaptiveContentModelProvider.DbShellInitializationSettingsID
        {
            get { return DbShellInitializationSettingsID; }
        }

        #endregion
    }
}
