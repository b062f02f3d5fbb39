/*
 * Layout organizer for the default scenario manager that, on activation, loads an existing view in
 * the primary workspace instead of building one of its own. The view ID comes from the setup-tab
 * accessor's TestApplicationSelectionViewID and is read again at each activation rather than
 * cached. Initialization, uninitialization and deactivation do nothing, so this organizer neither
 * registers nor removes any view.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;


namespace Ralsanex.Protocol.Application.Framework
{
    internal sealed class ApplicationDefaultScenarioManagerUILayoutOrganizer : ApplicationCoreUILayoutOrganizer
    {
        public ApplicationDefaultScenarioManagerUILayoutOrganizer(OrganizationID defaultScenarioManagerId, ISharedUILayout sharedUILayout,
            IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor, 
            IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider, ISharedUILayoutActivator sharedUILayoutActivator)
            : base(defaultScenarioManagerId, serviceProvider)
        {
            // All three dependencies are checked for null before any is stored, so a bad container
            // setup fails at construction.
            Guard.ThrowIfParamNull(applicationShellSetupTabWorkspaceViewIDAccessor, "applicationShellSetupTabWorkspaceViewIDAccessor");
            Guard.ThrowIfParamNull(sharedUILayoutActivator, "sharedUILayoutActivator");
            Guard.ThrowIfParamNull(sharedUILayout, "sharedUILayout");
            
            m_applicationShellSetupTabWorkspaceViewIDAccessor = applicationShellSetupTabWorkspaceViewIDAccessor;
            m_sharedUILayout = sharedUILayout;
            m_sharedUILayoutActivator = sharedUILayoutActivator;
        }

        protected override void OnApplicationInitialize()
        {
        }

        protected override void OnApplicationUninitialize()
        {
        }

        protected override void OnApplicationActivate()
        {
            // Unlike the director organizer, nothing is registered here; only the accessor's view
            // ID is passed to LoadView.
            PrimaryApplicationWorkspaceService.ViewActivation.LoadView(m_applicationShellSetupTabWorkspaceViewIDAccessor.TestApplicationSelectionViewID);
        }

        protected override void OnApplicationDeactivate()
        {
        }

        private readonly IApplicationShellSetupTabWorkspaceViewIdAccessor m_applicationShellSetupTabWorkspaceViewIDAccessor;
        private readonly ISharedUILayout m_sharedUILayout;
        private readonly ISharedUILayoutActivator m_sharedUILayoutActivator;
    }
}
