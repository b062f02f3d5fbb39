/*
 * Lays out the modify-structure form of a telecom scenario manager as a zone workspace with a
 * test-structure area above a topology area; the test-structure deck holds a decoupled zone with
 * left and right pages. Two adaptive-content controllers drive what is shown: candidate-model
 * availability controls the topology page, and topology content controls the side pages and decks.
 * The constructor fixes view IDs and zone layouts, initialize creates the builders and registers
 * them as dynamic pages, and activate adds the root zone and deck to the form while deactivate
 * removes them. Because the lifecycle overrides are sealed, subclasses supply form size, side
 * pages and the confirmation form, and hook in through the OnAppTelecom* virtuals.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.TopologyFeature;

namespace Ralsanex.Protocol.Client.Telecom
{
	internal abstract class TelecomScenarioManagerLayoutOrganizer : ApplicationScenarioManagerUILayoutOrganizer
	{
		/// <summary>
		/// The zone names are keys: AddZone in the constructor and CreateZoneViewInfo in the
		/// handlers must use the same string, or a view has no zone to land in.
		/// </summary>
		private const string TEST_STRUCTURE_AREA = "Test Structure Area";
		private const string TOPOLOGY_AREA = "Topology Area";
		private const string LEFTSIDE_TEST_STRUCTURE_AREA = "Left Side Test Structure Area";
		private const string RIGHTSIDE_TEST_STRUCTURE_AREA = "Right Side Test Structure Area";
		/// <summary>
		/// Listener for topology content; it is attached to the topology controller only while a
		/// candidate model is available.
		/// </summary>
		private readonly IAdaptiveContentLayoutListener<ITopologyAdaptiveContent> m_topologyAcListener =
			new AdaptiveContentLayoutListener<ITopologyAdaptiveContent>();

		/// <summary>
		/// Listener for candidate-model availability, registered with its controller during
		/// pre-initialize.
		/// </summary>
		private readonly IAdaptiveContentLayoutListener<ICandidateModelAvailabilityAdaptiveContent>
			m_candidateModelAvailabilityAcListener = new AdaptiveContentLayoutListener<ICandidateModelAvailabilityAdaptiveContent>();

		/// <summary>
		/// The view IDs are created once in the constructor and are readonly, so the IDs used to
		/// add a view are the same ones later used to remove it.
		/// </summary>
		private readonly ViewID m_topologyViewId;
		private readonly ViewID m_modifyStructureZoneViewId;
		private readonly ViewID m_testStructureDeckViewId;
		private readonly ViewID m_decoupledTestStructureAreaZoneViewId;
		private readonly ViewID m_coupledTestStructureDeckViewId;
		private readonly ViewID m_leftSideTestStructureViewId;
		private readonly ViewID m_rightSideTestStructureViewId;
		/// <summary>
		/// The builders stay null until OnAppInitialize creates them.
		/// </summary>
		private DeckWorkspaceBuilder m_testStructureDeckWorkspaceBuilder;
		private IApplicationPageBuilder m_topologyPageBuilder;
		private ZoneWorkspaceBuilder m_modifyStructureZoneBuilder;
		private ZoneWorkspaceBuilder m_decoupledTestStructureAreaZoneBuilder;
		private DeckWorkspaceBuilder m_coupledTestStructureDeckBuilder;
		private IApplicationPageBuilder m_leftSideTestStructurePageBuilder;
		private IApplicationPageBuilder m_rightSideTestStructurePageBuilder;
		private readonly ZoneLayout m_modifyStructureZoneLayout;
		private readonly ZoneLayout m_decoupledTestStructureAreaZoneLayout;
		private readonly IAdaptiveContentLayoutController<ITopologyAdaptiveContent> m_topologyAdaptiveContent;
		private readonly IAdaptiveContentLayoutController<ICandidateModelAvailabilityAdaptiveContent> 
			m_candidateModelAvailabilityAdaptiveContent;
		/// <summary>
		/// True while the topology listener is attached, so the listener is detached only once
		/// after availability had been reported.
		/// </summary>
		private bool m_candidateTestTemplateModelAvailable;
		private readonly ITopologyLayoutOrganizer m_topologyLayoutOrganizer;

		/// <summary>
		/// Size applied to the modify-structure form each time topology content is laid out.
		/// </summary>
		protected abstract Size GetModifyStructureFormSize();
		/// <summary>
		/// Subclasses build the left and right side pages for the view IDs passed in.
		/// </summary>
		protected abstract IApplicationPageBuilder CreateLeftSideModifyStructurePage(
			ViewID txModifyStructurePageViewId);
		protected abstract IApplicationPageBuilder CreateRightSideModifyStructurePage(
			ViewID rxModifyStructurePageViewId);
		/// <summary>
		/// The builder returned here is handed to the topology layout organizer in pre-initialize.
		/// </summary>
		protected abstract IApplicationFormBuilder<TopologyChangeConfirmationForm> 
			CreateTopologyChangeConfirmationFormBuilder();

		protected TelecomScenarioManagerLayoutOrganizer(OrganizationID scenarioManagerId,
							 IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
							 IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
							 IApplicationDefaultScenarioManagerViewIdAccessor applicationDefaultScenarioManagerViewIdAccessor,
							 IAdaptiveContentLayoutController<ITopologyAdaptiveContent> topologySlaveAdaptiveContent,
							 IAdaptiveContentLayoutController<ICandidateModelAvailabilityAdaptiveContent> topologyMasterAdaptiveContent,
							ITopologyLayoutOrganizer topologyLayoutOrganizer)
				: base(scenarioManagerId, serviceProvider, applicationShellSetupTabWorkspaceViewIDAccessor, applicationDefaultScenarioManagerViewIdAccessor)
		{
			// All three collaborators are required, so a missing one fails at construction rather
			// than at first layout.
			Guard.ThrowIfParamNull(topologySlaveAdaptiveContent, "topologySlaveAdaptiveContent");
			Guard.ThrowIfParamNull(topologyMasterAdaptiveContent, "topologyMasterAdaptiveContent");
			Guard.ThrowIfParamNull(topologyLayoutOrganizer, "topologyLayoutOrganizer");
			m_topologyLayoutOrganizer = topologyLayoutOrganizer;

			// The organization IDs form a tree: ModifyStructureZone sits under the manager's ID,
			// the deck, topology view and both test-structure workspaces sit under the zone, and
			// the left and right views sit under TestStructureDeck.
			var modifyStructureZoneOrganizationID = ViewBuildingServices.CreateOrganizationID(OrganizationID, "ModifyStructureZone");
			var testStructureDeckOrganizationID = ViewBuildingServices.CreateOrganizationID(modifyStructureZoneOrganizationID, "TestStructureDeck");
			var topologyViewOrganizationID = ViewBuildingServices.CreateOrganizationID(modifyStructureZoneOrganizationID, "TopologyView");
			var decoupledTestStructureAreaZoneOrganizationID = ViewBuildingServices.CreateOrganizationID (modifyStructureZoneOrganizationID, "DecoupledTestStructureAreaZone");
			var coupledTestStructureDeckOrganizationID = ViewBuildingServices.CreateOrganizationID (modifyStructureZoneOrganizationID, "CoupledTestStructureDeck");
			var leftSideTestStructureOrganizationID = ViewBuildingServices.CreateOrganizationID(testStructureDeckOrganizationID, "leftSideTestStructureView");
			var rightSideTestStructureOrganizationID = ViewBuildingServices.CreateOrganizationID (testStructureDeckOrganizationID, "rightSideTestStructureView");

			// The type passed with each ID tells which kind of view it names: zone workspace, deck
			// workspace or page content.
			m_modifyStructureZoneViewId = ViewBuildingServices.CreateViewID(typeof(ZoneWorkspace), new ViewContext(modifyStructureZoneOrganizationID));
			m_testStructureDeckViewId = ViewBuildingServices.CreateViewID(typeof(DeckWorkspace), new ViewContext(testStructureDeckOrganizationID));
			m_topologyViewId = ViewBuildingServices.CreateViewID(typeof(IApplicationViewContent), new ViewContext(topologyViewOrganizationID));
			m_leftSideTestStructureViewId = ViewBuildingServices.CreateViewID(typeof(IApplicationViewContent), new ViewContext(leftSideTestStructureOrganizationID));
			m_rightSideTestStructureViewId = ViewBuildingServices.CreateViewID(typeof(IApplicationViewContent), new ViewContext(rightSideTestStructureOrganizationID));
			m_decoupledTestStructureAreaZoneViewId = ViewBuildingServices.CreateViewID(typeof (ZoneWorkspace), new ViewContext (decoupledTestStructureAreaZoneOrganizationID));
			m_coupledTestStructureDeckViewId = ViewBuildingServices.CreateViewID (typeof (DeckWorkspace), new ViewContext (coupledTestStructureDeckOrganizationID));

			// The two zones are stacked vertically, each 100 wide and 50 tall: the test structure
			// at y 0 and the topology at y 51.
			m_modifyStructureZoneLayout = new ResizableFreeFormZoneLayout();
			m_modifyStructureZoneLayout.AddZone(TEST_STRUCTURE_AREA, new Rectangle(0, 0, 100, 50), BorderStyle.None);
			m_modifyStructureZoneLayout.AddZone(TOPOLOGY_AREA, new Rectangle(0, 51, 100, 50), BorderStyle.None);

			// The two zones sit side by side, each 50 wide and 100 tall: the left side at x 0 and
			// the right side at x 51.
			m_decoupledTestStructureAreaZoneLayout = new ResizableFreeFormZoneLayout ();
			m_decoupledTestStructureAreaZoneLayout.AddZone (LEFTSIDE_TEST_STRUCTURE_AREA, 
			                                               new Rectangle (0, 0, 50, 100), 
														   BorderStyle.None);
			m_decoupledTestStructureAreaZoneLayout.AddZone (RIGHTSIDE_TEST_STRUCTURE_AREA, 
			                                               new Rectangle (51, 0, 50, 100), 
														   BorderStyle.None);

			
			// The "slave" argument becomes the topology controller and the "master" argument
			// becomes the candidate-model-availability controller.
			m_topologyAdaptiveContent = topologySlaveAdaptiveContent;
			m_candidateModelAvailabilityAdaptiveContent = topologyMasterAdaptiveContent;

			// The callbacks are wired here so that the listeners already carry them when
			// pre-initialize registers the candidate listener and the update handler attaches the
			// topology listener.
			m_candidateModelAvailabilityAcListener.UpdateLayoutsActionList.Add(OnCandidateModelAvailabilityUpdateLayout);
			m_candidateModelAvailabilityAcListener.InvalidateLayoutActionList.Add(OnCandidateModelAvailabilityInvalidateLayout);
			m_topologyAcListener.UpdateLayoutsActionList.Add(OnTopologyUpdateLayout);
			m_topologyAcListener.InvalidateLayoutActionList.Add(OnTopologyInvalidateLayout);
		}

		/// <summary>
		/// The subclass hook runs first. The candidate controller is then registered and the
		/// topology organizer is enrolled as a child for initialize and activate. Finally, the
		/// organizer receives its confirmation-form builder.
		/// </summary>
		protected override sealed void OnAppPreInitialize()
		{
			OnAppTelecomPreInitialize();

			RegisterAdaptiveContent(m_candidateModelAvailabilityAdaptiveContent, m_candidateModelAvailabilityAcListener);
			RegisterChildInitializable(m_topologyLayoutOrganizer);
			RegisterChildActivable(m_topologyLayoutOrganizer);

			m_topologyLayoutOrganizer.TopologyChangeConfigurationWorkspaceFormBuilder = CreateTopologyChangeConfirmationFormBuilder();
		}

		/// <summary>
		/// Reverses pre-initialize: the organizer's form builder is cleared before the subclass
		/// post-uninitialize hook runs.
		/// </summary>
		protected override sealed void OnAppPostUninitialize()
		{
			m_topologyLayoutOrganizer.TopologyChangeConfigurationWorkspaceFormBuilder = null;

			OnAppTelecomPostUninitialize();
		}

		/// <summary>
		/// The subclass hook runs before any builder exists, so it cannot use them. The topology
		/// page is registered against the candidate-availability controller, and the side pages,
		/// coupled deck and decoupled zone are registered against the topology controller, so each
		/// group's visibility follows its own content.
		/// </summary>
		protected sealed override void OnAppInitialize()
		{
			OnAppTelecomInitialize();

			m_modifyStructureZoneBuilder = ViewBuildingServices.CreateZoneWorkspaceBuilder(m_modifyStructureZoneViewId, false, m_modifyStructureZoneLayout, null, BorderStyle.None);

			m_testStructureDeckWorkspaceBuilder = ViewBuildingServices.CreateDeckWorkspaceBuilder(m_testStructureDeckViewId, false, false, null, BorderStyle.None);

			m_topologyPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<TopologyModifyStructurePage, TopologyModifyStructurePresenter,
				ITopologySelectionModifyStructureCandidateModelProvider, ITopologyModifyStructureLayoutParam, ITopologyModifyStructureView>(m_topologyViewId);

			m_decoupledTestStructureAreaZoneBuilder = ViewBuildingServices.CreateZoneWorkspaceBuilder (m_decoupledTestStructureAreaZoneViewId, false, m_decoupledTestStructureAreaZoneLayout, null, BorderStyle.None);

			m_coupledTestStructureDeckBuilder = ViewBuildingServices.CreateDeckWorkspaceBuilder (m_coupledTestStructureDeckViewId, false, true, null, BorderStyle.None);

			m_leftSideTestStructurePageBuilder = CreateLeftSideModifyStructurePage(m_leftSideTestStructureViewId);
			m_rightSideTestStructurePageBuilder = CreateRightSideModifyStructurePage(m_rightSideTestStructureViewId);

			RegisterDynamicPageBuilder(m_topologyPageBuilder, m_candidateModelAvailabilityAdaptiveContent);
			RegisterDynamicPageBuilder(m_leftSideTestStructurePageBuilder, m_topologyAdaptiveContent);
			RegisterDynamicPageBuilder(m_rightSideTestStructurePageBuilder, m_topologyAdaptiveContent);
			RegisterDynamicPageBuilder(m_coupledTestStructureDeckBuilder, m_topologyAdaptiveContent);
			RegisterDynamicPageBuilder (m_decoupledTestStructureAreaZoneBuilder, m_topologyAdaptiveContent);
		}
		
		/// <summary>
		/// Drops the references to the topology page, test-structure deck, modify-structure zone
		/// and side page builders, then runs the subclass hook.
		/// </summary>
		protected override sealed void OnAppUninitialize()
		{
			m_topologyPageBuilder = null;
			m_testStructureDeckWorkspaceBuilder = null;
			m_modifyStructureZoneBuilder = null;
			m_leftSideTestStructurePageBuilder = null;
			m_rightSideTestStructurePageBuilder = null;

			OnAppTelecomUninitialize();
		}

		/// <summary>
		/// The zone is added under ModifyStructureDeckWorkspaceId before the deck, because the deck
		/// is placed into the zone's TEST_STRUCTURE_AREA and names the zone's view ID as its
		/// parent.
		/// </summary>
		protected override sealed void OnAppActivate()
		{
			OnAppTelecomActivate();

			ModifyStructureForm.WorkspaceRoot.WorkspaceRegistration.Add(m_modifyStructureZoneBuilder, ViewBuildingServices.CreateViewInfo(), ModifyStructureDeckWorkspaceId);
			ModifyStructureForm.WorkspaceRoot.WorkspaceRegistration.Add(m_testStructureDeckWorkspaceBuilder, ViewBuildingServices.CreateZoneViewInfo(TEST_STRUCTURE_AREA), m_modifyStructureZoneViewId);
		}

		/// <summary>
		/// Removal runs in reverse order, child deck before parent zone, and the subclass hook runs
		/// last.
		/// </summary>
		protected override sealed void OnAppDeactivate()
		{
			ModifyStructureForm.WorkspaceRoot.WorkspaceRegistration.Remove(m_testStructureDeckWorkspaceBuilder.ViewID);
			ModifyStructureForm.WorkspaceRoot.WorkspaceRegistration.Remove(m_modifyStructureZoneBuilder.ViewID);
			
			OnAppTelecomDeactivate();
		}

		/// <summary>
		/// These overrides only call base, but sealing them stops subclasses from replacing these
		/// stages.
		/// </summary>
		protected override sealed void OnApplicationPostActivate()
		{
			base.OnApplicationPostActivate();
		}

		protected sealed override void OnApplicationPostInitialize()
		{
			base.OnApplicationPostInitialize();
		}

		protected sealed override void OnAppPostActivate()
		{
			base.OnAppPostActivate();
		}

		/// <summary>
		/// The remaining stages forward only to the matching telecom virtual.
		/// </summary>
		protected sealed override void OnAppPostDeactivate()
		{
			OnAppTelecomPostDeactivate();
		} 
		
		protected sealed override void OnAppPostInitialize()
		{
			OnAppTelecomPostInitialize();
		}

		protected sealed override void OnAppPreActivate()
		{
			OnAppTelecomPreActivate();
		}

		protected sealed override void OnAppPreDeactivate()
		{
			OnAppTelecomPreDeactivate();
		}

		/// <summary>
		/// Builds the child map for the modify-structure zone and always finishes by updating that
		/// workspace with it. Available: the topology listener is attached, the topology page maps
		/// to TOPOLOGY_AREA and the flag becomes true. Unavailable after being available: the
		/// listener is detached, the flag is cleared and the map stays empty, so the zone gets no
		/// topology child. Null content: the map is empty and the flag is left as it was.
		/// </summary>
		private void OnCandidateModelAvailabilityUpdateLayout(
			ICandidateModelAvailabilityAdaptiveContent content)
		{
			Dictionary<ViewID, IViewInfo> childrenViewIdViewInfoMap = new Dictionary<ViewID, IViewInfo>();

			if (content != null)
			{
				if (content.CandidateModelAvailability)
				{
					m_topologyAdaptiveContent.SetListener(m_topologyAcListener);

					childrenViewIdViewInfoMap.Add(m_topologyPageBuilder.ViewID, ViewBuildingServices.CreateZoneViewInfo(TOPOLOGY_AREA));
					m_candidateTestTemplateModelAvailable = true;
				}
				else if (m_candidateTestTemplateModelAvailable)
				{
					m_topologyAdaptiveContent.SetListener(null);
					m_candidateTestTemplateModelAvailable = false;
				}
			}

			UpdateDynamicContentWorkspace(ModifyStructureForm.WorkspaceRoot, m_modifyStructureZoneViewId, childrenViewIdViewInfoMap, m_candidateModelAvailabilityAdaptiveContent);
		}

		/// <summary>
		/// Deactivates the pages tied to candidate availability and detaches the topology listener
		/// if it is attached, which keeps the flag consistent with the listener.
		/// </summary>
		private void OnCandidateModelAvailabilityInvalidateLayout()
		{
			DeactivateDynamicApplicationPageBuilders(m_candidateModelAvailabilityAdaptiveContent);

			if (m_candidateTestTemplateModelAvailable)
			{
				m_topologyAdaptiveContent.SetListener(null);
				m_candidateTestTemplateModelAvailable = false;
			}
		}

		/// <summary>
		/// For non-null content, the left and right pages map to their zones in the decoupled zone,
		/// the decoupled zone maps into the test-structure deck, and the form is resized. The final
		/// two updates then apply both maps, with zoneViewID set to the decoupled zone. For null
		/// content, the final updates receive empty maps and a null zone ID.
		/// </summary>
		private void OnTopologyUpdateLayout(ITopologyAdaptiveContent content)
		{
			Dictionary<ViewID, IViewInfo> childViewIdViewInfoMapZoneCase = new Dictionary<ViewID, IViewInfo> (); 
			Dictionary<ViewID, IViewInfo> childViewIdViewInfoMapDeckCase = new Dictionary<ViewID, IViewInfo> ();
			ViewID zoneViewID = null;
			if (content != null)
			{
				UpdateDynamicContentWorkspace (ModifyStructureForm.WorkspaceRoot, m_testStructureDeckViewId, childViewIdViewInfoMapDeckCase,m_topologyAdaptiveContent);
				UpdateDynamicContentWorkspace (ModifyStructureForm.WorkspaceRoot, zoneViewID, childViewIdViewInfoMapZoneCase, m_topologyAdaptiveContent);
				
				childViewIdViewInfoMapZoneCase.Add(m_leftSideTestStructurePageBuilder.ViewID, ViewBuildingServices.CreateZoneViewInfo(LEFTSIDE_TEST_STRUCTURE_AREA));
				childViewIdViewInfoMapZoneCase.Add(m_rightSideTestStructurePageBuilder.ViewID, ViewBuildingServices.CreateZoneViewInfo(RIGHTSIDE_TEST_STRUCTURE_AREA));

				childViewIdViewInfoMapDeckCase.Add(m_decoupledTestStructureAreaZoneBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
				
				ModifyStructureForm.WorkspaceViewSize = GetModifyStructureFormSize();
				
				zoneViewID = m_decoupledTestStructureAreaZoneBuilder.ViewID;
				}

			UpdateDynamicContentWorkspace(ModifyStructureForm.WorkspaceRoot, m_testStructureDeckViewId, childViewIdViewInfoMapDeckCase, m_topologyAdaptiveContent);
			UpdateDynamicContentWorkspace(ModifyStructureForm.WorkspaceRoot, zoneViewID, childViewIdViewInfoMapZoneCase, m_topologyAdaptiveContent);

		}

		/// <summary>
		/// Deactivates every page registered against the topology controller, which covers the side
		/// pages, the coupled deck and the decoupled zone.
		/// </summary>
		private void OnTopologyInvalidateLayout()
		{
			DeactivateDynamicApplicationPageBuilders(m_topologyAdaptiveContent);
		}

		/// <summary>
		/// The telecom virtuals do nothing by default. Each one runs at a fixed point relative to
		/// this class's own work for the matching stage.
		/// </summary>
		protected virtual void OnAppTelecomPreInitialize()
		{
		}

		protected virtual void OnAppTelecomInitialize()
		{
		}
		
		protected virtual void OnAppTelecomUninitialize()
		{
		}
		
		/// <summary>
		/// Runs before the zone and deck are added to the form.
		/// </summary>
		protected virtual void OnAppTelecomActivate()
		{
		}
		
		/// <summary>
		/// Runs after the deck and zone have been removed from the form.
		/// </summary>
		protected virtual void OnAppTelecomDeactivate()
		{
		}

		protected virtual void OnAppTelecomPostUninitialize()
		{
		}

		protected virtual void OnAppTelecomPostDeactivate()
		{
		}

		protected virtual void OnAppTelecomPostInitialize()
		{
		}

		protected virtual void OnAppTelecomPreActivate()
		{
		}

		protected virtual void OnAppTelecomPreDeactivate()
		{
		}
	}
}
