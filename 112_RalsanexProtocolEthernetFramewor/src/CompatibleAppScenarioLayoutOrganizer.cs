/*
 * Base layout organizer for a scenario UI that takes its view builder factory, services and shown
 * view from a default scenario layout organizer passed in at construction. Each sealed lifecycle
 * override calls an application hook. Activation also activates the shared UI layout after the
 * hook, post-activation jumps to the default configuration page, and deactivation deactivates the
 * shared layout after the hook. The view shown is always the default organizer's test application
 * selection view, and BuildContextID builds dotted child context names.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public abstract class CompatibleAppScenarioLayoutOrganizer : BaseApplicationScenarioUILayoutOrganizer
    {
        /// <summary>
        /// The shared layout and its activator are held from construction and used only in
        /// OnBaseAppActivate and OnBaseAppDeactivate.
        /// </summary>
        private readonly ISharedUILayout m_sharedUILayout;
        private readonly ISharedUILayoutActivator m_sharedUILayoutActivator;

        protected CompatibleAppScenarioLayoutOrganizer(OrganizationID testScenarioId, IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider, IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent, ISharedUILayoutActivator sharedUILayoutActivator, ISharedUILayout sharedUILayout, IDefaultScenarioLayoutOrganizer defaultScenarioLayoutOrganizer) 
            : base(testScenarioId, serviceProvider, scenarioActivatorStatusdaptiveContent)
        {
            // All three dependencies are checked for null before any of them is used below.
            Guard.ThrowIfParamNull(defaultScenarioLayoutOrganizer, "defaultScenarioLayoutOrganizer");
            Guard.ThrowIfParamNull(sharedUILayout, "sharedUILayout");
            Guard.ThrowIfParamNull(sharedUILayoutActivator, "sharedUILayoutActivator");

            DefaultScenarioLO = defaultScenarioLayoutOrganizer;
            m_sharedUILayout = sharedUILayout;
            m_sharedUILayoutActivator = sharedUILayoutActivator;

            // Read once at construction; values the default organizer returns later are not picked
            // up here.
            ProtocolViewBuilderFactory = defaultScenarioLayoutOrganizer.ProtocolViewBuilderFactory;
            Services = defaultScenarioLayoutOrganizer.ServicesProvider;
        }

        protected sealed override void OnBaseAppPreInitialize()
        {
            OnAppScenarioPreInitialize();
        }

        protected sealed override void OnBaseAppInitialize()
        {
            OnAppScenarioInitialize();
        }

        protected sealed override void OnBaseAppUninitialize()
        {
            OnAppScenarioUninitialize();
        }

        protected sealed override void OnBaseAppPreActivate()
        {
            OnAppScenarioPreActivate();
        }

        /// <summary>
        /// The subclass hook runs first, so the shared layout is activated only after
        /// OnAppScenarioActivate returns.
        /// </summary>
        protected sealed override void OnBaseAppActivate()
        {
            OnAppScenarioActivate();
            m_sharedUILayoutActivator.Activate(m_sharedUILayout);
        }

        protected sealed override void OnBaseAppPostActivate()
        {
            OnAppScenarioPostActivate();
            // Runs after the subclass post-activate hook, so any view loading done in that hook
            // happens first.
            JumpScenarioToDefaultConfigPage();
        }

        protected sealed override void OnBaseAppDeactivate()
        {
            OnAppScenarioDeactivate();
            // Mirrors activation: the subclass hook runs before the shared layout is deactivated.
            m_sharedUILayoutActivator.Deactivate();
        }

        protected sealed override void OnBaseAppPostInitialize()
        {
            // Forwards to OnAppPostInitialize, the one hook here without the AppScenario prefix.
            OnAppPostInitialize();
        }

        protected IDefaultScenarioLayoutOrganizer DefaultScenarioLO { get; private set; }

        protected IProtocolViewBuilderFactory ProtocolViewBuilderFactory { get; private set; }

        protected ICommonServicesProvider Services { get; private set; }

        /// <summary>
        /// The reactivation flag is ignored, so first activation and reactivation show the same
        /// view.
        /// </summary>
        protected sealed override ViewID GetViewIDToShow(bool reactivationInProgress)
        {
            return DefaultScenarioLO.TestApplicationSelectionViewID;
        }

        [CoverageExclude]
        protected virtual void OnAppScenarioPreInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppScenarioInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppScenarioUninitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppScenarioPreActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppScenarioActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppScenarioPostActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPostInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppScenarioDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void JumpScenarioToDefaultConfigPage()
        {
            // Nothing happens when the default organizer has no default configuration page.
            if (DefaultScenarioLO.DefaultConfigPageID == null) return;

            // The page is loaded only if it is a registered view that is not loaded yet. Repeated
            // activations therefore do not load it twice, and an unregistered ID is skipped.
            if (PrimaryApplicationWorkspaceService.RegisteredViewProvider.GetRegisteredViews().Contains(DefaultScenarioLO.DefaultConfigPageID) && !PrimaryApplicationWorkspaceService.ViewActivation.IsViewLoaded(DefaultScenarioLO.DefaultConfigPageID))
            {
                PrimaryApplicationWorkspaceService.ViewActivation.LoadView(DefaultScenarioLO.DefaultConfigPageID);
            }
        }

        /// <summary>
        /// Throws on a null parent view, a null parent context or a null context; for parent
        /// context "Main" and context "Grid" it returns "Main.Grid".
        /// </summary>
        protected static string BuildContextID(ViewID parentViewID, string context)
        {
            Guard.ThrowIfParamNull(parentViewID, "parentViewID");
            Guard.ThrowIfParamNull(parentViewID.Context, "parentViewID.Context");
            Guard.ThrowIfParamNull(context, "context");

            return $"{parentViewID.Context}.{context}";
        }
    }
}
