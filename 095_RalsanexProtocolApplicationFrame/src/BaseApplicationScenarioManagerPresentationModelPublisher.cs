/*
 * Maps every core scenario-manager lifecycle callback one to one onto a protected virtual hook of
 * the same phase, so subclasses override the OnBaseApp methods instead of the sealed core
 * callbacks. The core base class decides when each callback fires; this class adds no state and no
 * ordering of its own. The phases are split into model-ID and processor steps, pre and post steps,
 * and the acquiring and releasing of instrument and client resources.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Framework
{
    /// <summary>
    /// This base class can be used to write framework applications.
    /// </summary>
    public class BaseApplicationScenarioManagerPresentationModelPublisher :
        ApplicationCoreScenarioManagerPresentationModelPublisher, IBaseApplicationScenarioManagerPresentationModelPublisher
    {
        /// <param name="organizationID"></param>
        /// <param name="presentationFamily"></param>
        /// <param name="directorPresentationResources"></param>
        public BaseApplicationScenarioManagerPresentationModelPublisher(
            OrganizationID organizationID,
            ApplicationCoreUnitPresentationFamily presentationFamily,
            IBaseApplicationCoreDirectorResources directorPresentationResources)
            :
            base(organizationID, presentationFamily, directorPresentationResources)
        {
        }

        /// <summary>
        /// All nineteen core overrides are sealed and only call their matching hook, so any
        /// behaviour lives in a subclass's overrides of the hooks below.
        /// </summary>
        protected sealed override void OnAppCoreScenarioManagerAcquireAndBrowseInstrumentResources()
        {
            OnBaseAppAcquireAndBrowseInstrumentResources();
        }

        protected sealed override void OnAppCoreScenarioManagerAcquireAndBrowseClientResources()
        {
            OnBaseAppAcquireAndBrowseClientResources();
        }

        /// <summary>
        /// Activation is split into a model-ID step and a processor step, each with its own hook;
        /// which of the pair runs first is decided by the core base class.
        /// </summary>
        protected sealed override void OnAppCoreScenarioManagerActivateForModelIDs()
        {
            OnBaseAppActivateForModelIDs();
        }

        protected sealed override void OnAppCoreScenarioManagerActivateForProcessors()
        {
            OnBaseAppActivateForProcessors();
        }

        /// <summary>
        /// Deactivation mirrors activation, with separate model-ID and processor hooks.
        /// </summary>
        protected sealed override void OnAppCoreScenarioManagerDeactivateForModelIDs()
        {
            OnBaseAppDeactivateForModelIDs();
        }

        protected sealed override void OnAppCoreScenarioManagerDeactivateForProcessors()
        {
            OnBaseAppDeactivateForProcessors();
        }

        protected sealed override void OnAppCoreScenarioManagerInitializeForModelIDs()
        {
            OnBaseAppInitializeForModelIDs();
        }

        protected sealed override void OnAppCoreScenarioManagerInitializeForProcessors()
        {
            OnBaseAppInitializeForProcessors();
        }

        /// <summary>
        /// Post and pre steps are forwarded the same way as the main phase steps, one hook per
        /// callback.
        /// </summary>
        protected sealed override void OnAppCoreScenarioManagerPostActivate()
        {
            OnBaseAppPostActivate();
        }

        protected sealed override void OnAppCoreScenarioManagerPostDeactivate()
        {
            OnBaseAppPostDeactivate();
        }

        protected sealed override void OnAppCoreScenarioManagerPostInitialize()
        {
            OnBaseAppPostInitialize();
        }

        protected sealed override void OnAppCoreScenarioManagerPostUninitialize()
        {
            OnBaseAppPostUninitialize();
        }

        protected sealed override void OnAppCoreScenarioManagerPreActivate()
        {
            OnBaseAppPreActivate();
        }

        protected sealed override void OnAppCoreScenarioManagerPreDeactivate()
        {
            OnBaseAppPreDeactivate();
        }

        protected sealed override void OnAppCoreScenarioManagerPreInitialize()
        {
            OnBaseAppPreInitialize();
        }

        /// <summary>
        /// Release counterparts of the two acquire steps; each side has its own hook, so a subclass
        /// that acquires something in one must override the matching release hook as well.
        /// </summary>
        protected sealed override void OnAppCoreScenarioManagerCleanupAndReleaseInstrumentResources()
        {
            OnBaseAppCleanupAndReleaseInstrumentResources();
        }

        protected sealed override void OnAppCoreScenarioManagerCleanupAndReleaseClientResources()
        {
            OnBaseAppCleanupAndReleaseClientResources();
        }

        /// <summary>
        /// Uninitialization keeps the same model-ID and processor split as initialization.
        /// </summary>
        protected sealed override void OnAppCoreScenarioManagerUninitializeForModelIDs()
        {
            OnBaseAppUninitializeForModelIDs();
        }

        protected sealed override void OnAppCoreScenarioManagerUninitializeForProcessors()
        {
            OnBaseAppUninitializeForProcessors();
        }

        /// <summary>
        /// Every hook is empty, so a subclass overrides only the phases it needs and need not call
        /// the base version.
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

        /// <summary>
        /// Initialization hooks pair with the uninitialization hooks further down, one model-ID and
        /// one processor hook on each side.
        /// </summary>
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

        /// <summary>
        /// Cleanup hooks for instrument and client resources stay separate, matching the separate
        /// acquire hooks above.
        /// </summary>
        protected virtual void OnBaseAppCleanupAndReleaseInstrumentResources()
        {
        }

        protected virtual void OnBaseAppCleanupAndReleaseClientResources()
        {
        }

        protected virtual void OnBaseAppUninitializeForModelIDs()
        {
        }

        /// <summary>
        /// Last hook of the set; like the others it is reached only through its sealed core
        /// override above.
        /// </summary>
        protected virtual void OnBaseAppUninitializeForProcessors()
        {
        }
    }
}
