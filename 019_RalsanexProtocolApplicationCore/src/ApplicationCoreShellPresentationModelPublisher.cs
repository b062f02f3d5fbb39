/*
 * Publishes the shell's model IDs and processors to presentation code by reading them from the
 * shell model container and exposing them through the provider interfaces it implements. Acquiring
 * client resources stores the container and its internal browser view, and the initialize,
 * activate, deactivate and uninitialize phases all read that browser. In those phases it copies
 * processor references, builds model IDs, registers selection-unit info and connects dependency
 * controllers with this publisher as their provider. Teardown phases undo that work. Each sealed
 * phase forwards to an empty OnAppCoreShell* hook; setup phases call the hook after their own work
 * and teardown phases call it before.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Core
{
    public class ApplicationCoreShellPresentationModelPublisher
        : ApplicationCorePresentationModelPublisher,
            IApplicationCoreShellPresentationModelPublisher,
            IAboutModelProvider,
            ITestApplicationSelectionPageModelProvider,
            ITestApplicationSelectionWaitFormProcessorDependenciesProvider,                        
            IDbShellInitializationSettingsCtrlDependenciesProvider,
            IUnitPresentationGroupActivatorModelProvider,
            ILicenseAgreementModelProvider,
            IDbUnitSelectionModelDependenciesProvider,
            IDbApplicationDirectorActivatorStatusDependenciesProvider
    {
        #region Methodes

        /// <summary>
        /// Set during client-resource acquisition through an as-cast, so it is null if the
        /// container is of another type; cleared during cleanup.
        /// </summary>
        protected IApplicationCoreShellModelContainer ShellModelContainer
        { get; private set; }

        public ApplicationCoreShellPresentationModelPublisher(OrganizationID organizationID,
                                                              ApplicationCoreUnitPresentationFamily presentationFamily,
                                                              IApplicationCoreShellResourcesCtrl shellPresentationResources)
                : base(organizationID, presentationFamily, shellPresentationResources)
        {
        }

        protected sealed override void OnAppCorePresentationAcquireAndBrowseClientResources()
        {
            // The container must implement both interfaces: the as-casts give null otherwise, and
            // the later phases dereference the browser without checking.
            ShellModelContainer = ClientModelPortal.ShellBrowser.ServiceAccess.ModelContainer as IApplicationCoreShellModelContainer;
            // The browser is the same object as ShellModelContainer, viewed through its internal
            // interface.
            m_shellInternalModelBrowser = ShellModelContainer as IApplicationCoreShellInternalModelBrowser;

            // The hook runs after both fields are set, so derived code can use them.
            OnAppCoreShellAcquireAndBrowseClientResources();
        }

        protected sealed override void OnAppCorePresentationCleanupAndReleaseClientResources()
        {
            // Fields are cleared before the hook, so derived cleanup code already sees
            // ShellModelContainer as null.
            m_shellInternalModelBrowser = null;
            ShellModelContainer = null;

            OnAppCoreShellCleanupAndReleaseClientResources();
        }

        protected sealed override void OnAppCorePresentationAcquireAndBrowseInstrumentResources()
        {
            OnAppCoreShellAcquireAndBrowseInstrumentResources();
        }

        protected sealed override void OnAppCorePresentationCleanupAndReleaseInstrumentResources()
        {
            OnAppCoreShellCleanupAndReleaseInstrumentResources();
        }

        protected sealed override void OnAppCorePresentationActivateForModelIDs()
        {
            OnAppCoreShellActivateForModelIDs();
        }

        protected sealed override void OnAppCorePresentationActivateForProcessors()
        {
            // The explicit cast throws if the browser lacks this interface. Passing this works
            // because this class implements the matching provider interfaces in its declaration.
            IApplicationCoreShellDbModelProcessorDependenciesCtrlAccess shellModelDependencies = (IApplicationCoreShellDbModelProcessorDependenciesCtrlAccess)m_shellInternalModelBrowser;
            
            shellModelDependencies.DbUnitSelectionModelDependenciesController                  .ConnectModels(this);
            shellModelDependencies.DbApplicationDirectorActivatorStatusDependenciesProvider    .ConnectModels(this);
            shellModelDependencies.TestApplicationSelectionWaitFormProcessorDependenciesProvider.ConnectModels(this);

            // The derived hook runs after the three controllers are connected.
            OnAppCoreShellActivateForProcessors();
        }

        protected sealed override void OnAppCorePresentationDeactivateForModelIDs()
        {
            OnAppCoreShellDeactivateForModelIDs();
        }

        protected sealed override void OnAppCorePresentationDeactivateForProcessors()
        {
            // The derived hook runs before the disconnects, the reverse of activation order.
            OnAppCoreShellDeactivateForProcessors();

            // ShellModelContainer and the browser field hold the same reference, so these are the
            // controllers connected during activation.
            IApplicationCoreShellDbModelProcessorDependenciesCtrlAccess shellModelDependencies = ShellModelContainer as IApplicationCoreShellDbModelProcessorDependenciesCtrlAccess;

            shellModelDependencies.DbUnitSelectionModelDependenciesController                  .DisconnectModels();
            shellModelDependencies.DbApplicationDirectorActivatorStatusDependenciesProvider    .DisconnectModels();
            shellModelDependencies.TestApplicationSelectionWaitFormProcessorDependenciesProvider.DisconnectModels();
        }

        protected sealed override void OnAppCorePresentationInitializeForModelIDs()
        {
            // Each published ID comes from the browser's matching ID through the publication
            // factory. DbUnitActivatorStatusID also reads this value.
            DirectorActivatorStatusID       = ClientModelPublicationFactory.CreateModelID(m_shellInternalModelBrowser.DirectorActivatorStatusID);
            DbActiveUnitMonitorID           = ClientModelPublicationFactory.CreateModelID(m_shellInternalModelBrowser.ActiveUnitMonitorID);
            DbShellInitializationSettingsID = ClientModelPublicationFactory.CreateModelID(m_shellInternalModelBrowser.DbShellInitializationSettingsID);
            DbSelectionUnitInfoID           = ClientModelPublicationFactory.CreateModelID(m_shellInternalModelBrowser.DbSelectionUnitInfoID);
            UnitSelectionModelID            = ClientModelPublicationFactory.CreateModelID(m_shellInternalModelBrowser.UnitSelectionModelID);
            // Built from the same browser ID as UnitSelectionModelID, but through a separate
            // CreateModelID call.
            ShellDbUnitSelectionModelID     = ClientModelPublicationFactory.CreateModelID(m_shellInternalModelBrowser.UnitSelectionModelID);

            OnAppCoreShellInitializeForModelIDs();
        }

        protected sealed override void OnAppCorePresentationInitializeForProcessors()
        {
            // Copies the browser's processor references into the public properties that the
            // provider interfaces expose to connected controllers.
            ActiveUnitMonitorOperation                  = m_shellInternalModelBrowser.ActiveUnitMonitorProcessor;
            SelectionUnitInfoProviderProcessor          = m_shellInternalModelBrowser.SelectionUnitInfoProviderProcessor;
            TestApplicationSelectionWaitFormProcessor   = m_shellInternalModelBrowser.TestApplicationSelectionWaitFormProcessor;
            DbShellInitializationSettingsOperation      = m_shellInternalModelBrowser.DbShellInitializationSettingsProcessor;
            DirectorActivationOperation                 = m_shellInternalModelBrowser.DirectorActivationProcessor;
            ResourcesManagerOperation                   = m_shellInternalModelBrowser.ResourcesManagerProcessor;
            RestoreDefaultOperation                     = m_shellInternalModelBrowser.RestoreDefaultProcessor;
            DbSelectionUnitInfoOperation                = m_shellInternalModelBrowser.DbSelectionUnitInfoProcessor;
            UnitSelectionModelOperation                 = m_shellInternalModelBrowser.UnitSelectionModelProcessor;

            DbSelectionUnitInfoOperation                = m_shellInternalModelBrowser.DbSelectionUnitInfoProcessor;
            // The shell's selection-model processor is the same browser processor as
            // UnitSelectionModelOperation.
            ShellDbUnitSelectionModelProcessor          = m_shellInternalModelBrowser.UnitSelectionModelProcessor;
            
            if(m_shellInternalModelBrowser != null)
            {
                IDbSelectionUnitInfoContainerProcessor selectionUnitInfoCtrl = m_shellInternalModelBrowser.SelectionUnitInfoContainerProcessor;
                // Registers the selection-unit info processor under OrganizationID.Parent,
                // together with DbSelectionUnitInfoID. That ID stays null unless the model-ID
                // initialization phase has already run.
                selectionUnitInfoCtrl.AddSelectionUnitInfo(OrganizationID.Parent,DbSelectionUnitInfoID,m_shellInternalModelBrowser.DbSelectionUnitInfoProcessor);
            }

            ShellDbUnitSelectionModelProcessor          = m_shellInternalModelBrowser.UnitSelectionModelProcessor;

            // Backs the read-only UnitPresentationGroupActivator property until uninitialization
            // clears it.
            m_unitPresentationGroupActivator            = m_shellInternalModelBrowser.UnitPresentationGroupActivator;

            IApplicationCoreShellDbModelProcessorDependenciesCtrlAccess shellModelDependencies = (IApplicationCoreShellDbModelProcessorDependenciesCtrlAccess)m_shellInternalModelBrowser;
            // This connection is undone during processor uninitialization, before the activator
            // field is cleared.
            shellModelDependencies.DbUnitPresentationGroupActivatorProcessorDependenciesProvider    .ConnectModels(this);
            
            // Assigned without a cast, so the internal browser interface must inherit
            // IApplicationCoreShellModelBrowser.
            IApplicationCoreShellModelBrowser shellModelBrowser = m_shellInternalModelBrowser;
            // This provider is disconnected at the start of processor uninitialization, right
            // after the derived hook.
            shellModelBrowser.DbShellInitializationSettingsCtrlDependenciesProvider                 .ConnectModels(this);

            OnAppCoreShellInitializeForProcessors();
        }

        protected sealed override void OnAppCorePresentationPostDeactivate()
        {
            OnAppCoreShellPostDeactivate();
        }

        protected sealed override void OnAppCorePresentationPostUninitialize()
        {
            OnAppCoreShellPostUninitialize();
        }

        protected sealed override void OnAppCorePresentationPreActivate()
        {
            OnAppCoreShellPreActivate();
        }

        protected sealed override void OnAppCorePresentationPreInitialize()
        {
            OnAppCoreShellPreInitialize();
        }

        protected sealed override void OnAppCorePresentationPostActivate()
        {
            OnAppCoreShellPostActivate();
        }

        protected sealed override void OnAppCorePresentationPostInitialize()
        {
            OnAppCoreShellPostInitialize();
        }

        protected sealed override void OnAppCorePresentationPreDeactivate()
        {
            OnAppCoreShellPreDeactivate();
        }

        protected sealed override void OnAppCorePresentationUninitializeForModelIDs()
        {
            // The hook runs first, so derived code can still read the IDs before they are nulled.
            OnAppCoreShellUninitializeForModelIDs();

            // Clearing DirectorActivatorStatusID also makes DbUnitActivatorStatusID return null.
            DirectorActivatorStatusID       = null;
            DbActiveUnitMonitorID           = null;
            DbShellInitializationSettingsID = null;
            DbSelectionUnitInfoID           = null;
            UnitSelectionModelID            = null;
            ShellDbUnitSelectionModelID     = null;
        }

        protected sealed override void OnAppCorePresentationUninitializeForProcessors()
        {
            // Derived teardown runs while every processor reference is still set.
            OnAppCoreShellUninitializeForProcessors();

            ShellDbUnitSelectionModelProcessor                  = null;

            IApplicationCoreShellModelBrowser shellModelBrowser = m_shellInternalModelBrowser;
            // Disconnected before DbShellInitializationSettingsOperation is cleared, so the
            // provider is detached before its operation reference goes away.
            shellModelBrowser.DbShellInitializationSettingsCtrlDependenciesProvider.DisconnectModels();



            DbShellInitializationSettingsOperation              = null;

            ResourcesManagerOperation                           = null;
            DirectorActivationOperation                         = null;
            RestoreDefaultOperation                             = null;

            if(m_shellInternalModelBrowser != null)
            {
                // Removal uses the same container processor that received the registration during
                // initialization.
                IDbSelectionUnitInfoContainerProcessor selectionUnitInfoCtrl = m_shellInternalModelBrowser.SelectionUnitInfoContainerProcessor;
                // Removal is keyed by OrganizationID.Parent, matching registration.
                selectionUnitInfoCtrl.RemoveSelectionUnitInfo(OrganizationID.Parent);
            }

            SelectionUnitInfoProviderProcessor                  = null;
            TestApplicationSelectionWaitFormProcessor           = null;
            

            // Same explicit cast as in initialization. The provider is disconnected before the
            // activator reference it was set up alongside is dropped.
            IApplicationCoreShellDbModelProcessorDependenciesCtrlAccess shellModelDependencies = (IApplicationCoreShellDbModelProcessorDependenciesCtrlAccess)m_shellInternalModelBrowser;
            shellModelDependencies.DbUnitPresentationGroupActivatorProcessorDependenciesProvider.DisconnectModels();

            m_unitPresentationGroupActivator                    = null;
        }

#pragma warning disable
        /// <summary>
        /// Each hook below is empty and is called from its matching sealed phase above, so derived
        /// publishers override only the phases they need.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppCoreShellInitializeForModelIDs(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellInitializeForProcessors(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellPostActivate(){}        

        [CoverageExclude]
        protected virtual void OnAppCoreShellActivateForModelIDs(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellActivateForProcessors(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellDeactivateForModelIDs(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellDeactivateForProcessors(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellPostInitialize(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellPreDeactivate(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellPostDeactivate(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellPostUninitialize(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellPreActivate(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellPreInitialize(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellUninitializeForModelIDs(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellUninitializeForProcessors(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellAcquireAndBrowseInstrumentResources(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellCleanupAndReleaseInstrumentResources(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellAcquireAndBrowseClientResources(){}

        [CoverageExclude]
        protected virtual void OnAppCoreShellCleanupAndReleaseClientResources(){}
#pragma warning restore
        #endregion
        #region Proprietes

        /// <summary>
        /// Set when client resources are acquired and cleared at cleanup. Every initialize,
        /// activate and uninitialize phase that touches processors reads it, so acquisition must
        /// come first.
        /// </summary>
        private IApplicationCoreShellInternalModelBrowser m_shellInternalModelBrowser;
        private IUnitPresentationGroupActivator m_unitPresentationGroupActivator;

        public IDbUnitSelectionModelProcessor UnitSelectionModelOperation
        { get; private set; }

        public IModelID UnitSelectionModelID
        { get; private set; }

        public IModelID DirectorActivatorStatusID
        { get; private set; }

        /// <summary>
        /// An alias that returns the same ID as DirectorActivatorStatusID, following it through
        /// initialization and clearing.
        /// </summary>
        public IModelID DbUnitActivatorStatusID
        { get { return DirectorActivatorStatusID; } }

        public IModelID DbSelectionUnitInfoID
        { get; private set; }

        public IDbSelectionUnitInfoProcessor DbSelectionUnitInfoOperation
        { get; private set; }

        /// <summary>
        /// Explicit implementation, so this is visible only through
        /// IDbUnitSelectionModelDependenciesProvider; the shell publisher returns no parent
        /// processor there.
        /// </summary>
        ISelectionModelParentProcessor IDbUnitSelectionModelDependenciesProvider.DbParentUnitSelectionModelProcessor
        { get { return null; } }

        public IModelID DbActiveUnitMonitorID
        { get; private set; }

        public IApplicationCoreResourcesManagerProcessor ResourcesManagerOperation
        { get; private set; }

        public IDbApplicationDirectorActivationProcessor DirectorActivationOperation
        { get; private set; }

        public IClientRestoreDefaultProcessor RestoreDefaultOperation
        { get; private set; }

        public IDbActiveUnitMonitorProcessor ActiveUnitMonitorOperation
        { get; private set; }

        public IModelID ShellDbUnitSelectionModelID
        { get; private set; }

        public IDbUnitSelectionModelProcessor ShellDbUnitSelectionModelProcessor
        { get; private set; }

        public IDbSelectionUnitInfoProviderProcessor SelectionUnitInfoProviderProcessor
        { get; private set; }

        public ITestApplicationSelectionWaitFormProcessor TestApplicationSelectionWaitFormProcessor
        { get; private set; }

        public IModelID DbShellInitializationSettingsID
        { get; private set; }

        public IDbShellInitializationSettingsProcessor DbShellInitializationSettingsOperation
        { get; private set; }

        /// <summary>
        /// Null outside the span between processor initialization and processor uninitialization.
        /// </summary>
        public IUnitPresentationGroupActivator UnitPresentationGroupActivator
        { get { return m_unitPresentationGroupActivator; } }

        #endregion

    }
}
