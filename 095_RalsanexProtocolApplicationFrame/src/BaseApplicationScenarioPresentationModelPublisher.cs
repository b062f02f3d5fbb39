/*
 * Sits between the core scenario presentation publisher and the application publisher: every
 * sealed OnAppCoreScenario override forwards its lifecycle phase to the OnBaseApp virtual of the
 * same phase and does nothing else. The virtuals are empty, so a subclass overrides only the
 * phases it needs. Because the forwards are sealed, a subclass cannot hook the core phases
 * directly. The class adds no state, and the constructor passes all its arguments to the core
 * base.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Framework
{
    public class BaseApplicationScenarioPresentationModelPublisher:
        ApplicationCoreScenarioPresentationModelPublisher, IBaseApplicationScenarioPresentationModelPublisher
    {
        /// <summary>
        /// Takes the narrower base director resources type and passes it to the core constructor.
        /// </summary>
        public BaseApplicationScenarioPresentationModelPublisher(OrganizationID organizationID,
            ApplicationCoreUnitPresentationFamily presentationFamily, 
            IBaseApplicationCoreDirectorResources directorPresentationResources,
            IScenarioActivationTypeAdaptiveModelContentController scenarioAdaptiveContent)
            : base(organizationID, presentationFamily, directorPresentationResources, scenarioAdaptiveContent)
        {

        }

        #region ApplicationCoreScenarioPresentationModelPublisher

        /// <summary>
        /// Each forward below maps one core phase to the base-app phase with the same suffix; the
        /// mapping is one to one, so a new phase needs both a sealed forward and a virtual.
        /// </summary>
        protected sealed override void OnAppCoreScenarioAcquireAndBrowseClientResources()
        {
           
            OnBaseAppAcquireAndBrowseClientResources();
        }

        protected sealed override void OnAppCoreScenarioActivateForModelIDs()
        {
          
            OnBaseAppActivateForModelIDs();
        }

        protected sealed override void OnAppCoreScenarioActivateForProcessors()
        {
            
            OnBaseAppActivateForProcessors();
        }

        protected sealed override void OnAppCoreScenarioDeactivateForModelIDs()
        {
           
            
            OnBaseAppDeactivateForModelIDs();
        }

        protected sealed override void OnAppCoreScenarioDeactivateForProcessors()
        {
           
            OnBaseAppDeactivateForProcessors();
        }

        protected sealed override void OnAppCoreScenarioInitializeForModelIDs()
        {
           
            OnBaseAppInitializeForModelIDs();
        }

        protected sealed override void OnAppCoreScenarioInitializeForProcessors()
        {
            OnBaseAppInitializeForProcessors();
        }

        /// <summary>
        /// Pre-activation, activation for model IDs, activation for processors and post-activation
        /// each reach their own virtual, so a subclass can place work at each of these points.
        /// </summary>
        protected sealed override void OnAppCoreScenarioPreActivate()
        {
            OnBaseAppPreActivate();
        }

        protected sealed override void OnAppCoreScenarioPostActivate()
        {
            OnBaseAppPostActivate();
        }

        protected sealed override void OnAppCoreScenarioPostDeactivate()
        {
            
            OnBaseAppPostDeactivate();
        }

        protected sealed override void OnAppCoreScenarioPostInitialize()
        {
            OnBaseAppPostInitialize();
        }

        protected sealed override void OnAppCoreScenarioPostUninitialize()
        {
            OnBaseAppPostUninitialize();
        }

        protected sealed override void OnAppCoreScenarioPreDeactivate()
        {
            OnBaseAppPreDeactivate();
        }

        protected sealed override void OnAppCoreScenarioPreInitialize()
        {
            
            OnBaseAppPreInitialize();
        }



        /// <summary>
        /// Instrument and client resource phases are forwarded separately, matching the separate
        /// virtuals below.
        /// </summary>
        protected sealed override void OnAppCoreScenarioAcquireAndBrowseInstrumentResources()
        {
            OnBaseAppAcquireAndBrowseInstrumentResources();
        }

        protected sealed override void OnAppCoreScenarioCleanupAndReleaseInstrumentResources()
        {
            

            OnBaseAppCleanupAndReleaseInstrumentResources();
        }

        protected sealed override void OnAppCoreScenarioCleanupAndReleaseClientResources()
        {
            
            OnBaseAppCleanupAndReleaseClientResources();
        }

        protected sealed override void OnAppCoreScenarioUninitializeForModelIDs()
        {
            OnBaseAppUninitializeForModelIDs();
        }

        protected sealed override void OnAppCoreScenarioUninitializeForProcessors()
        {
            OnBaseAppUninitializeForProcessors();
        }
        #endregion

        /// <summary>
        /// The default implementations do nothing, so an override does not need to call them.
        /// </summary>
        protected virtual void OnBaseAppAcquireAndBrowseInstrumentResources()
        {
          
        }

        protected virtual void OnBaseAppAcquireAndBrowseClientResources()
        {
           
        }

        /// <summary>
        /// ApplicationScenarioPresentationModelPublisher overrides and seals this to publish its
        /// model IDs; classes below it use its OnApp hooks instead.
        /// </summary>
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

        /// <summary>
        /// Sealed in ApplicationScenarioPresentationModelPublisher, where it wires the test case
        /// handler and the centralized error injection state.
        /// </summary>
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

        protected virtual void OnBaseAppUninitializeForModelIDs()
        {
        }

        protected virtual void OnBaseAppUninitializeForProcessors()
        {
        }
  

       
    }
}
