/*
 * Turns the presentation lifecycle hooks of ApplicationCorePresentationModelPublisher into a
 * matching set of feature hooks for subclasses to override. Each presentation hook here is sealed
 * and forwards to an empty virtual OnAppCoreFeature method, so a derived feature can only extend
 * the lifecycle through those hooks. The only added work is around instrument resources. On
 * acquire, an instrument model publication factory is fetched from the director resources before
 * the feature hook runs. On release, the feature hook runs first, then the factory is handed back
 * and the property is cleared. The order of the hooks is decided by the base class that calls
 * them.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// The class is abstract but declares no abstract members, so a concrete feature subclass
    /// overrides only the hooks it needs.
    /// </summary>
    public abstract class ApplicationCoreFeaturePresentationModelPublisher : ApplicationCorePresentationModelPublisher, IApplicationCoreFeaturePresentationModelPublisher
    {
        #region Properties
        /// <summary>
        /// This is the same object given to the base constructor, kept here so the instrument hooks
        /// can acquire and release the factory through it.
        /// </summary>
        private IApplicationCoreDirectorResources Resources { get; set; }

        /// <summary>
        /// Assigned in the instrument acquire hook and reset to null after the instrument release
        /// hook; it holds null before the first acquire.
        /// </summary>
        protected IModelPublicationFactory InstrumentModelPublicationFactory { get; private set; }
        #endregion

        #region Constructors
        /// <summary>
        /// The resources object goes to the base constructor and is also stored in Resources for
        /// the instrument factory calls.
        /// </summary>
        protected ApplicationCoreFeaturePresentationModelPublisher(OrganizationID organizationID, ApplicationCoreUnitPresentationFamily presentationFamily, IApplicationCoreDirectorResources resources)
            : base(organizationID, presentationFamily, resources)
        {
            Resources = resources;
        }
        #endregion

        #region ApplicationCorePresentationModelPublisher overriden methods
        /// <summary>
        /// The client resource hooks only forward; unlike the instrument hooks, they do no factory
        /// handling.
        /// </summary>
        protected sealed override void OnAppCorePresentationAcquireAndBrowseClientResources()
        {
            OnAppCoreFeatureAcquireAndBrowseClientResources();
        }
        
        protected sealed override void OnAppCorePresentationCleanupAndReleaseClientResources()
        {
            OnAppCoreFeatureCleanupAndReleaseClientResources();
        }

        /// <summary>
        /// The factory is taken before the feature hook runs, so an override of
        /// OnAppCoreFeatureAcquireAndBrowseInstrumentResources can already use
        /// InstrumentModelPublicationFactory.
        /// </summary>
        protected sealed override void OnAppCorePresentationAcquireAndBrowseInstrumentResources()
        {
            InstrumentModelPublicationFactory = Resources.AcquireInstrumentModelPublicationFactory();

            OnAppCoreFeatureAcquireAndBrowseInstrumentResources();
        }

        /// <summary>
        /// This runs in the reverse order of acquire: the feature cleans up while the factory is
        /// still set, and only then is it released.
        /// </summary>
        protected sealed override void OnAppCorePresentationCleanupAndReleaseInstrumentResources()
        {
            OnAppCoreFeatureCleanupAndReleaseInstrumentResources();

            Resources.ReleaseInstrumentModelPublicationFactory();
            
            // Clearing the property makes any later access in a subclass see null rather than a
            // factory that has already been released.
            InstrumentModelPublicationFactory = null;
        }

        /// <summary>
        /// This and the lifecycle overrides below are plain one-to-one forwards; sealing them keeps
        /// subclasses on the feature hooks.
        /// </summary>
        protected sealed override void OnAppCorePresentationPreInitialize()
        {
            OnAppCoreFeaturePreInitialize();
        }

        protected sealed override void OnAppCorePresentationInitializeForModelIDs()
        {
            OnAppCoreFeatureInitializeForModelIDs();
        }

        protected sealed override void OnAppCorePresentationInitializeForProcessors()
        {
            OnAppCoreFeatureInitializeForProcessors();
        }

        protected sealed override void OnAppCorePresentationPostInitialize()
        {
            OnAppCoreFeaturePostInitialize();
        }

        protected sealed override void OnAppCorePresentationUninitializeForModelIDs()
        {
            OnAppCoreFeatureUninitializeForModelIDs();
        }

        protected sealed override void OnAppCorePresentationUninitializeForProcessors()
        {
            OnAppCoreFeatureUninitializeForProcessors();
        }

        protected sealed override void OnAppCorePresentationPostUninitialize()
        {
            OnAppCoreFeaturePostUninitialize();
        }

        protected sealed override void OnAppCorePresentationPreActivate()
        {
            OnAppCoreFeaturePreActivate();
        }

        protected sealed override void OnAppCorePresentationActivateForModelIDs()
        {
            OnAppCoreFeatureActivateForModelIDs();
        }

        protected sealed override void OnAppCorePresentationActivateForProcessors()
        {
            OnAppCoreFeatureActivateForProcessors();
        }

        protected sealed override void OnAppCorePresentationPostActivate()
        {
            OnAppCoreFeaturePostActivate();
        }

        protected sealed override void OnAppCorePresentationDeactivateForModelIDs()
        {
            OnAppCoreFeatureDeactivateForModelIDs();
        }

        protected sealed override void OnAppCorePresentationDeactivateForProcessors()
        {
            OnAppCoreFeatureDeactivateForProcessors();
        }

        protected sealed override void OnAppCorePresentationPreDeactivate()
        {
            OnAppCoreFeaturePreDeactivate();
        }

        protected sealed override void OnAppCorePresentationPostDeactivate()
        {
            OnAppCoreFeaturePostDeactivate();
        }
        #endregion

        #region Virtual methods
        /// <summary>
        /// The default feature hooks are empty and excluded from coverage, so an override does not
        /// need to call base.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeaturePreInitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeatureInitializeForModelIDs()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeatureInitializeForProcessors()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeaturePostInitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeatureUninitializeForModelIDs()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeatureUninitializeForProcessors()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeaturePostUninitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeaturePreActivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeatureActivateForModelIDs()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeatureActivateForProcessors()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeaturePostActivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeatureDeactivateForModelIDs()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeatureDeactivateForProcessors()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeaturePreDeactivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeaturePostDeactivate()
        {
        }
        #endregion

        #region Virtual methods
        /// <summary>
        /// The resource hooks also do nothing by default; the factory acquire and release stay in
        /// the sealed wrappers whether or not these are overridden.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeatureAcquireAndBrowseClientResources()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeatureCleanupAndReleaseClientResources()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeatureAcquireAndBrowseInstrumentResources()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreFeatureCleanupAndReleaseInstrumentResources()
        {
        }
        #endregion
    }
}
