/*
 * Connects one scenario-level presentation unit to the model containers of the shell, director,
 * scenario manager and scenario above it, and publishes the model IDs and processors that
 * scenario-level presenters depend on. Each sealed lifecycle override does this class's share of
 * the work and then calls a matching empty virtual OnAppCoreScenario hook, so subclasses extend
 * the lifecycle without replacing it. Acquire and initialize steps do their work before calling
 * the hook, while cleanup and uninitialize steps call the hook first. The presentation family
 * passed to the constructor decides which steps apply. Module capabilities are fetched and
 * released separately, following the manifest events raised by the director resources.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Detections;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// The instance is itself the dependency provider handed to ConnectModels. Its public and
    /// explicit interface properties below give the connected controllers the IDs and processors
    /// gathered during initialization.
    /// </summary>
    public class ApplicationCoreScenarioPresentationModelPublisher : ApplicationCorePresentationModelPublisher,
        IApplicationCoreScenarioPresentationModelPublisher
    {
        private readonly IBaseApplicationCoreDirectorResources m_directorPresentationResources;
        private readonly IScenarioActivationTypeAdaptiveModelContentController m_scenarioAdaptiveContent;
        /// <summary>
        /// Assigned in OnAppCorePresentationInitializeForProcessors and cleared in
        /// OnAppCorePresentationUninitializeForProcessors. It is read only through the explicit
        /// IDbUnitSelectionModelDependenciesProvider property.
        /// </summary>
        private ISelectionModelParentProcessor m_selectionModelParentProcessor;
        private IDbScenarioMountingProcessorContainerProcessor m_dbScenarioMountingProcessorContainer;
        /// <summary>
        /// These four browsers come from an "as" cast of the containers, so each is null when its
        /// container does not implement the internal interface. Of the four, only the shell browser
        /// is null-checked before it is used.
        /// </summary>
        private IApplicationCoreShellInternalModelBrowser m_shellInternalModelBrowser;
        private IApplicationCoreDirectorInternalModelBrowser m_directorInternalModelBrowser;
        private IApplicationCoreScenarioManagerInternalModelBrowser m_scenarioManagerInternalModelBrowser;
        private IApplicationCoreScenarioInternalModelBrowser m_scenarioInternalModelBrowser;

        /// <summary>
        /// Set in the client-resource step, and for the Report family also in the
        /// instrument-resource step. The matching cleanup step sets them back to null.
        /// </summary>
        protected IModelContainer ShellModelContainer { get; private set; }
        protected IModelContainer DirectorModelContainer { get; private set; }
        protected IModelContainer ScenarioManagerModelContainer { get; private set; }
        protected IModelContainer ScenarioModelContainer { get; private set; }
        /// <summary>
        /// Null until ManifestsAdded fires, and null again once RemovingManifests has been handled.
        /// </summary>
        protected ICapabilityCatalog ModuleCapabilities { get; private set; }

        /// <summary>
        /// Subscribing here, before any lifecycle step runs, lets ModuleCapabilities track the
        /// manifest lifetime independently of initialize and activate.
        /// </summary>
        public ApplicationCoreScenarioPresentationModelPublisher(OrganizationID organizationID,
            ApplicationCoreUnitPresentationFamily presentationFamily,
            IBaseApplicationCoreDirectorResources directorPresentationResources,
            IScenarioActivationTypeAdaptiveModelContentController scenarioAdaptiveContent)
            : base(organizationID, presentationFamily, directorPresentationResources)
        {
            m_directorPresentationResources = directorPresentationResources;
            m_directorPresentationResources.ManifestsAdded += OnManifestResourcesAdded;
            m_directorPresentationResources.RemovingManifests += OnRemovingManifestResources;
            m_scenarioAdaptiveContent = scenarioAdaptiveContent;
        }

        protected sealed override void OnAppCorePresentationAcquireAndBrowseClientResources()
        {
            // The containers are looked up by walking up the organization tree. Parent is the
            // scenario, Parent.Parent is the scenario manager and Parent.Parent.Parent is the
            // director, while the shell browser needs no ID.
            ShellModelContainer = ClientModelPortal.ShellBrowser.ServiceAccess.ModelContainer;
            DirectorModelContainer = ClientModelPortal.GetDirectorBrowser(OrganizationID.Parent.Parent.Parent).ServiceAccess.ModelContainer;
            ScenarioManagerModelContainer = ClientModelPortal.GetScenarioManagerBrowser(OrganizationID.Parent.Parent).ServiceAccess.ModelContainer;
            ScenarioModelContainer = ClientModelPortal.GetScenarioBrowser(OrganizationID.Parent).ServiceAccess.ModelContainer;

            m_shellInternalModelBrowser = ShellModelContainer as IApplicationCoreShellInternalModelBrowser;
            m_directorInternalModelBrowser = DirectorModelContainer as IApplicationCoreDirectorInternalModelBrowser;
            m_scenarioManagerInternalModelBrowser = ScenarioManagerModelContainer as IApplicationCoreScenarioManagerInternalModelBrowser;
            m_scenarioInternalModelBrowser = ScenarioModelContainer as IApplicationCoreScenarioInternalModelBrowser;

            // Called last, so an override can already use the containers and internal browsers.
            OnAppCoreScenarioAcquireAndBrowseClientResources();
        }

        protected sealed override void OnAppCorePresentationCleanupAndReleaseClientResources()
        {
            // Called before anything is released, so an override can still reach the browsers and
            // containers.
            OnAppCoreScenarioCleanupAndReleaseClientResources();

            m_directorInternalModelBrowser = null;
            m_scenarioInternalModelBrowser = null;
            m_scenarioManagerInternalModelBrowser = null;
            m_shellInternalModelBrowser = null;

            ShellModelContainer = null;
            DirectorModelContainer = null;
            ScenarioManagerModelContainer = null;
            ScenarioModelContainer = null;
        }

        protected sealed override void OnAppCorePresentationAcquireAndBrowseInstrumentResources()
        {
            // Only Report units fetch the containers again here. For UI units, the
            // instrument-resource step leaves the values from the client-resource step unchanged.
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.Report)
            {
                ShellModelContainer = ClientModelPortal.ShellBrowser.ServiceAccess.ModelContainer;
                DirectorModelContainer = ClientModelPortal.GetDirectorBrowser(OrganizationID.Parent.Parent.Parent).ServiceAccess.ModelContainer;
                ScenarioManagerModelContainer = ClientModelPortal.GetScenarioManagerBrowser(OrganizationID.Parent.Parent).ServiceAccess.ModelContainer;
                ScenarioModelContainer = ClientModelPortal.GetScenarioBrowser(OrganizationID.Parent).ServiceAccess.ModelContainer;
            }

            OnAppCoreScenarioAcquireAndBrowseInstrumentResources();
        }

        protected sealed override void OnAppCorePresentationCleanupAndReleaseInstrumentResources()
        {
            OnAppCoreScenarioCleanupAndReleaseInstrumentResources();

            // The Report-only condition mirrors the acquire step, so UI units keep their
            // containers until client cleanup.
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.Report)
            {
                ShellModelContainer = null;
                DirectorModelContainer = null;
                ScenarioManagerModelContainer = null;
                ScenarioModelContainer = null;
            }
        }

        protected sealed override void OnAppCorePresentationPreInitialize()
        {
            // Only UI units register the adaptive content controller, with this instance passed as
            // its content owner.
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                RegisterAdaptiveContent(m_scenarioAdaptiveContent, this);
            }

            OnAppCoreScenarioPreInitialize();
        }

        protected sealed override void OnAppCorePresentationInitializeForModelIDs()
        {
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                // Model IDs are created only for UI units, from the IDs the internal browsers
                // publish. For Report units these properties stay null.
                DbActiveUnitMonitorID = ClientModelPublicationFactory.CreateModelID(m_shellInternalModelBrowser.ActiveUnitMonitorID);
                ScenarioActivatorStatusID = ClientModelPublicationFactory.CreateModelID(m_directorInternalModelBrowser.ScenarioActivatorStatusID);
                DbSelectionUnitInfoID = ClientModelPublicationFactory.CreateModelID(m_scenarioInternalModelBrowser.DbSelectionUnitInfoID);
                ScenarioActivatorStatusID = ClientModelPublicationFactory.CreateModelID(m_directorInternalModelBrowser.ScenarioActivatorStatusID);
            }

            OnAppCoreScenarioInitializeForModelIDs();
        }

        protected sealed override void OnAppCorePresentationInitializeForProcessors()
        {
            // Unlike the model IDs, the processors are taken for every family. They must be set
            // before ConnectModels below, because the controllers read them back through this
            // instance.
            DbScenarioMountingProcessor = m_scenarioInternalModelBrowser.DbScenarioMountingProcessor;
            m_dbScenarioMountingProcessorContainer = m_directorInternalModelBrowser.ScenarioMountingProcessorContainerProcessor;

            DbDefaultScenarioMountingProcessor = m_scenarioManagerInternalModelBrowser.DbDefaultScenarioMountingProcessor;

            DbSelectionUnitInfoOperation = m_scenarioInternalModelBrowser.DbSelectionUnitInfoProcessor;
            m_selectionModelParentProcessor = m_scenarioManagerInternalModelBrowser.SelectionModelParentProcessor;

            // When the shell container is not an internal shell browser, no selection unit info is
            // registered. The uninitialize step then skips removal for the same reason.
            if (m_shellInternalModelBrowser != null)
            {
                IDbSelectionUnitInfoContainerProcessor selectionUnitInfoContainerProcessor = m_shellInternalModelBrowser.SelectionUnitInfoContainerProcessor;
                // Registration is keyed by the scenario ID (OrganizationID.Parent), and removal
                // below passes the same key.
                selectionUnitInfoContainerProcessor.AddSelectionUnitInfo(OrganizationID.Parent, DbSelectionUnitInfoID,
                                                                         m_scenarioInternalModelBrowser.DbSelectionUnitInfoProcessor);
            }

            // Passes this instance as the provider, so the controllers read DbSelectionUnitInfoID,
            // the selection parent processor and the mounting processor container from the
            // properties below.
            m_scenarioInternalModelBrowser.DbUnitSelectionModelDependenciesController.ConnectModels(this);
            m_scenarioInternalModelBrowser.DbMountedScenarioFinderConfiguratorProcessorDependenciesController.ConnectModels(this);

            OnAppCoreScenarioInitializeForProcessors();
        }

        protected sealed override void OnAppCorePresentationUninitializeForModelIDs()
        {
            // The subclass hook runs before the IDs are cleared, and only UI units had IDs to
            // clear.
            OnAppCoreScenarioUninitializeForModelIDs();

            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                DbActiveUnitMonitorID = null;
                ScenarioActivatorStatusID = null;
                DbSelectionUnitInfoID = null;
                ScenarioActivatorStatusID = null;
            }
        }

        protected sealed override void OnAppCorePresentationUninitializeForProcessors()
        {
            OnAppCoreScenarioUninitializeForProcessors();

            // The scenario browser is derived again from ScenarioModelContainer instead of the
            // cached field, which the client cleanup step clears separately.
            IApplicationCoreScenarioInternalModelBrowser browser = ScenarioModelContainer as IApplicationCoreScenarioInternalModelBrowser;
            browser.DbUnitSelectionModelDependenciesController.DisconnectModels();
            browser.DbMountedScenarioFinderConfiguratorProcessorDependenciesController.DisconnectModels();

            m_selectionModelParentProcessor = null;

            DbScenarioMountingProcessor = null;
            m_dbScenarioMountingProcessorContainer = null;

            DbDefaultScenarioMountingProcessor = null;

            // Uses the same shell null check as the initialize step, and removes by the same
            // OrganizationID.Parent key that was used when adding.
            IApplicationCoreShellInternalModelBrowser shellBrowser = ShellModelContainer as IApplicationCoreShellInternalModelBrowser;
            if (shellBrowser != null)
            {
                IDbSelectionUnitInfoContainerProcessor selectionUnitInfoContainerProcessor = shellBrowser.SelectionUnitInfoContainerProcessor;
                selectionUnitInfoContainerProcessor.RemoveSelectionUnitInfo(OrganizationID.Parent);
            }
        }

        protected sealed override void OnAppCorePresentationPostUninitialize()
        {
            OnAppCoreScenarioPostUninitialize();
        }

        /// <summary>
        /// The pre, post, activate and deactivate steps add nothing at this level and only forward
        /// to the scenario hooks.
        /// </summary>
        protected sealed override void OnAppCorePresentationPreActivate()
        {
            OnAppCoreScenarioPreActivate();
        }

        protected sealed override void OnAppCorePresentationActivateForModelIDs()
        {
            OnAppCoreScenarioActivateForModelIDs();
        }

        protected sealed override void OnAppCorePresentationActivateForProcessors()
        {
            OnAppCoreScenarioActivateForProcessors();
        }

        protected sealed override void OnAppCorePresentationDeactivateForModelIDs()
        {
            OnAppCoreScenarioDeactivateForModelIDs();
        }

        protected sealed override void OnAppCorePresentationDeactivateForProcessors()
        {
            OnAppCoreScenarioDeactivateForProcessors();
        }

        protected sealed override void OnAppCorePresentationPostActivate()
        {
            OnAppCoreScenarioPostActivate();
        }

        protected sealed override void OnAppCorePresentationPostDeactivate()
        {
            OnAppCoreScenarioPostDeactivate();
        }

        protected sealed override void OnAppCorePresentationPostInitialize()
        {
            OnAppCoreScenarioPostInitialize();
        }

        protected sealed override void OnAppCorePresentationPreDeactivate()
        {
            OnAppCoreScenarioPreDeactivate();
        }

        /// <summary>
        /// The empty virtual hooks below are the extension points; a subclass overrides only the
        /// ones it needs.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppCoreScenarioPreInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioInitializeForModelIDs()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioInitializeForProcessors()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioUninitializeForModelIDs()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioUninitializeForProcessors()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioPostUninitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioPreActivate()
        {
        }

        protected virtual void OnAppCoreScenarioActivateForModelIDs()
        {
        }

        protected virtual void OnAppCoreScenarioActivateForProcessors()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioDeactivateForModelIDs()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioDeactivateForProcessors()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioAcquireAndBrowseClientResources()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioAcquireAndBrowseInstrumentResources()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioPostActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioPostDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioPostInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioPreDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioCleanupAndReleaseInstrumentResources()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppCoreScenarioCleanupAndReleaseClientResources()
        {
        }

        /// <summary>
        /// Holds the director's activator status ID for UI units after InitializeForModelIDs, and
        /// is null otherwise.
        /// </summary>
        public IModelID ScenarioActivatorStatusID { get; private set; }
        /// <summary>
        /// Returns the same ID as ScenarioActivatorStatusID under the name the unit-level interface
        /// expects.
        /// </summary>
        public IModelID DbUnitActivatorStatusID { get { return ScenarioActivatorStatusID; } }
        public IModelID DbSelectionUnitInfoID { get; private set; }
        public IDbSelectionUnitInfoProcessor DbSelectionUnitInfoOperation { get; private set; }

        /// <summary>
        /// Explicit so the selection parent processor is visible only through the dependency
        /// provider interface, not on the public surface.
        /// </summary>
        ISelectionModelParentProcessor IDbUnitSelectionModelDependenciesProvider.DbParentUnitSelectionModelProcessor
        {
            get { return m_selectionModelParentProcessor; }
        }

        public IModelID DbActiveUnitMonitorID { get; private set; }

        /// <summary>
        /// Exposes the director's mounting processor container to the mounted scenario finder
        /// configurator only through its provider interface.
        /// </summary>
        IDbScenarioMountingProcessorContainerProcessor IDbMountedScenarioFinderConfiguratorDependenciesModelProvider.DbScenarioMountingProcessorContainerProcessor
        {
            get { return m_dbScenarioMountingProcessorContainer; }
        }

        public IDbScenarioMountingProcessor DbScenarioMountingProcessor { get; private set; }
        public IDbDefaultScenarioMountingProcessor DbDefaultScenarioMountingProcessor { get; private set; }

        /// <summary>
        /// Each time manifests are added, the capabilities are fetched again from the director
        /// resources, replacing any earlier value.
        /// </summary>
        private void OnManifestResourcesAdded(object sender, EventArgs e)
        {
            ModuleCapabilities = m_directorPresentationResources.AcquireModuleCapabilities();
        }

        private void OnRemovingManifestResources(object sender, EventArgs e)
        {
            // The capabilities are released back to the director resources before the reference is
            // dropped.
            m_directorPresentationResources.ReleaseModuleCapabilities();
            ModuleCapabilities = null;
        }

        /// <summary>
        /// This is the ID of the scenario that owns this unit, the same key used for selection unit
        /// info registration.
        /// </summary>
        public OrganizationID ScenarioOrganizationID
        {
            get { return OrganizationID.Parent; }
        }
    }
}
