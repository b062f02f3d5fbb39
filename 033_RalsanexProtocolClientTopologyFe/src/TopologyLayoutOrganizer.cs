/*
 * Owns the topology change confirmation form for the application's lifetime and exposes it to
 * presenters through ITopologyModifyStructureLayoutParam. The constructor derives a deck workspace
 * view ID from the organizer's own organization ID. Initialization builds that workspace,
 * registers the injected form builder and creates the form; uninitialization disposes and releases
 * both. The form builder must be assigned before initialization, and
 * TopologyChangeConfirmationForm is null before initialization and after uninitialization.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.UiForm;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Integration.CastleWindsor;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.TopologyFeature
{
    public class TopologyLayoutOrganizer : ApplicationCoreUILayoutOrganizer, ITopologyLayoutOrganizer, ITopologyModifyStructureLayoutParam
    {
        public ITopologyChangeConfirmationForm TopologyChangeConfirmationForm { get; private set; }

        /// <summary>
        /// This can only be set from outside. It is read only in OnApplicationInitialize, so it has
        /// to be assigned before that runs.
        /// </summary>
        public IApplicationFormBuilder<TopologyChangeConfirmationForm> TopologyChangeConfigurationWorkspaceFormBuilder { private get; set; }

        private readonly ViewID m_topologyChangeConfigurationDeckWorkspaceId;
        private WorkspaceBuilder m_topologyChangeConfigurationDeckWorkspaceBuilder { get; set;}

        public TopologyLayoutOrganizer(OrganizationID organizationId, IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider)
            : base(organizationId, servicesProvider)
        {
            OrganizationID topologyChangeConfigurationViewOrgId = ViewBuildingServices.CreateOrganizationID(OrganizationID, "topologyChangeConfigurationView");
            m_topologyChangeConfigurationDeckWorkspaceId = new ViewID(typeof(DeckWorkspace), new ViewContext(topologyChangeConfigurationViewOrgId));
        }

        protected override void OnApplicationInitialize()
        {
            m_topologyChangeConfigurationDeckWorkspaceBuilder = ViewBuildingServices.CreateDeckWorkspaceBuilder(m_topologyChangeConfigurationDeckWorkspaceId, false, false);

            RegisterStaticBuilder(TopologyChangeConfigurationWorkspaceFormBuilder);
            TopologyChangeConfirmationForm = TopologyChangeConfigurationWorkspaceFormBuilder.CreateForm();
        }

        protected override void OnApplicationUninitialize()
        {
            // The form is disposed before the property is nulled, so its resources go with it; a
            // presenter that reads the property afterwards gets null.
            TopologyChangeConfirmationForm.Dispose();
            TopologyChangeConfirmationForm = null;

            m_topologyChangeConfigurationDeckWorkspaceBuilder = null;
        }

        protected override void OnApplicationActivate()
        {
        }

        protected override void OnApplicationDeactivate()
        {
        }
    }
}
