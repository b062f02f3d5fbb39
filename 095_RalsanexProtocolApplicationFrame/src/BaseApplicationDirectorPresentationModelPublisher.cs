/*
 * Adds a lifecycle layer to the application core director presentation model publisher, with no
 * behaviour of its own. Each sealed override of an OnAppCoreDirector stage calls the matching
 * virtual OnBaseApp hook and nothing more, which fixes the core stages and leaves subclasses the
 * hooks. Initialize, activate, deactivate and uninitialize each come in two halves, one for model
 * IDs and one for processors. This class forwards the two halves separately and adds no ordering
 * between them. The Pre and Post stages and the resource stages map one to one.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Client.Framework.Types;

    public class BaseApplicationDirectorPresentationModelPublisher : ApplicationCoreDirectorPresentationModelPublisher
        , IBaseApplicationDirectorPresentationModelPublisher
    {
        /// <summary>
        /// All three arguments go straight to the base class; nothing is stored here.
        /// </summary>
        public BaseApplicationDirectorPresentationModelPublisher(OrganizationID organizationID,
                                                                  ApplicationCoreUnitPresentationFamily 
                                                                      presentationFamily, 
                                                                 IBaseApplicationCoreDirectorResourcesCtrl
                                                                      directorPresentationResources) : 
            base(organizationID, presentationFamily, directorPresentationResources)
        {
        }

        #region ApplicationCoreDirectorPresentationModelPublisher overrides
        /// <summary>
        /// Resource stages: acquire hooks for instrument and client resources, matched pairwise
        /// with the cleanup overrides further down.
        /// </summary>
        protected sealed override void OnAppCoreDirectorAcquireAndBrowseInstrumentResources()
        {
            OnBaseAppAcquireAndBrowseInstrumentResources();
        }

        protected sealed override void OnAppCoreDirectorAcquireAndBrowseClientResources()
        {
            OnBaseAppAcquireAndBrowseClientResources();
        }

        /// <summary>
        /// Activation is split: the model ID half and the processor half reach separate hooks, so a
        /// subclass can prepare each kind on its own.
        /// </summary>
        protected sealed override void OnAppCoreDirectorActivateForModelIDs()
        {
            OnBaseAppActivateForModelIDs();
        }

        protected sealed override void OnAppCoreDirectorActivateForProcessors()
        {
            OnBaseAppActivateForProcessors();
        }

        protected sealed override void OnAppCoreDirectorDeactivateForModelIDs()
        {
            OnBaseAppDeactivateForModelIDs();
        }

        protected sealed override void OnAppCoreDirectorDeactivateForProcessors()
        {
            OnBaseAppDeactivateForProcessors();
        }

        /// <summary>
        /// Initialize is split the same way, and the uninitialize pair near the end mirrors it.
        /// </summary>
        protected sealed override void OnAppCoreDirectorInitializeForModelIDs()
        {
            OnBaseAppInitializeForModelIDs();
        }

        protected sealed override void OnAppCoreDirectorInitializeForProcessors()
        {
            OnBaseAppInitializeForProcessors();
        }

        protected sealed override void OnAppCoreDirectorPostActivate()
        {
            OnBaseAppPostActivate();
        }

        protected sealed override void OnAppCoreDirectorPostDeactivate()
        {
            OnBaseAppPostDeactivate();
        }

        protected sealed override void OnAppCoreDirectorPostInitialize()
        {
            OnBaseAppPostInitialize();
        }

        protected sealed override void OnAppCoreDirectorPostUninitialize()
        {
            OnBaseAppPostUninitialize();
        }

        protected sealed override void OnAppCoreDirectorPreActivate()
        {
            OnBaseAppPreActivate();
        }

        protected sealed override void OnAppCoreDirectorPreDeactivate()
        {
            OnBaseAppPreDeactivate();
        }

        protected sealed override void OnAppCoreDirectorPreInitialize()
        {
            OnBaseAppPreInitialize();
        }

        protected sealed override void OnAppCoreDirectorCleanupAndReleaseInstrumentResources()
        {
            OnBaseAppCleanupAndReleaseInstrumentResources();
        }

        protected sealed override void OnAppCoreDirectorCleanupAndReleaseClientResources()
        {
            OnBaseAppCleanupAndReleaseClientResources();
        }

        protected sealed override void OnAppCoreDirectorUninitializeForModelIDs()
        {
            OnBaseAppUninitializeForModelIDs();
        }

        protected sealed override void OnAppCoreDirectorUninitializeForProcessors()
        {
            OnBaseAppUninitializeForProcessors();
        }
        #endregion

        #region Specialization methods for Ftb1_1 BaseApplicationDirectorPresentationModelPublisher
        /// <summary>
        /// Empty defaults; a subclass overrides only the stages it needs, with no call to base
        /// required.
        /// </summary>
        protected virtual void OnBaseAppAcquireAndBrowseInstrumentResources()
        {
        }

        protected virtual void OnBaseAppAcquireAndBrowseClientResources()
        {
        }

        protected virtual void OnBaseAppActivateForModelIDs()
        {
        }

        protected virtual void OnBaseAppActivateForProcessors()
        {
        }

        protected virtual void OnBaseAppDeactivateForModelIDs()
        {
        }

        protected virtual void OnBaseAppDeactivateForProcessors()
        {
        }

        protected virtual void OnBaseAppInitializeForModelIDs()
        {
        }

        protected virtual void OnBaseAppInitializeForProcessors()
        {
        }

        protected virtual void OnBaseAppPostActivate()
        {
        }

        protected virtual void OnBaseAppPostDeactivate()
        {
        }

        protected virtual void OnBaseAppPostInitialize()
        {
        }

        protected virtual void OnBaseAppPostUninitialize()
        {
        }

        protected virtual void OnBaseAppPreActivate()
        {
        }

        protected virtual void OnBaseAppPreDeactivate()
        {
        }

        protected virtual void OnBaseAppPreInitialize()
        {
        }

        protected virtual void OnBaseAppCleanupAndReleaseInstrumentResources()
        {
        }

        protected virtual void OnBaseAppCleanupAndReleaseClientResources()
        {
        }

        /// <summary>
        /// Counterparts of OnBaseAppInitializeForModelIDs and OnBaseAppInitializeForProcessors,
        /// reached from the two uninitialize overrides.
        /// </summary>
        protected virtual void OnBaseAppUninitializeForModelIDs()
        {
        }

        protected virtual void OnBaseAppUninitializeForProcessors()
        {
        }
        #endregion
    }
}
