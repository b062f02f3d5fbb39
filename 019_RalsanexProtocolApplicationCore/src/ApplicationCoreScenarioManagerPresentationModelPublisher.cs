/*
 * Publishes a scenario manager unit's presentation models on top of the base presentation
 * publisher's lifecycle. Each sealed override forwards its phase to a matching virtual
 * OnAppCoreScenarioManager hook. Several of them also do shared work around that hook: they
 * resolve the shell, director and scenario manager model containers, create published model IDs
 * from the containers' internal browsers, and take processors. They also register a selection unit
 * info entry with the shell and connect the scenario manager's dependencies controller, with this
 * object as provider. Setup steps call the hook last so subclasses see the shared state; teardown
 * steps call it first, while that state still exists, and then clear it. Module capabilities
 * follow the director resources' manifest events rather than the lifecycle phases.
 */
using System;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
	public class ApplicationCoreScenarioManagerPresentationModelPublisher : ApplicationCorePresentationModelPublisher,
																			IApplicationCoreScenarioManagerPresentationModelPublisher,
																			IDbUnitSelectionModelDependenciesProvider
	{
		/// <summary>
		/// Kept past construction because the manifest event handlers acquire and release module
		/// capabilities through it.
		/// </summary>
		private readonly IBaseApplicationCoreDirectorResources m_directorPresentationResources;

		/// <summary>
		/// Each of the three internal browsers is its model container cast with as, so it is null
		/// when the container does not implement the interface; all three are set while acquiring
		/// client resources and cleared on cleanup.
		/// </summary>
		private IApplicationCoreShellInternalModelBrowser m_shellInternalModelBrowser;

		private IApplicationCoreDirectorInternalModelBrowser m_directorInternalModelBrowser;

		private IApplicationCoreScenarioManagerInternalModelBrowser m_scenarioManagerInternalModelBrowser;

		/// <summary>
		/// Taken from the director browser during processor initialization and reachable from
		/// outside only through the explicit IDbUnitSelectionModelDependenciesProvider member.
		/// </summary>
		private ISelectionModelParentProcessor m_selectionModelParentProcessor;

		#region Properties

		/// <summary>
		/// The three model containers are resolved from the client model portal when client
		/// resources are acquired; they are null before that and after cleanup.
		/// </summary>
		protected IModelContainer ShellModelContainer { get; private set; }

		protected IModelContainer DirectorModelContainer { get; private set; }

		protected IModelContainer ScenarioManagerModelContainer { get; private set; }

		#region IDbUnitSelectionModelDependenciesProvider

		/// <summary>
		/// Alias of ScenarioActivatorStatusID, so both names return the same ID created from the
		/// director browser.
		/// </summary>
		public IModelID DbUnitActivatorStatusID
		{
			get { return ScenarioActivatorStatusID; }
		}

		/// <summary>
		/// Set during model ID initialization from the scenario manager browser and reset to null
		/// on uninitialization, like the other published IDs.
		/// </summary>
		public IModelID DbSelectionUnitInfoID { get; private set; }

		public IDbSelectionUnitInfoProcessor DbSelectionUnitInfoOperation { get; private set; }

		ISelectionModelParentProcessor IDbUnitSelectionModelDependenciesProvider.DbParentUnitSelectionModelProcessor
		{
			get { return m_selectionModelParentProcessor; }
		}

		public IModelID DbActiveUnitMonitorID { get; private set; }

		public IModelID ScenarioActivatorStatusID { get; private set; }

		public IDbTestPortalSnapshotProcessor TestPortalSnapshotOperation { get; private set; }

		#endregion

		/// <summary>
		/// Null until the director resources raise ManifestsAdded, and null again after
		/// RemovingManifests.
		/// </summary>
		protected Capability.FrameworkTypes.ICapabilityCatalog ModuleCapabilities { get; private set; }

		#endregion

		/// <summary>
		/// Subscribes to the director resources' manifest events here, so capability tracking
		/// starts at construction, independent of when the lifecycle phases run.
		/// </summary>
		protected ApplicationCoreScenarioManagerPresentationModelPublisher(OrganizationID organizationID, ApplicationCoreUnitPresentationFamily presentationFamily,
																IBaseApplicationCoreDirectorResources directorPresentationResources)
			: base(organizationID, presentationFamily, directorPresentationResources)
		{
			m_directorPresentationResources = directorPresentationResources;

			m_directorPresentationResources.ManifestsAdded += OnManifestResourcesAdded;
			m_directorPresentationResources.RemovingManifests += OnRemovingManifestResources;
		}


		#region IApplicationCoreScenarioManagerPresentationModelPublisher Implementation

		#region Model resources initialization

		/// <summary>
		/// Initializes ModelIDs and ModelProcessors.
		/// </summary>
		protected sealed override void OnAppCorePresentationAcquireAndBrowseClientResources()
		{
			ShellModelContainer = ClientModelPortal.ShellBrowser.ServiceAccess.ModelContainer;

			// The director container comes from two levels up the organization ID and the scenario
			// manager container from one level up: for an ID whose Parent is P and whose
			// Parent.Parent is G, the director browser is looked up with G and the scenario
			// manager browser with P.
			DirectorModelContainer = ClientModelPortal.GetDirectorBrowser(OrganizationID.Parent.Parent).ServiceAccess.ModelContainer;

			ScenarioManagerModelContainer = ClientModelPortal.GetScenarioManagerBrowser(OrganizationID.Parent).ServiceAccess.ModelContainer;

			m_shellInternalModelBrowser = ShellModelContainer as IApplicationCoreShellInternalModelBrowser;
			m_directorInternalModelBrowser = DirectorModelContainer as IApplicationCoreDirectorInternalModelBrowser;
			m_scenarioManagerInternalModelBrowser = ScenarioManagerModelContainer as IApplicationCoreScenarioManagerInternalModelBrowser;

			// Called after the containers and browsers are set, so an override can use them.
			OnAppCoreScenarioManagerAcquireAndBrowseClientResources();
		}

		/// <summary>
		/// Uninitializes ModelIDs and ModelProcessors.
		/// </summary>
		protected sealed override void OnAppCorePresentationCleanupAndReleaseClientResources()
		{
			// Hook runs first so an override can still reach the browsers and containers before
			// they are cleared.
			OnAppCoreScenarioManagerCleanupAndReleaseClientResources();

			m_shellInternalModelBrowser = null;
			m_directorInternalModelBrowser = null;
			m_scenarioManagerInternalModelBrowser = null;

			ShellModelContainer = null;
			DirectorModelContainer = null;
			ScenarioManagerModelContainer = null;
		}

		/// <summary>
		/// Activates model IDs.
		/// </summary>
		protected sealed override void OnAppCorePresentationActivateForModelIDs()
		{
			OnAppCoreScenarioManagerActivateForModelIDs();
		}

		/// <summary>
		/// Activates model processors.
		/// </summary>
		protected sealed override void OnAppCorePresentationActivateForProcessors()
		{
			OnAppCoreScenarioManagerActivateForProcessors();
		}

		/// <summary>
		/// Deactivates model IDs.
		/// </summary>
		protected sealed override void OnAppCorePresentationDeactivateForModelIDs()
		{
			OnAppCoreScenarioManagerDeactivateForModelIDs();
		}

		/// <summary>
		/// Deactivates model processors.
		/// </summary>
		protected sealed override void OnAppCorePresentationDeactivateForProcessors()
		{
			OnAppCoreScenarioManagerDeactivateForProcessors();
		}

		/// <summary>
		/// Initializes ModelIDs.
		/// </summary>
		protected sealed override void OnAppCorePresentationInitializeForModelIDs()
		{
			// Model IDs
			DbActiveUnitMonitorID = ClientModelPublicationFactory.CreateModelID(m_shellInternalModelBrowser.ActiveUnitMonitorID);
			// Each published ID is created by the publication factory from an ID exposed by one of
			// the three browsers: the active unit monitor from the shell, the activator status
			// from the director and the selection unit info from the scenario manager.
			ScenarioActivatorStatusID = ClientModelPublicationFactory.CreateModelID(m_directorInternalModelBrowser.ScenarioActivatorStatusID);
			DbSelectionUnitInfoID = ClientModelPublicationFactory.CreateModelID(m_scenarioManagerInternalModelBrowser.DbSelectionUnitInfoID);

			// Hook runs after all three IDs are assigned.
			OnAppCoreScenarioManagerInitializeForModelIDs();
		}

		/// <summary>
		/// Initializes Model Processors.
		/// </summary>
		protected sealed override void OnAppCorePresentationInitializeForProcessors()
		{
			// Model Processors
			TestPortalSnapshotOperation = m_directorInternalModelBrowser.TestPortalSnapshotProcessor;

			// Called after TestPortalSnapshotOperation is set but before
			// DbSelectionUnitInfoOperation and the parent processor are, so during this hook those
			// two still hold their previous values, null on first initialization or after
			// uninitialization.
			ConnectDbSelectionUnitInfoProcessorDependencies();

			DbSelectionUnitInfoOperation = m_scenarioManagerInternalModelBrowser.DbSelectionUnitInfoProcessor;

			m_selectionModelParentProcessor = m_directorInternalModelBrowser.SelectionModelParentProcessor;

			// Add Scenario Manager item in the shell's selection node
			if (m_shellInternalModelBrowser != null)
			{
				// Only when a shell browser exists, the scenario manager's selection unit info ID
				// and processor are registered in the shell's container under
				// OrganizationID.Parent; the cast throws if the shell's processor is of another
				// type.
				IDbSelectionUnitInfoContainerProcessor shellSelectionUnitInfoContainerProcessor = (IDbSelectionUnitInfoContainerProcessor)m_shellInternalModelBrowser.SelectionUnitInfoContainerProcessor;

				shellSelectionUnitInfoContainerProcessor.AddSelectionUnitInfo(OrganizationID.Parent, DbSelectionUnitInfoID, m_scenarioManagerInternalModelBrowser.DbSelectionUnitInfoProcessor);
			}

			//connect the scenario manager's DbModelProcessorDependenciesController
			m_scenarioManagerInternalModelBrowser.DbUnitSelectionModelDependenciesController.ConnectModels(this);

			// The dependencies controller above receives this object as its
			// IDbUnitSelectionModelDependenciesProvider, so every published ID and processor is
			// assigned before it connects; the subclass hook runs after that.
			OnAppCoreScenarioManagerInitializeForProcessors();
		}

		/// <summary>
		/// Clears ModelIDs.
		/// </summary>
		protected sealed override void OnAppCorePresentationUninitializeForModelIDs()
		{
			// Hook runs before the IDs are cleared so an override can still read them.
			OnAppCoreScenarioManagerUninitializeForModelIDs();

			DbActiveUnitMonitorID = null;
			ScenarioActivatorStatusID = null;
			DbSelectionUnitInfoID = null;
		}

		/// <summary>
		/// Clears Model processors.
		/// </summary>
		protected sealed override void OnAppCorePresentationUninitializeForProcessors()
		{
			// Hook first, then the dependencies controller is disconnected before the processors
			// it reads through this provider are cleared.
			OnAppCoreScenarioManagerUninitializeForProcessors();

			//disconnect the scenario manager's DbModelProcessorDependenciesController
			m_scenarioManagerInternalModelBrowser.DbUnitSelectionModelDependenciesController.DisconnectModels();

			m_selectionModelParentProcessor = null;

			TestPortalSnapshotOperation = null;
			DbSelectionUnitInfoOperation = null;

			// Runs after the operations are nulled, mirroring the connect hook, which runs before
			// DbSelectionUnitInfoOperation is set.
			DisconnectDbSelectionUnitInfoProcessorDependencies();

			// Skipped, like the registration, when no shell browser exists.
			if (m_shellInternalModelBrowser != null)
			{
				IDbSelectionUnitInfoContainerProcessor shellSelectionUnitInfoContainerProcessor = (IDbSelectionUnitInfoContainerProcessor)m_shellInternalModelBrowser.SelectionUnitInfoContainerProcessor;
				// Removal is keyed by OrganizationID.Parent, matching registration.
				shellSelectionUnitInfoContainerProcessor.RemoveSelectionUnitInfo(OrganizationID.Parent);
			}
		}

		/// <summary>
		/// The pre and post phase overrides only forward to their hooks; because they are sealed,
		/// the hooks are the extension points for subclasses.
		/// </summary>
		protected sealed override void OnAppCorePresentationPostActivate()
		{
			OnAppCoreScenarioManagerPostActivate();
		}

		protected sealed override void OnAppCorePresentationPostInitialize()
		{
			OnAppCoreScenarioManagerPostInitialize();
		}

		protected sealed override void OnAppCorePresentationPreDeactivate()
		{
			OnAppCoreScenarioManagerPreDeactivate();
		}

		protected sealed override void OnAppCorePresentationPostDeactivate()
		{
			OnAppCoreScenarioManagerPostDeactivate();
		}

		protected sealed override void OnAppCorePresentationPostUninitialize()
		{
			OnAppCoreScenarioManagerPostUninitialize();
		}

		protected sealed override void OnAppCorePresentationPreActivate()
		{
			OnAppCoreScenarioManagerPreActivate();
		}

		protected sealed override void OnAppCorePresentationPreInitialize()
		{
			OnAppCoreScenarioManagerPreInitialize();
		}

		#region Instrument Model Resources Initialization

		protected sealed override void OnAppCorePresentationAcquireAndBrowseInstrumentResources()
		{
			OnAppCoreScenarioManagerAcquireAndBrowseInstrumentResources();
		}

		protected sealed override void OnAppCorePresentationCleanupAndReleaseInstrumentResources()
		{
			OnAppCoreScenarioManagerCleanupAndReleaseInstrumentResources();
		}

		#endregion

		#region Scenario Manager Model Resources Initialization

		/// <summary>
		/// Initializes ModelIDs.
		/// </summary>
		protected virtual void OnAppCoreScenarioManagerInitializeForModelIDs()
		{ }

		/// <summary>
		/// Initializes Model Processors.
		/// </summary>
		protected virtual void OnAppCoreScenarioManagerInitializeForProcessors()
		{ }

		/// <summary>
		/// The hooks below are empty by default, so a subclass overrides only the phases it needs.
		/// </summary>
		protected virtual void OnAppCoreScenarioManagerPostActivate()
		{ }

		/// <summary>
		/// Activates model IDs.
		/// </summary>
		protected virtual void OnAppCoreScenarioManagerActivateForModelIDs()
		{ }

		/// <summary>
		/// Activates model processors.
		/// </summary>
		protected virtual void OnAppCoreScenarioManagerActivateForProcessors()
		{ }

		/// <summary>
		/// Deactivates model IDs.
		/// </summary>
		protected virtual void OnAppCoreScenarioManagerDeactivateForModelIDs()
		{ }

		/// <summary>
		/// Deactivates model processors.
		/// </summary>
		protected virtual void OnAppCoreScenarioManagerDeactivateForProcessors()
		{ }

		protected virtual void OnAppCoreScenarioManagerPostInitialize()
		{ }

		protected virtual void OnAppCoreScenarioManagerPreDeactivate()
		{ }

		protected virtual void OnAppCoreScenarioManagerPostDeactivate()
		{ }

		protected virtual void OnAppCoreScenarioManagerPostUninitialize()
		{ }

		protected virtual void OnAppCoreScenarioManagerPreActivate()
		{ }

		protected virtual void OnAppCoreScenarioManagerPreInitialize()
		{ }

		/// <summary>
		/// Clears ModelIDs.
		/// </summary>
		protected virtual void OnAppCoreScenarioManagerUninitializeForModelIDs()
		{ }

		/// <summary>
		/// Clears Model processors.
		/// </summary>
		protected virtual void OnAppCoreScenarioManagerUninitializeForProcessors()
		{ }

		protected virtual void OnAppCoreScenarioManagerAcquireAndBrowseInstrumentResources()
		{ }

		protected virtual void OnAppCoreScenarioManagerAcquireAndBrowseClientResources()
		{ }

		protected virtual void OnAppCoreScenarioManagerCleanupAndReleaseInstrumentResources()
		{ }

		protected virtual void OnAppCoreScenarioManagerCleanupAndReleaseClientResources()
		{ }


		#endregion // Scenario Manager Model Resources Initialization

		/// <summary>
		/// Extension point called partway through processor initialization, after the snapshot
		/// processor is taken.
		/// </summary>
		protected virtual void ConnectDbSelectionUnitInfoProcessorDependencies()
		{ }

		/// <summary>
		/// Extension point called during processor uninitialization, after the operations are
		/// cleared and before the shell entry is removed.
		/// </summary>
		protected virtual void DisconnectDbSelectionUnitInfoProcessorDependencies()
		{ }

		#endregion

		#endregion // IApplicationCoreScenarioManagerPresentationModelPublisher Implementation

		private void OnManifestResourcesAdded(object sender, EventArgs e)
		{
			// Stores the catalog the resources return each time manifests are added.
			ModuleCapabilities = m_directorPresentationResources.AcquireModuleCapabilities();
		}

		private void OnRemovingManifestResources(object sender, EventArgs e)
		{
			// Releases through the resources before dropping the reference, so ModuleCapabilities
			// stays null until the next ManifestsAdded.
			m_directorPresentationResources.ReleaseModuleCapabilities();
			ModuleCapabilities = null;
		}
	}
}
