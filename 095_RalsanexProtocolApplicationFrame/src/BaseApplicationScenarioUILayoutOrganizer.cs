/*
 * Runs the application lifecycle for scenario-based layouts and loads a view whenever the
 * scenario's activation type changes to something other than None. Every application lifecycle
 * override is sealed and only forwards to an empty virtual OnBaseApp hook of matching name, so
 * subclasses extend the lifecycle through those hooks. The constructor stores a
 * scenario-activation content controller and attaches a callback to a private listener.
 * Pre-initialization registers the controller and listener together with the base organizer. After
 * that, listener updates reach UpdateActivationStateDependLayouts, which asks the subclass for a
 * view ID and loads it in the primary workspace.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;


namespace Ralsanex.Protocol.Application.Framework
{
    public abstract class BaseApplicationScenarioUILayoutOrganizer : ApplicationCoreUILayoutOrganizer
    {
        #region Protected Constructors
        protected BaseApplicationScenarioUILayoutOrganizer
        (
            OrganizationID organizationID,
            IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider,
            IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent
        )
        : base(organizationID, servicesProvider)

        {
            // The controller is checked before it is stored, because OnApplicationPreInitialize
            // later registers it with the listener.
            Guard.ThrowIfParamNull(scenarioActivatorStatusdaptiveContent, "scenarioActivatorStatusdaptiveContent");

            m_scenarioActivatorStatusAdaptiveContent = scenarioActivatorStatusdaptiveContent;


            // The listener already exists here because C# runs field initializers before any
            // constructor body, so adding the callback cannot hit a null field.
            m_scenarioActivatorStatusACListener.UpdateLayoutsActionList.Add(UpdateActivationStateDependLayouts);
        }
        #endregion


        #region Protected Abstract Methods
        /// <summary>
        /// Receives true only when the current activation type is Reactivating; the returned view
        /// is loaded on every listener update whose activation type is not None.
        /// </summary>
        protected abstract ViewID GetViewIDToShow(bool reactivationInProgress);
        #endregion


        #region Protected Methods
        protected sealed override void OnApplicationPostActivate()
        {
            this.OnBaseAppPostActivate();
        }

        protected sealed override void OnApplicationPostInitialize()
        {
			this.OnBaseAppPostInitialize();
        }

        protected sealed override void OnApplicationPreInitialize()
        {
            // Registration comes before the subclass hook, so code in OnBaseAppPreInitialize runs
            // with the scenario content already registered.
            RegisterAdaptiveContent(
                                        m_scenarioActivatorStatusAdaptiveContent,
                                        m_scenarioActivatorStatusACListener
                                   );
            this.OnBaseAppPreInitialize();
        }

        protected sealed override void OnApplicationActivate()
        {
            this.OnBaseAppActivate();
        }

        protected sealed override void OnApplicationDeactivate()
        {
            this.OnBaseAppDeactivate();
        }

        protected sealed override void OnApplicationInitialize()
        {
            this.OnBaseAppInitialize();
        }

        protected sealed override void OnApplicationPreActivate()
        {
            this.OnBaseAppPreActivate();
        }

        protected sealed override void OnApplicationUninitialize()
        {
            this.OnBaseAppUninitialize();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnApplicationPostDeactivate()
        {
            this.OnBaseAppPostDeactivate();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnApplicationPreDeactivate()
        {
            this.OnBaseAppPreDeactivate();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnApplicationPostUninitialize()
        {
            this.OnBaseAppPostUninitialize();
        }
        #endregion


        #region Private Methods
        /// <summary>
        /// Null content and the None activation type load nothing. For example, Reactivating calls
        /// GetViewIDToShow(true), and any other non-None type calls it with false.
        /// </summary>
        private void UpdateActivationStateDependLayouts(IScenarioActivationTypeAdaptiveContent content)
        {
            if (content != null && content.CurrentActivationType != ScenarioActivationType.None)
            {
                var viewId = GetViewIDToShow(content.CurrentActivationType == ScenarioActivationType.Reactivating);

                // Loads the chosen view in the primary workspace every time the listener fires,
                // even when that view is already loaded.
                PrimaryApplicationWorkspaceService.ViewActivation.LoadView(viewId);
            }
        }
        #endregion


        #region Private Memmbers
        /// <summary>
        /// Set once in the constructor, then registered during pre-initialization together with the
        /// listener below.
        /// </summary>
        private readonly IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> 
                                                                                m_scenarioActivatorStatusAdaptiveContent;

        /// <summary>
        /// Holds the UpdateActivationStateDependLayouts callback in its action list and is
        /// registered alongside the controller.
        /// </summary>
        private readonly IAdaptiveContentLayoutListener<IScenarioActivationTypeAdaptiveContent>
                                                    m_scenarioActivatorStatusACListener = new AdaptiveContentLayoutListener<IScenarioActivationTypeAdaptiveContent>();
        #endregion


        #region Protected Virtual Methods
        /// <summary>
        /// These hooks are empty defaults, so a subclass overrides only the lifecycle stages it
        /// needs.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppInitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPreActivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppUninitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPreInitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppActivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppDeactivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPostInitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPostActivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPostDeactivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPreDeactivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPostUninitialize()
        {
        }
        #endregion
    }
}
