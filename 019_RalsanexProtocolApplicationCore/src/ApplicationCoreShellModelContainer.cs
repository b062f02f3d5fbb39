/*
 * Holds the core shell's model controllers and processors, creating them when the model container
 * initializes and dropping them when it uninitializes, and exposes them through many browser and
 * access interfaces. Each controller backed by a database object is created under a fixed model
 * name, and that same name later looks up its object ID through GetObjectID. Every lifecycle
 * override is sealed and forwards to an OnAppCore virtual hook, so subclasses extend the lifecycle
 * without replacing the core steps. Several getters cast one stored controller to a further
 * interface, so the created implementations must support those interfaces or the cast throws when
 * the getter is read.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
	/// <summary>
	/// Members declared with an interface prefix are reachable only through a reference of that
	/// interface type, while the public members can also be used on the class directly.
	/// </summary>
	public class ApplicationCoreShellModelContainer : ApplicationCoreModelContainer,
		IApplicationCoreShellModelContainer,
		IApplicationCoreShellInternalModelBrowser, IApplicationCoreShellModelBrowser,
		IDirectorActivatorStatusModelBrowser, IDirectorActivationProcessorBrowser,
		IReportGenerationModelBrowser, IReportDetailsModelBrowser, IReportJobInformationModelBrowser,
		IUserFileManagementModelBrowser, IModelBrowser,
		ISelectionModelBrowser, IUnitSelectionModelBrowser, IActiveUnitMonitorProcessorBrowser, IActiveUnitMonitorBrowser
		, IApplicationCoreShellDbModelProcessorDependenciesCtrlAccess
		, IUnitPresentationGroupActivatorModelBrowser
	{
		#region Model names
		/// <summary>
		/// Each name is passed to CreateDbObjectController when its controller is created and to
		/// GetObjectID by the matching ID getter, so both uses must share the same constant.
		/// Processors made with CreateDbProcessor take no name and have no ID getter.
		/// </summary>
		private const string m_dbActiveUnitMonitorName = "ActiveUnitMonitor";
		private const string m_dbSelectionUnitInfoName = "ShellDbSelectionUnitInfo";
		private const string m_dbUnitSelectionModelName = "ShellDbUnitSelectionModel";
		private const string m_dbActivatorStatusName = "DbApplicationDirectorActivatorStatus";
		private const string m_dbRunningTestMonitorName = "ShellDbRunningTestMonitor";
		private const string m_dbDirectorTestExclusivityMonitorName = "ShellDirectorTestExclusivityMonitor";
		private const string m_dbShellInitializationSettingsName = "ShellInitializationSettings";
		private const string m_reportGenerationModelName = "ReportGenerationModelId";
		private const string m_reportGenerationInfoModelName = "ReportGenerationInfoModelId";
		private const string m_reportDetailsModelName = "ReportDetailsModelId";
		private const string m_reportJobInformationModelName = "ReportJobInformationModelId";
		private const string m_driveDetectorModelName = "DriveDetectorModelNameId";
		private const string m_userFileManagementModelName = "UserFileManagementModelNameId";
		#endregion

		/// <summary>
		/// Each field stays null until OnModelContainerInitialize assigns it, so a getter read
		/// before initialize returns null, and a casting getter returns null as well.
		/// </summary>
		private IDbActiveUnitMonitorProcessor m_dbActiveUnitMonitorProcessor;
		private IDbSelectionUnitInfoProcessor m_dbSelectionUnitInfoCtrl;
		private IDbUnitSelectionModelProcessor m_dbUnitSelectionModelCtrl;
		private IDbSelectionUnitInfoContainerProcessor m_dbSelectionUnitInfoContainerProcessor;
		private IDbApplicationDirectorActivationProcessor m_dbActivationProcessor;
		private IDbApplicationDirectorActivatorStatusCtrl m_dbActivatorStatusCtrl;
		private ITestApplicationSelectionWaitFormProcessor m_testAppSelectionWaitFormProcessor;
		private IDbRunningTestMonitorProcessor m_dbRunningTestMonitorProcessor;
		private IDbDirectorTestExclusivityMonitorProcessor m_dbDirectorTestExclusivityMonitorProcessor;
		private IDbShellInitializationSettingsProcessor m_dbShellInitializationSettingsProcessor;
		private IApplicationCoreResourcesManagerProcessor m_resourcesManagerProcessor;
		private IClientRestoreDefaultProcessor m_restoreDefaultProcessor;
		private IDbUnitPresentationGroupActivatorProcessor m_dbUnitPresentationGroupActivatorProcessor;
		private IDbReportGenerationModelCtrl m_reportGenerationModelController;
		private IDbReportGenerationInfoModelCtrl m_reportGenerationInfoModelController;
		private IDbReportDetailsModelCtrl m_reportDetailsModelController;
		private IDbReportJobInformationModelCtrl m_reportJobInformationModelController;
		private IDbDriveDetectionModelCtrl m_driveDetectorModelController;
		private IDbUserFileManagementModelCtrl m_userFileManagementDependenciesController;

		/// <summary>
		/// Calls the base class's parameterless constructor, so no organization ID or processor
		/// factory is passed on from here.
		/// </summary>
		protected ApplicationCoreShellModelContainer()
		{
		}

		/// <summary>
		/// Hands the organization ID and processor factory to the base class, which supplies the
		/// CreateDbProcessor, CreateDbObjectController and GetObjectID helpers used below.
		/// </summary>
		public ApplicationCoreShellModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory)
			: base(organizationID, factory)
		{
		}

		/// <summary>
		/// Sealed, so the pre-initialize step can only be extended through
		/// OnAppCoreModelContainerPreInitialize; the other sealed lifecycle overrides follow the
		/// same pattern.
		/// </summary>
		protected sealed override void OnModelContainerPreInitialize()
		{
			OnAppCoreModelContainerPreInitialize();
		}

		protected sealed override void OnModelContainerInitialize()
		{
			// The container processor is created first, before the selection unit info controller
			// and the unit selection model. CreateDbProcessor takes no model name, so this
			// processor has no object ID getter.
			m_dbSelectionUnitInfoContainerProcessor = CreateDbProcessor<IDbSelectionUnitInfoContainerProcessor>();
			// Goes through the virtual CreateSelectionUnitInfoCtrl, so a subclass can supply a
			// different controller for the same model name. Whatever it returns is what
			// IUnitSelectionModelBrowser.DbSelectionUnitInfoProcessor hands out.
			m_dbSelectionUnitInfoCtrl = CreateSelectionUnitInfoCtrl(m_dbSelectionUnitInfoName);
			// The type arguments give, in order, the controller interface returned, the model
			// interface and the concrete model type. DbObjectPersistencyDescription.None is used
			// here and for the status and monitor models that follow.
			m_dbUnitSelectionModelCtrl = CreateDbObjectController<IDbUnitSelectionModelProcessor, IDbUnitSelectionModel, DbUnitSelectionModel>(m_dbUnitSelectionModelName, DbObjectPersistencyDescription.None);
			m_dbActivationProcessor = CreateDbProcessor<IDbApplicationDirectorActivationProcessor>();
			m_dbActivatorStatusCtrl = CreateDbObjectController<IDbApplicationDirectorActivatorStatusCtrl, IDbApplicationDirectorActivatorStatus, DbApplicationDirectorActivatorStatus>(m_dbActivatorStatusName, DbObjectPersistencyDescription.None);
			m_testAppSelectionWaitFormProcessor = CreateDbProcessor<ITestApplicationSelectionWaitFormProcessor>();
			m_dbActiveUnitMonitorProcessor = CreateDbObjectController<IDbActiveUnitMonitorProcessor, IDbActiveUnitMonitor, DbActiveUnitMonitor>(m_dbActiveUnitMonitorName, DbObjectPersistencyDescription.None);
			m_dbRunningTestMonitorProcessor = CreateDbObjectController<IDbRunningTestMonitorProcessor, IDbRunningTestMonitor, DbRunningTestMonitor>(m_dbRunningTestMonitorName, DbObjectPersistencyDescription.None);
            m_dbDirectorTestExclusivityMonitorProcessor = CreateDbObjectController<IDbDirectorTestExclusivityMonitorProcessor, IDbDirectorTestExclusivityMonitor, DbDirectorTestExclusivityMonitor>(m_dbDirectorTestExclusivityMonitorName, DbObjectPersistencyDescription.None);
			// The shell initialization settings are the only model here created with
			// DbObjectPersistencyDescription.Persistable alone.
			m_dbShellInitializationSettingsProcessor = CreateDbObjectController<IDbShellInitializationSettingsProcessor, IDbShellInitializationSettings, DbShellInitializationSettings>(m_dbShellInitializationSettingsName, DbObjectPersistencyDescription.Persistable);
			m_resourcesManagerProcessor = CreateDbProcessor<IApplicationCoreResourcesManagerProcessor>();
			m_restoreDefaultProcessor = CreateDbProcessor<IClientRestoreDefaultProcessor>();
            m_dbUnitPresentationGroupActivatorProcessor = CreateDbProcessor<IDbUnitPresentationGroupActivatorProcessor>();

            // The drive detection and user file management models use AlwaysLive, as does the
            // report generation model below.
            m_driveDetectorModelController = CreateDbObjectController<IDbDriveDetectionModelCtrl, IDbDriveDetectionModel, DbDriveDetectionModel>(m_driveDetectorModelName, DbObjectPersistencyDescription.AlwaysLive);
            m_userFileManagementDependenciesController = CreateDbObjectController<IDbUserFileManagementModelCtrl, IDbUserFileManagementModel, DbUserFileManagementModel>(m_userFileManagementModelName, DbObjectPersistencyDescription.AlwaysLive);

            m_reportGenerationModelController = CreateDbObjectController<IDbReportGenerationModelCtrl, IDbReportGenerationModel, DbReportGenerationModel>(m_reportGenerationModelName, DbObjectPersistencyDescription.AlwaysLive);
            // The report generation info, details and job information models are created with
            // PersistableAndAlwaysLive.
            m_reportGenerationInfoModelController = CreateDbObjectController<IDbReportGenerationInfoModelCtrl, IDbReportGenerationInfoModel, DbReportGenerationInfoModel>(m_reportGenerationInfoModelName, DbObjectPersistencyDescription.PersistableAndAlwaysLive);
            m_reportDetailsModelController = CreateDbObjectController<IDbReportDetailsModelCtrl, IDbReportDetailsModel, DbReportDetailsModel>(m_reportDetailsModelName, DbObjectPersistencyDescription.PersistableAndAlwaysLive);
            m_reportJobInformationModelController = CreateDbObjectController<IDbReportJobInformationModelCtrl, IDbReportJobInformationModel, DbReportJobInformationModel>(m_reportJobInformationModelName, DbObjectPersistencyDescription.PersistableAndAlwaysLive);
            // The subclass hook runs last, so an override can read every core property assigned
            // above.
            OnAppCoreModelContainerInitialize();
		}

		protected sealed override void OnModelContainerActivate()
		{
			OnAppCoreModelContainerActivate();
		}

		protected sealed override void OnModelContainerDeactivate()
		{
			OnAppCoreModelContainerDeactivate();
		}

		protected sealed override void OnModelContainerPostDeactivate()
		{
			OnAppCoreModelContainerPostDeactivate();
		}

		protected sealed override void OnModelContainerPostUninitialize()
		{
			OnAppCoreModelContainerPostUninitialize();
		}

		protected sealed override void OnModelContainerPreActivate()
		{
			OnAppCoreModelContainerPreActivate();
		}

		protected sealed override void OnModelContainerUninitialize()
		{
			// The hook runs before the fields are set to null, so an override can still reach the
			// core controllers while it releases its own state.
			OnAppCoreModelContainerUninitialize();

			// Every core field is cleared here, so the getters return null after uninitialize.
			m_dbDirectorTestExclusivityMonitorProcessor = null;
			m_dbSelectionUnitInfoContainerProcessor = null;
			m_dbSelectionUnitInfoCtrl = null;
			m_dbUnitSelectionModelCtrl = null;
			m_dbActivationProcessor = null;
			m_dbActivatorStatusCtrl = null;
			m_dbActiveUnitMonitorProcessor = null;
			m_testAppSelectionWaitFormProcessor = null;
			m_dbRunningTestMonitorProcessor = null;
			m_dbShellInitializationSettingsProcessor = null;
			m_resourcesManagerProcessor = null;
			m_restoreDefaultProcessor = null;
		    m_dbUnitPresentationGroupActivatorProcessor = null;
			m_reportGenerationModelController = null;
			m_reportGenerationInfoModelController = null;
			m_reportDetailsModelController = null;
			m_reportJobInformationModelController = null;
            m_driveDetectorModelController = null;
            m_userFileManagementDependenciesController = null;
		}

		/// <summary>
		/// Default creation of the selection unit info controller, which builds a
		/// DbSelectionUnitInfo model controller under the given name with
		/// DbObjectPersistencyDescription.None. If an override creates it under another name,
		/// DbSelectionUnitInfoID still looks up the constant passed in, not that other name.
		/// </summary>
		protected virtual IDbSelectionUnitInfoProcessor CreateSelectionUnitInfoCtrl(string objectName)
		{
			IDbSelectionUnitInfoProcessor ret = CreateDbObjectController<IDbSelectionUnitInfoProcessor, IDbSelectionUnitInfo, DbSelectionUnitInfo>(objectName, DbObjectPersistencyDescription.None);
			return ret;
		}

		protected virtual void OnAppCoreModelContainerPreInitialize() { }
		protected virtual void OnAppCoreModelContainerInitialize() { }
		protected virtual void OnAppCoreModelContainerActivate() { }
		protected virtual void OnAppCoreModelContainerDeactivate() { }
		protected virtual void OnAppCoreModelContainerPostDeactivate() { }
		protected virtual void OnAppCoreModelContainerPostUninitialize() { }
		protected virtual void OnAppCoreModelContainerPreActivate() { }
		protected virtual void OnAppCoreModelContainerUninitialize() { }

	    /// <summary>
	    /// This is the only writer of UnitPresentationGroupActivator, whose setter is private.
	    /// OnModelContainerUninitialize does not reset the property, so a value set here remains
	    /// after uninitialize.
	    /// </summary>
	    public void SetUnitPresentationGroupActivator(IUnitPresentationGroupActivator unitPresentationGroupActivator)
	    {
	        UnitPresentationGroupActivator = unitPresentationGroupActivator;
	    }

		#region IUnitSelectionModelBrowser Membres

		IDbObjectID IUnitSelectionModelBrowser.DbSelectionUnitInfoID
		{
			// Each read resolves the object ID by model name through the base container; no ID is
			// stored in a field.
			get { return GetObjectID(m_dbSelectionUnitInfoName); }
		}

		IDbSelectionUnitInfoProcessor IUnitSelectionModelBrowser.DbSelectionUnitInfoProcessor
		{
			get { return m_dbSelectionUnitInfoCtrl; }
		}

		public IDbUnitSelectionModelProcessor UnitSelectionModelProcessor
		{
			get { return m_dbUnitSelectionModelCtrl; }
		}

		public IDbObjectID UnitSelectionModelID
		{
			get { return GetObjectID(m_dbUnitSelectionModelName); }
		}
		#endregion

		#region ISelectionModelBrowser Membres

		public ISelectionModelListenerRegistration SelectionModelListenerRegistration
		{
			// All three ISelectionModelBrowser members and
			// DbUnitSelectionModelDependenciesController return the same unit selection model
			// controller, each cast to another interface. An explicit cast throws
			// InvalidCastException if the created controller lacks that interface, and yields null
			// while the field is null.
			get { return (ISelectionModelListenerRegistration)m_dbUnitSelectionModelCtrl; }
		}

		ISelectionModelChild ISelectionModelBrowser.SelectionModelChild
		{
			get { return (ISelectionModelChild)m_dbUnitSelectionModelCtrl; }
		}

		ISelectionModelParentProcessor ISelectionModelBrowser.SelectionModelParentProcessor
		{
			get { return (ISelectionModelParentProcessor)m_dbUnitSelectionModelCtrl; }
		}

		#endregion

		#region IDirectorActivationModelBrowser Members

		IDirectorActivationModel IDirectorActivationModelBrowser.DirectorActivationModel
		{
			// This member and DirectorActivationProcessor both return the one activation
			// processor, matching the single component the installer registers for both services.
			get { return m_dbActivationProcessor; }
		}
		#endregion IDirectorActivationModelBrowser Members

		#region IApplicationCoreShellDbModelProcessorDependenciesCtrlAccess implementation

		IDbModelProcessorDependenciesController<IDbUnitSelectionModelDependenciesProvider> IApplicationCoreShellDbModelProcessorDependenciesCtrlAccess.DbUnitSelectionModelDependenciesController
		{
			get { return (IDbModelProcessorDependenciesController<IDbUnitSelectionModelDependenciesProvider>)m_dbUnitSelectionModelCtrl; }
		}

		IDbModelProcessorDependenciesController<IDbApplicationDirectorActivatorStatusDependenciesProvider> IApplicationCoreShellDbModelProcessorDependenciesCtrlAccess.DbApplicationDirectorActivatorStatusDependenciesProvider
		{
            get { return (IDbModelProcessorDependenciesController<IDbApplicationDirectorActivatorStatusDependenciesProvider>)m_dbActivatorStatusCtrl; }
		}

        /// <summary>
        /// No cast is needed here: the processor interface converts implicitly to this dependencies
        /// controller type, so the compiler checks the conversion, unlike the casting getters,
        /// which are checked only at run time.
        /// </summary>
        public IDbModelProcessorDependenciesController<ITestApplicationSelectionWaitFormProcessorDependenciesProvider> TestApplicationSelectionWaitFormProcessorDependenciesProvider
		{
            get { return m_testAppSelectionWaitFormProcessor; }
		}

		public IDbModelProcessorDependenciesController<IUnitPresentationGroupActivatorModelProvider>
		    DbUnitPresentationGroupActivatorProcessorDependenciesProvider
		{
            // This also uses an implicit conversion, so the compiler checks it rather than a
            // run-time cast.
            get { return m_dbUnitPresentationGroupActivatorProcessor; }
		}
		#endregion IApplicationCoreShellDbModelProcessorDependenciesCtrlAccess implementation

		#region IDirectorActivatorStatusModelBrowser implementation

		IDbObjectID IDirectorActivatorStatusModelBrowser.DirectorActivatorStatusID
		{
			get { return GetObjectID(m_dbActivatorStatusName); }
		}
		#endregion IDirectorActivatorStatusModelBrowser implementation

		#region IDirectorActivationProcessorBrowser Members

		IDbApplicationDirectorActivationProcessor IDirectorActivationProcessorBrowser.DirectorActivationProcessor
		{
			get { return m_dbActivationProcessor; }
		}
		#endregion IDirectorActivationProcessorBrowser Members

		#region IActiveUnitMonitorBrowser implementation

		public IDbObjectID ActiveUnitMonitorID
		{
			get { return GetObjectID(m_dbActiveUnitMonitorName); }
		}
		#endregion IActiveUnitMonitorBrowser implementation

		public IDbActiveUnitMonitorProcessor ActiveUnitMonitorProcessor
		{
			get { return m_dbActiveUnitMonitorProcessor; }
		}

		public IDbSelectionUnitInfoProviderProcessor SelectionUnitInfoProviderProcessor
		{
			// Returns the same field as SelectionUnitInfoContainerProcessor, widened to the
			// provider processor interface without a cast.
			get { return m_dbSelectionUnitInfoContainerProcessor; }
		}

		public ITestApplicationSelectionWaitFormProcessor TestApplicationSelectionWaitFormProcessor
		{
			get { return m_testAppSelectionWaitFormProcessor; }
		}

		public IDbSelectionUnitInfoContainerProcessor SelectionUnitInfoContainerProcessor
		{
			get { return m_dbSelectionUnitInfoContainerProcessor; }
		}

		public IDbRunningTestMonitorProcessor RunningTestMonitorProcessor
		{
			get { return m_dbRunningTestMonitorProcessor; }
		}

		public IDbObjectID RunningTestMonitorID
		{
			get { return GetObjectID(m_dbRunningTestMonitorName); }
		}

		public IDbDirectorTestExclusivityMonitorProcessor DirectorTestExclusivityMonitorProcessor
		{
			get { return m_dbDirectorTestExclusivityMonitorProcessor; }
		}

		public IDbObjectID DirectorTestExclusivityMonitorID
		{
			get { return GetObjectID(m_dbDirectorTestExclusivityMonitorName); }
		}

		public IDbObjectID DbShellInitializationSettingsID
		{
			get { return GetObjectID(m_dbShellInitializationSettingsName); }
		}

		public IDbShellInitializationSettingsProcessor DbShellInitializationSettingsProcessor
		{
			get { return m_dbShellInitializationSettingsProcessor; }
		}

		public IDbModelProcessorDependenciesController<IDbShellInitializationSettingsCtrlDependenciesProvider>
		    DbShellInitializationSettingsCtrlDependenciesProvider
		{
			// Casts the settings processor, so reading this throws if the created controller does
			// not implement this dependencies controller interface.
			get { return (IDbModelProcessorDependenciesController<IDbShellInitializationSettingsCtrlDependenciesProvider>)m_dbShellInitializationSettingsProcessor; }
		}

		public IApplicationCoreResourcesManagerProcessor ResourcesManagerProcessor
		{
			get { return m_resourcesManagerProcessor; }
		}

		public IClientRestoreDefaultProcessor RestoreDefaultProcessor
		{
			get { return m_restoreDefaultProcessor; }
		}

        #region IUnitPresentationGroupActivatorModelBrowser implementation

        /// <summary>
        /// Null until SetUnitPresentationGroupActivator is called; nothing in this class assigns it
        /// otherwise.
        /// </summary>
        public IUnitPresentationGroupActivator UnitPresentationGroupActivator { get; private set; }

        public IDbUnitPresentationGroupActivatorProcessor UnitPresentationGroupActivatorProcessor
        {
            get { return m_dbUnitPresentationGroupActivatorProcessor; }
        }
        #endregion IUnitPresentationGroupActivatorModelBrowser implementation

	    #region ReportModels

	    public IDbObjectID ReportGenerationModelID
	    {
            get { return GetObjectID(m_reportGenerationModelName); }
	    }

        public IDbReportGenerationModelCtrl ReportGenerationModelCtrl
        {
	        get { return m_reportGenerationModelController; }
        }

	    public IDbObjectID ReportGenerationInfoModelID
	    {
            get { return GetObjectID(m_reportGenerationInfoModelName); }
	    }

        public IDbReportGenerationInfoModelCtrl ReportGenerationInfoModelCtrl
        {
	        get { return m_reportGenerationInfoModelController; }
        }

	    public IDbObjectID DriveDetectionModelID
	    {
            get { return GetObjectID(m_driveDetectorModelName); }
	    }

	    public IDbObjectID UserFileManagementModelID
	    {
            get { return GetObjectID(m_userFileManagementModelName); }
	    }

        public IDbUserFileManagementModelCtrl UserFileManagementModelCtrl
        {
	        get { return m_userFileManagementDependenciesController; }
        }

	    public IDbModelProcessorDependenciesController<IDbUserFileManagementModelProvider> UserFileManagementDependenciesController
		{
            // Casts the user file management controller itself, the same object that
            // UserFileManagementModelCtrl returns uncast.
            get { return (IDbModelProcessorDependenciesController<IDbUserFileManagementModelProvider>)m_userFileManagementDependenciesController; }
		}

        public IDbDriveDetectionModelCtrl DriveDetectionModelCtrl
        {
	        get { return m_driveDetectorModelController; }
        }

		public IDbModelProcessorDependenciesController<IDbDriveDetectionModelProvider> ReportGenerationInfoDependenciesController
		{
	        // Returns the report generation info controller, not the drive detection controller,
	        // cast to the dependencies controller whose provider type is
	        // IDbDriveDetectionModelProvider.
	        get { return (IDbModelProcessorDependenciesController<IDbDriveDetectionModelProvider>)m_reportGenerationInfoModelController; }
		}

		public IDbObjectID ReportDetailsModelID
		{
            get { return GetObjectID(m_reportDetailsModelName); }
		}

	    public IDbReportDetailsModelCtrl ReportDetailsModelCtrl
	    {
	        get { return m_reportDetailsModelController; }
	    }

		public IDbObjectID ReportJobInformationModelID
		{
			get { return GetObjectID(m_reportJobInformationModelName); }
		}

	    public IDbReportJobInformationModelCtrl ReportJobInformationModelCtrl
	    {
	        get { return m_reportJobInformationModelController; }
	    }

	    #endregion
	}
}
