/*
 * Lays out this scenario manager's UI. It builds a modify-structure page, NICSUModifyStructurePage
 * with its presenter, and updates the modify-structure deck workspace as the candidate model's
 * availability changes. The adaptive content is paired with a listener in pre-initialize, and the
 * page builder is created and registered as a dynamic builder in initialize. From then on, the
 * listener's update and invalidate actions drive the workspace. The update handler needs the page
 * builder from OnAppInitialize, which OnAppUninitialize sets back to null.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Kernos.UI.Framework;
using System.Drawing;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class NICSUEmulationScenarioManagerLayoutOrganizer : ApplicationScenarioManagerUILayoutOrganizer
    {
        /// <summary>
        /// Availability content passed to every registration and workspace call below, so they all
        /// refer to the same content.
        /// </summary>
        readonly IAdaptiveContentLayoutController<ICandidateModelAvailabilityAdaptiveContent> m_candidateModelAvailabilityAdaptiveContent;
        /// <summary>
        /// True after an update saw the candidate model available; an unavailable update or an
        /// invalidation sets it back to false.
        /// </summary>
        bool m_candidateTestTemplateModelAvailable;

        readonly ViewID m_modifyStructureViewId;

        /// <summary>
        /// Created in OnAppInitialize and dropped in OnAppUninitialize; its ViewID keys the view
        /// added on update.
        /// </summary>
        IApplicationPageBuilder m_modifyStructurePageBuilder;

        /// <summary>
        /// Listener whose action lists receive the two handlers in the constructor;
        /// RegisterAdaptiveContent pairs it with the content in OnAppPreInitialize.
        /// </summary>
        readonly IAdaptiveContentLayoutListener<ICandidateModelAvailabilityAdaptiveContent> m_candidateModelAvailabilityAcListener =
            new AdaptiveContentLayoutListener<ICandidateModelAvailabilityAdaptiveContent>();

        public NICSUEmulationScenarioManagerLayoutOrganizer(
            OrganizationID scenarioManagerId, IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
            IApplicationDefaultScenarioManagerViewIdAccessor applicationDefaultScenarioManagerViewIdAccessor,
            IAdaptiveContentLayoutController<ICandidateModelAvailabilityAdaptiveContent> candidateModelAvailabilityAdaptiveContent)
            : base(scenarioManagerId, serviceProvider, applicationShellSetupTabWorkspaceViewIDAccessor,
            applicationDefaultScenarioManagerViewIdAccessor)
        {
            // A null content controller is rejected before any view ID is built.
            Guard.ThrowIfParamNull(candidateModelAvailabilityAdaptiveContent, "candidateModelAvailabilityAdaptiveContent");

            // The page's view ID comes from a child organization ID "modifyStructureView" under
            // this organizer's own ID.
            OrganizationID pageOrganizationID = ViewBuildingServices.CreateOrganizationID(OrganizationID, "modifyStructureView");
            m_modifyStructureViewId = ViewBuildingServices.CreateViewID(typeof(IApplicationViewContent), new ViewContext(pageOrganizationID));

            m_candidateModelAvailabilityAdaptiveContent = candidateModelAvailabilityAdaptiveContent;
            // Both handlers are attached here, so the listener already carries them when
            // OnAppPreInitialize registers it.
            m_candidateModelAvailabilityAcListener.UpdateLayoutsActionList.Add(OnCandidateModelAvailabilityUpdateLayout);
            m_candidateModelAvailabilityAcListener.InvalidateLayoutActionList.Add(OnCandidateModelAvailabilityInvalidateLayout);
        }

        protected sealed override void OnAppPreInitialize()
        {
            RegisterAdaptiveContent(m_candidateModelAvailabilityAdaptiveContent, m_candidateModelAvailabilityAcListener);
        }

        protected sealed override void OnAppInitialize()
        {
            m_modifyStructurePageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <NICSUModifyStructurePage, NICSUModifyStructurePresenter, INICSUModifyStructureCandidateModelProvider, INICSUModifyStructureView>
                (m_modifyStructureViewId);

            // Registering against the availability content makes this a dynamic page builder, the
            // kind OnCandidateModelAvailabilityInvalidateLayout deactivates for the same content.
            RegisterDynamicPageBuilder(m_modifyStructurePageBuilder, m_candidateModelAvailabilityAdaptiveContent);
        }

        protected sealed override void OnAppUninitialize()
        {
            m_modifyStructurePageBuilder = null;
        }

        protected sealed override Image GetApplicationIcon()
        {
            return Resources.NICSU16x16Icon;
        }

        protected sealed override string GetApplicationName()
        {
            return LanguageResources.TestAppNiCsuEmulation;
        }

        void OnCandidateModelAvailabilityUpdateLayout(ICandidateModelAvailabilityAdaptiveContent content)
        {
            // Starts empty, and the modify-structure view is added only when content is non-null
            // and reports availability, so a null or unavailable update passes no views to the
            // workspace call.
            var viewToAdd = new Dictionary<ViewID, IViewInfo>();
            if (content != null)
            {
                if (content.CandidateModelAvailability)
                {
                    //setup
                    viewToAdd.Add(m_modifyStructurePageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
                    // Change the layout size of the setup window
                    ModifyStructureForm.WorkspaceViewSize = new Size(300, 100);

                    m_candidateTestTemplateModelAvailable = true;
                    
                }
                else if (m_candidateTestTemplateModelAvailable)
                {
                    m_candidateTestTemplateModelAvailable = false;
                }
            }

            // Runs on every update, whatever the availability, with the modify-structure form's
            // root and its deck workspace ID.
            UpdateDynamicContentWorkspace(ModifyStructureForm.WorkspaceRoot,
                ModifyStructureDeckWorkspaceId, viewToAdd, m_candidateModelAvailabilityAdaptiveContent);
        }

        void OnCandidateModelAvailabilityInvalidateLayout()
        {
            // Deactivates the dynamic page builders registered for this content, which includes
            // the modify-structure page builder from OnAppInitialize.
            DeactivateDynamicApplicationPageBuilders(m_candidateModelAvailabilityAdaptiveContent);

            if (m_candidateTestTemplateModelAvailable)
            {
                m_candidateTestTemplateModelAvailable = false;
            }
        }
    }
}
