/*
 * Publishes the director's model IDs and processor controllers to the rest of the application over
 * a fixed lifecycle. Every sealed OnBaseApp* override does the shared work and calls its matching
 * virtual OnApp* hook, which subclasses may override. Most setup steps run the hook after the
 * shared work, and every teardown step runs it first, so subclass cleanup still sees live
 * resources. The factory, test portal and notifiers acquired from Resources feed model ID creation
 * at activation. Processor activation copies controllers from the shell and director browsers and
 * hands this object to dependency controllers as their provider; the UI and Report families
 * publish different subsets.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.Framework;


namespace Ralsanex.Protocol.Application.Framework
{
    /// <summary>
    /// The class passes itself to ConnectModels and RegisterAdaptiveContent, so those consumers
    /// read its public properties through these provider interfaces, and a property that is still
    /// null at that moment is what they see.
    /// </summary>
    public class ApplicationDirectorPresentationModelPublisher : BaseApplicationDirectorPresentationModelPublisher, IApplicationDirectorPresentationModelPublisher,
                                                                 IDbTestPortalSnapshotProcessorDependenciesProvider, ISuspendResumeModelProvider,
                                                                 IInstrumentFailureModelProvider, IDbDriveDetectionModelProvider, IDbUserFileManagementModelProvider, IReportOpenModelProvider,
                                                                 // The model provider of its report generation adaptive content (its report model IDs).
                                                                 IGenerateReportAdaptiveContentModelProvider,
                                                                 // The model providers of the director's pages and forms.
                                                                 IReportGenerationViewModelProvider, IReportGenerationFormModelProvider, ISaveAndLoadModelProvider,
                                                                 ISaveAndLoadFormModelProvider, IImportAndExportModelProvider, IModuleDetailsModelProvider,
                                                                 IReportToolBarItemModelProvider, IStartStopModelProvider
    {
        /// <summary>
        /// Supplied at construction and registered, with this publisher as its model provider,
        /// during OnBaseAppPreInitialize.
        /// </summary>
        private readonly IAdaptiveContentModelController<IGenerateReportAdaptiveContent> m_generateReportAdaptiveContent;

        
        

        /// <summary>
        /// Acquired from Resources during instrument resource acquisition and released and nulled
        /// at cleanup; model ID and processor activation read its TestCaseHandler and
        /// ModuleInventory, so it must be set before they run.
        /// </summary>
        protected ICtrlTestPortal TestPortal { get; set; }
       
        
        /// <summary>
        /// Set once in the constructor from the director resources controller and used to acquire
        /// and release the factory, test portal and notifiers.
        /// </summary>
        protected IApplicationCoreDirectorResources Resources { get; set; }

        /// <summary>
        /// Creates TestActivationID and ModuleInventoryID, while every other model ID comes from
        /// ClientModelPublicationFactory; it is null outside the window between acquisition and
        /// cleanup.
        /// </summary>
        protected IModelPublicationFactory InstrumentModelPublicationFactory { get; private set; }


        /// <summary>
        /// Nothing is acquired here: the resources and adaptive content controller are only kept
        /// for later lifecycle steps.
        /// </summary>
        public ApplicationDirectorPresentationModelPublisher(OrganizationID organizationID,
                                                             ApplicationCoreUnitPresentationFamily presentationFamily,
                                                             IApplicationCoreDirectorResourcesCtrl directorPresentationResources, IAdaptiveContentModelController<IGenerateReportAdaptiveContent> generateReportAdaptiveContent)
            : base(organizationID, presentationFamily, directorPresentationResources)
        {
            Resources = directorPresentationResources;
            m_generateReportAdaptiveContent = generateReportAdaptiveContent;
        }



        protected sealed override void OnBaseAppInitializeForModelIDs()
        {
            // Only the UI family registers the shell's director activation processor as a
            // selection model listener on the director container; the unregister in
            // OnBaseAppUninitializeForModelIDs uses the same family check, so the two stay paired.
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                ((IUnitSelectionModelBrowser)DirectorModelContainer).SelectionModelListenerRegistration.RegisterSelectionModelListener(((IDirectorActivationProcessorBrowser)ShellModelContainer).DirectorActivationProcessor);
            }
           


            OnAppInitializeForModelIDs();
        }
        protected sealed override void OnBaseAppInitializeForProcessors()
        {
           
            OnAppInitializeForProcessors();
        }
        protected sealed override void OnBaseAppUninitializeForModelIDs()
        {
            // The subclass hook runs before the listener is removed, which reverses the order used
            // at initialization.
            OnAppUninitializeForModelIDs();

            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                ((IUnitSelectionModelBrowser)DirectorModelContainer).SelectionModelListenerRegistration.UnregisterSelectionModelListener(((IDirectorActivationProcessorBrowser)ShellModelContainer).DirectorActivationProcessor);
            }
        }
        protected sealed override void OnBaseAppUninitializeForProcessors()
        {
           
            OnAppUninitializeForProcessors();
        }
        protected sealed override void OnBaseAppPostActivate()
        {
           
            OnAppPostActivate();
        }
        protected sealed override void OnBaseAppActivateForModelIDs()
        {
            // For UI, eight IDs are wrapped through the publication factories: TestActivationID
            // comes from the instrument factory and the other seven from the client factory.
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                ITATestCaseHandler testCaseHandler = TestPortal.TestCaseHandler;
                IApplicationShellModelBrowser shellBrowser = (IApplicationShellModelBrowser)ShellModelContainer;

                DbShellInitializationSettingsID = ClientModelPublicationFactory.CreateModelID(shellBrowser.DbShellInitializationSettingsID);
                TestActivationID = InstrumentModelPublicationFactory.CreateModelID(testCaseHandler.TestActivationID);
                ReportGenerationModelID = ClientModelPublicationFactory.CreateModelID(shellBrowser.ReportGenerationModelID);
                ReportGenerationInfoModelID = ClientModelPublicationFactory.CreateModelID(shellBrowser.ReportGenerationInfoModelID);
                ReportDetailsModelID = ClientModelPublicationFactory.CreateModelID(shellBrowser.ReportDetailsModelID);
                ReportJobInformationModelID = ClientModelPublicationFactory.CreateModelID(shellBrowser.ReportJobInformationModelID);
                DriveDetectionModelID = ClientModelPublicationFactory.CreateModelID(shellBrowser.DriveDetectionModelID);
                UserFileManagementModelID = ClientModelPublicationFactory.CreateModelID(shellBrowser.UserFileManagementModelID);
            }
            else if (PresentationFamily == ApplicationCoreUnitPresentationFamily.Report)
            {
                // The Report family reads the shell browser through the client model portal
                // instead of ShellModelContainer and publishes five IDs, so
                // DbShellInitializationSettingsID, TestActivationID and ReportDetailsModelID stay
                // null.
                IApplicationShellModelBrowser shellBrowser = (IApplicationShellModelBrowser)ClientModelPortal.ShellBrowser.ServiceAccess.ModelContainer;

                ReportGenerationModelID = ClientModelPublicationFactory.CreateModelID(shellBrowser.ReportGenerationModelID);
                ReportGenerationInfoModelID = ClientModelPublicationFactory.CreateModelID(shellBrowser.ReportGenerationInfoModelID);
                ReportJobInformationModelID = ClientModelPublicationFactory.CreateModelID(shellBrowser.ReportJobInformationModelID);
                DriveDetectionModelID = ClientModelPublicationFactory.CreateModelID(shellBrowser.DriveDetectionModelID);
                UserFileManagementModelID = ClientModelPublicationFactory.CreateModelID(shellBrowser.UserFileManagementModelID);
            }

            // Created for every family, including one that matches neither branch; it needs
            // TestPortal and InstrumentModelPublicationFactory already acquired, or this line
            // throws NullReferenceException.
            ModuleInventoryID = InstrumentModelPublicationFactory.CreateModelID(TestPortal.ModuleInventory.ModuleInventoryID);

            OnAppActivateForModelIDs();
        }
        protected sealed override void OnBaseAppActivateForProcessors()
        {
            // Unlike model ID activation, this step has no family check: it always reads
            // TestPortal and casts ShellModelContainer, so both must be available in every family
            // that reaches it.
            ITATestCaseHandler testCaseHandler = TestPortal.TestCaseHandler;
            IApplicationDirectorModelBrowser directorBrowser = (IApplicationDirectorModelBrowser)DirectorModelContainer;
            IApplicationShellModelBrowser shellBrowser = (IApplicationShellModelBrowser)ShellModelContainer;

            SaveAndLoadOperation = directorBrowser.SaveAndLoadProcessor;
            DbShellInitializationSettingsOperation = shellBrowser.DbShellInitializationSettingsProcessor;
            TestOperation = testCaseHandler.TestOperationCtrl;
            SelectionUnitInfoProviderOperation = shellBrowser.SelectionUnitInfoProviderProcessor;
            RestoreDefaultOperation = shellBrowser.RestoreDefaultProcessor;
            TestPortalSetupOperation = TestPortal;
            TestActivation = testCaseHandler.TestActivationCtrl;
            UnitPresentationGroupActivatorProcessor = shellBrowser.UnitPresentationGroupActivatorProcessor;
            ReportGenerationModelCtrl = shellBrowser.ReportGenerationModelCtrl;
            // Connects this publisher as the report generation info provider; at this point
            // ReportGenerationModelCtrl is already set, but ReportGenerationInfoModelCtrl is still
            // null until the next line.
            shellBrowser.ReportGenerationInfoDependenciesController.ConnectModels(this);
            ReportGenerationInfoModelCtrl = shellBrowser.ReportGenerationInfoModelCtrl;
            ReportDetailsModelCtrl = shellBrowser.ReportDetailsModelCtrl;
            ReportJobInformationModelCtrl = shellBrowser.ReportJobInformationModelCtrl;
            DriveDetectionModelCtrl = shellBrowser.DriveDetectionModelCtrl;
            // This publisher is connected to the user file management dependencies before
            // UserFileManagementModelCtrl is assigned on the next line.
            shellBrowser.UserFileManagementDependenciesController.ConnectModels(this);
            UserFileManagementModelCtrl = shellBrowser.UserFileManagementModelCtrl;
            // The three director-side dependency controllers receive this publisher as their
            // provider; in non-UI families SuspendResumeNotifier and InstrumentFailureNotifier are
            // null when they connect.
            directorBrowser.TestPortalSnapshotProcessorDependenciesController.ConnectModels(this);
            directorBrowser.SuspendResumeProcessorDependenciesController.ConnectModels(this);
            directorBrowser.InstrumentFailureProcessorDependenciesController.ConnectModels(this);
            

            OnAppActivateForProcessors();
        }
        protected sealed override void OnBaseAppDeactivateForModelIDs()
        {
            // The subclass hook runs first, while every model ID is still set.
            OnAppDeactivateForModelIDs();

            // Clears exactly the IDs that activation created for each family, so a later
            // activation starts from null.
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                DbShellInitializationSettingsID = null;
                TestActivationID = null;
                ReportGenerationModelID = null;
                ReportGenerationInfoModelID = null;
                ReportDetailsModelID = null;
                ReportJobInformationModelID = null;
                DriveDetectionModelID = null;
                UserFileManagementModelID = null;


            }
            else  if (PresentationFamily == ApplicationCoreUnitPresentationFamily.Report)
            {
                ReportGenerationModelID = null;
                ReportGenerationInfoModelID = null;
                ReportJobInformationModelID = null;
                DriveDetectionModelID = null;
                UserFileManagementModelID = null;
            }


            ModuleInventoryID = null;


        }
        /// <summary>
        /// The report controllers are nulled before or after their DisconnectModels calls.
        /// </summary>
        protected sealed override void OnBaseAppDeactivateForProcessors()
        {
            // The subclass hook runs before any operation or controller is cleared.
            OnAppDeactivateForProcessors();

            SaveAndLoadOperation = null;
            DbShellInitializationSettingsOperation = null;
            TestOperation = null;
            SelectionUnitInfoProviderOperation = null;
            RestoreDefaultOperation = null;
            TestPortalSetupOperation = null;
            TestActivation = null;
            UnitPresentationGroupActivatorProcessor = null;
            ReportGenerationModelCtrl = null;
            ReportGenerationInfoModelCtrl = null;
            
            // Report generation info dependencies are disconnected only after both report
            // generation controllers are nulled, so the provider properties already read null
            // during the disconnect.
            IApplicationShellModelBrowser shellBrowser = (IApplicationShellModelBrowser)ShellModelContainer;

            
            shellBrowser.ReportGenerationInfoDependenciesController.DisconnectModels();
            ReportDetailsModelCtrl = null;
            ReportJobInformationModelCtrl = null;
            DriveDetectionModelCtrl = null;    
            UserFileManagementModelCtrl = null;   
            
            // User file management dependencies are disconnected after UserFileManagementModelCtrl
            // is nulled, which mirrors activation, where the connect came first.
            shellBrowser.UserFileManagementDependenciesController.DisconnectModels();

            IApplicationCoreDirectorModelBrowser directorBrowser = (IApplicationCoreDirectorModelBrowser)DirectorModelContainer;

            // The director-side dependency controllers are disconnected last, after every
            // operation and controller here has been nulled.
            directorBrowser.TestPortalSnapshotProcessorDependenciesController.DisconnectModels();
            directorBrowser.SuspendResumeProcessorDependenciesController.DisconnectModels();
            directorBrowser.InstrumentFailureProcessorDependenciesController.DisconnectModels();
        }
        protected sealed override void OnBaseAppPostInitialize()
        {
            OnAppPostInitialize();
        }
        protected sealed override void OnBaseAppPreDeactivate()
        {
            OnAppPreDeactivate();
        }
        protected sealed override void OnBaseAppPostDeactivate()
        {
            

            OnAppPostDeactivate();
        }
        protected sealed override void OnBaseAppPostUninitialize()
        {
            

            OnAppPostUninitialize();
        }
        protected sealed override void OnBaseAppPreActivate()
        {
           

            OnAppPreActivate();
        }
        protected sealed override void OnBaseAppPreInitialize()
        {
          

            OnAppPreInitialize();
            // Registers the report adaptive content with this publisher as its model provider;
            // unlike most setup steps, this runs after the subclass hook.
            RegisterAdaptiveContent(m_generateReportAdaptiveContent, this, null, null);
        }
        protected sealed override void OnBaseAppAcquireAndBrowseInstrumentResources()
        {
            // The factory and test portal are acquired for every family, but the two notifiers
            // only for UI, so they stay null for other families.
            InstrumentModelPublicationFactory = Resources.AcquireInstrumentModelPublicationFactory();
            TestPortal = Resources.AcquireTestPortal();
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                SuspendResumeNotifier = Resources.AcquireSuspendResumeNotifier();
                InstrumentFailureNotifier = Resources.AcquireInstrumentFailureNotifier();
            }
         
            // The subclass hook runs once the shared instrument resources are available.
            OnAppAcquireAndBrowseInstrumentResources();
        }
        protected sealed override void OnBaseAppAcquireAndBrowseClientResources()
        {
           
            OnAppAcquireAndBrowseClientResources();
        }
        protected sealed override void OnBaseAppCleanupAndReleaseInstrumentResources()
        {
            // After the subclass hook, resources are released in reverse order of acquisition:
            // notifiers, then test portal, then factory; each property is nulled right after its
            // release, so the publisher no longer exposes a released resource.
            OnAppCleanupAndReleaseInstrumentResources();

            
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                Resources.ReleaseSuspendResumeNotifier();
                SuspendResumeNotifier = null;
                Resources.ReleaseInstrumentFailureNotifier();
                InstrumentFailureNotifier = null;
            }
            
            
            Resources.ReleaseTestPortal();
            TestPortal = null;
            
            Resources.ReleaseInstrumentModelPublicationFactory();
            InstrumentModelPublicationFactory = null;
        }
        protected sealed override void OnBaseAppCleanupAndReleaseClientResources()
        {
            OnAppCleanupAndReleaseClientResources();
        }


        /// <summary>
        /// These are empty extension points, one per lifecycle step, each called from its sealed
        /// OnBaseApp* counterpart, so a subclass overrides only the steps it needs.
        /// </summary>
        protected virtual void OnAppInitializeForModelIDs()
        {

        }
        protected virtual void OnAppInitializeForProcessors()
        {

        }
        protected virtual void OnAppUninitializeForModelIDs()
        {

        }
        protected virtual void OnAppUninitializeForProcessors()
        {

        }
        protected virtual void OnAppPostActivate()
        {

        }
        protected virtual void OnAppActivateForModelIDs()
        {

        }
        protected virtual void OnAppActivateForProcessors()
        {

        }
        protected virtual void OnAppDeactivateForModelIDs()
        {

        }
        protected virtual void OnAppDeactivateForProcessors()
        {

        }
        protected virtual void OnAppPostInitialize()
        {

        }
        protected virtual void OnAppPreDeactivate()
        {

        }
        protected virtual void OnAppPostDeactivate()
        {

        }
        protected virtual void OnAppPostUninitialize()
        {

        }
        protected virtual void OnAppPreActivate()
        {

        }
        protected virtual void OnAppPreInitialize()
        {

        }
        protected virtual void OnAppAcquireAndBrowseInstrumentResources()
        {

        }
        protected virtual void OnAppAcquireAndBrowseClientResources()
        {

        }
        protected virtual void OnAppCleanupAndReleaseInstrumentResources()
        {

        }
        protected virtual void OnAppCleanupAndReleaseClientResources()
        {

        }



        public ICentralizedErrorInjectionCtrl CentralizedErrorInjectionOperation { get; private set; }
        public IModelID CentralizedErrorInjectionID { get; private set; }

        /// <summary>
        /// Set in OnBaseAppActivateForProcessors and nulled in OnBaseAppDeactivateForProcessors,
        /// like every operation and controller property below.
        /// </summary>
        public IDbSaveAndLoadProcessor SaveAndLoadOperation { get; private set; }

        /// <summary>
        /// Published only for the UI family, so it is null for Report.
        /// </summary>
        public IModelID DbShellInitializationSettingsID { get; private set; }
        public IDbShellInitializationSettingsProcessor DbShellInitializationSettingsOperation { get; private set; }

        public ITestOperationCtrl TestOperation { get; private set; }

        public IDbSelectionUnitInfoProviderProcessor SelectionUnitInfoProviderOperation { get; private set; }

        #region IDbDriveDetectionModelProvider Members

        /// <summary>
        /// Both families publish this ID, and the controller is set in every family.
        /// </summary>
        public IModelID DriveDetectionModelID { get; private set; }
        public IDbDriveDetectionModelCtrl DriveDetectionModelCtrl { get; private set; }

        #endregion

        #region IDbUserFileManagementModelProvider Members

        public IModelID UserFileManagementModelID { get; private set; }
        public IDbUserFileManagementModelCtrl UserFileManagementModelCtrl { get; private set; }

        #endregion

        public IClientRestoreDefaultProcessor RestoreDefaultOperation { get; private set; }

        public ICtrlTestPortalSetup TestPortalSetupOperation { get; private set; }

        public ITestActivationCtrl TestActivation { get; private set; }
        /// <summary>
        /// Published only for UI; unlike most IDs, it comes from the instrument factory.
        /// </summary>
        public IModelID TestActivationID { get; private set; }

        public IDbUnitPresentationGroupActivatorProcessor UnitPresentationGroupActivatorProcessor { get; private set; }

        public IModelID ReportGenerationModelID { get; private set; }
        public IDbReportGenerationModelCtrl ReportGenerationModelCtrl { get; private set; }
        public IModelID ReportGenerationInfoModelID { get; private set; }
        public IDbReportGenerationInfoModelCtrl ReportGenerationInfoModelCtrl { get; private set; }
        /// <summary>
        /// The ID is published only for UI, but the controller is set for every family.
        /// </summary>
        public IModelID ReportDetailsModelID { get; private set; }
        public IDbReportDetailsModelCtrl ReportDetailsModelCtrl { get; private set; }
        public IModelID ReportJobInformationModelID { get; private set; }
        public IDbReportJobInformationModelCtrl ReportJobInformationModelCtrl { get; private set; }

        /// <summary>
        /// Set for every family during model ID activation.
        /// </summary>
        public IModelID ModuleInventoryID { get; private set; }


        #region ISuspendResumeModelProvider Members


        /// <summary>
        /// Acquired only for the UI family and released at cleanup, so it is null otherwise.
        /// </summary>
        public ISuspendResumeNotifier SuspendResumeNotifier { get; private set; }

        #endregion

        #region IInstrumentFailureModelProvider Members

        /// <summary>
        /// Like the suspend/resume notifier, this is acquired only for UI and is null in other
        /// families.
        /// </summary>
        public IInstrumentFailureNotifier InstrumentFailureNotifier { get; private set; }

        #endregion
    }
}
