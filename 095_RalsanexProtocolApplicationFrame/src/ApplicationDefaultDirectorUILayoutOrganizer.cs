/*
 * Layout organizer that shows a single page of type TPage as the default director view in the
 * primary workspace. Initialization builds a view ID from the page type and this organization,
 * creates a page builder for that ID and registers it as a static builder. Activation turns on the
 * shared UI layout, adds the builder to the workspace and loads its view; deactivation removes the
 * builder and turns the shared layout off. Activation reads the builder that initialization
 * creates, so initialization must run first.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Framework
{
    internal sealed class ApplicationDefaultDirectorUILayoutOrganizer<TPage> : ApplicationCoreUILayoutOrganizer
        where TPage : class, IApplicationPage, new()
    {
        public ApplicationDefaultDirectorUILayoutOrganizer(OrganizationID defaultDirectorId, IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            ISharedUILayout sharedUILayout, ISharedUILayoutActivator sharedUILayoutActivator)
            : base(defaultDirectorId, serviceProvider)
        {
            // Both collaborators are required, and a null argument throws here rather than later
            // during activation.
            Guard.ThrowIfParamNull(sharedUILayoutActivator, "sharedUILayoutActivator");
            Guard.ThrowIfParamNull(sharedUILayout, "sharedUILayout");

            m_sharedUILayout = sharedUILayout;
            m_sharedUILayoutActivator = sharedUILayoutActivator;
        }

        protected override void OnApplicationInitialize()
        {
            var viewID = ViewBuildingServices.CreateViewID(typeof(TPage), new ViewContext(OrganizationID));
            m_defaultDirectorViewBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<TPage, IApplicationViewContent>(viewID);
            RegisterStaticBuilder(m_defaultDirectorViewBuilder);
        }

        protected override void OnApplicationUninitialize()
        {
        }

        protected override void OnApplicationActivate()
        {
            m_sharedUILayoutActivator.Activate(m_sharedUILayout);
            // The builder is added to the workspace registry on each activation and removed on
            // each deactivation, so LoadView below can find it by ID.
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_defaultDirectorViewBuilder, ViewBuildingServices.CreateViewInfo());
            PrimaryApplicationWorkspaceService.ViewActivation.LoadView(m_defaultDirectorViewBuilder.ViewID);
        }

        protected override void OnApplicationDeactivate()
        {
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_defaultDirectorViewBuilder.ViewID);
            m_sharedUILayoutActivator.Deactivate();
        }

        private IApplicationPageBuilder m_defaultDirectorViewBuilder;
        private readonly ISharedUILayout m_sharedUILayout;
        private readonly ISharedUILayoutActivator m_sharedUILayoutActivator;
    }
}
