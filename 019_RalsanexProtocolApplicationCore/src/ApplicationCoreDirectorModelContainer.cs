using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// The baseline IApplicationCoreDirectorModelContainer, ApplicationCoreDirectorModelContainer
  /// satisfies most unit directors.
  /// </summary>
  public class ApplicationCoreDirectorModelContainer : ApplicationCoreModelContainer, 
      IApplicationCoreDirectorInternalModelBrowser, IApplicationCoreDirectorModelContainer
  {
    /// <summary>
    /// These names are the keys for GetObjectID and GetSharedObjectProcessor. Renaming one breaks
    /// lookups for IDs that were created under the old name.
    /// </summary>
    private const string m_dbSelectionUnitInfoName = "DirectorDbSelectionUnitInfo";
    private const string m_dbUnitSelectionModelName = "DirectorDbUnitSelectionModel";
    /// <summary>
    /// The activator status key, shared by creation in OnModelContainerInitialize and by the
    /// ScenarioActivatorStatusID lookup.
    /// </summary>
    private const string m_dbActivatorStatusName = "DbApplicationScenarioActivatorStatus";
    /// <summary>
    /// This is a shared processor, looked up by name on each access rather than held in a field,
    /// and it is not nulled on uninitialize.
    /// </summary>
    private const string m_dbApplicationGlobalizationProcessorName = "DbApplicationGlobalizationProcessor";

    private IDbSelectionUnitInfoProcessor m_dbSelectionUnitInfoCtrl;
    private IDbUnitSelectionModelProcessor m_dbUnitSelectionModelCtrl;
    private IDbApplicationScenarioActivatorStatusCtrl m_dbActivatorStatusCtrl;
    private IDbApplicationScenarioActivationProcessor m_dbActivationProcessor;
    private IDbScenarioMountingProcessorContainerProcessor m_scenarioMountingProcessorContainer;
    private IDbTestPortalSnapshotProcessor m_dbTestPortalSnapshotProcessor;
    private IDbSuspendResumeProcessor m_dbSuspendResumeProcessor;
    private IDbInstrumentFailureProcessor m_dbInstrumentFailureProcessor;

    /// <summary>
    /// A parameterless constructor for derived containers; it skips the organization ID and factory
    /// setup that the base constructor does.
    /// </summary>
    protected ApplicationCoreDirectorModelContainer()
    {
    }

    /// <summary>
    /// ApplicationCoreDirector specific constructor
    /// </summary>
    /// <param name="organizationID">Director OrganizationID</param>
    /// <param name="factory">Object processor factory</param>
    public ApplicationCoreDirectorModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory)
      : base(organizationID, factory)
    {
    }

    #region ApplicationCoreModelContainer overrides

    /// <summary>
    /// Sealed so subclasses can hook in only through the OnAppCoreModelContainer* methods.
    /// </summary>
    protected sealed override void OnModelContainerPreInitialize()
    {
      OnAppCoreModelContainerPreInitialize();
    }

    /// <summary>
    /// ApplicationCoreDirector implements basic ModelContainer reference management.
    /// </summary>
    protected sealed override void OnModelContainerInitialize()
    {
      // This goes through the virtual factory method so a derived container can supply its own
      // selection info processor.
      m_dbSelectionUnitInfoCtrl = CreateSelectionUnitInfoCtrl(m_dbSelectionUnitInfoName);
      // The unit selection controller is cast elsewhere to ISelectionModelChild,
      // ISelectionModelParentProcessor, ISelectionModelListenerRegistration and a dependencies
      // controller. The concrete type must implement all of them.
      m_dbUnitSelectionModelCtrl = CreateDbObjectController<IDbUnitSelectionModelProcessor, IDbUnitSelectionModel, DbUnitSelectionModel>(m_dbUnitSelectionModelName, DbObjectPersistencyDescription.None);
      m_scenarioMountingProcessorContainer = CreateDbProcessor<IDbScenarioMountingProcessorContainerProcessor>();
      m_dbTestPortalSnapshotProcessor = CreateDbProcessor<IDbTestPortalSnapshotProcessor>();
      m_dbSuspendResumeProcessor = CreateDbProcessor<IDbSuspendResumeProcessor>();
      m_dbInstrumentFailureProcessor = CreateDbProcessor<IDbInstrumentFailureProcessor>();
      // The activation processor is cast to a dependencies controller and also returned as
      // IScenarioActivationModel.
      m_dbActivationProcessor = CreateDbProcessor<IDbApplicationScenarioActivationProcessor>();
      // Non-persistent, like the other objects created here.
      m_dbActivatorStatusCtrl = CreateDbObjectController<IDbApplicationScenarioActivatorStatusCtrl, IDbApplicationScenarioActivatorStatus, DbApplicationScenarioActivatorStatus>(m_dbActivatorStatusName, DbObjectPersistencyDescription.None);
      // Only the name is kept. Access goes through GetSharedObjectProcessor in
      // ApplicationGlobalizationProcessor.
      CreateSharedDbProcessor<IDbApplicationGlobalizationProcessor>(m_dbApplicationGlobalizationProcessorName);
      // The specialized hook runs last, so every base processor already exists when a derived
      // container initializes.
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

    /// <summary>
    /// Lets the specialized container uninitialize, then drops the processor references.
    /// </summary>
    protected sealed override void OnModelContainerUninitialize()
    {
      // The specialized container uninitializes first, while the base processors are still
      // available to it, in the reverse order of initialization.
      OnAppCoreModelContainerUninitialize();
      m_scenarioMountingProcessorContainer = null;
      m_dbTestPortalSnapshotProcessor = null;
      m_dbSuspendResumeProcessor = null;
      m_dbInstrumentFailureProcessor = null;
      m_dbSelectionUnitInfoCtrl = null;
      m_dbUnitSelectionModelCtrl = null;
      m_dbActivationProcessor = null;
      m_dbActivatorStatusCtrl = null;
    }

    /// <summary>
    /// Creates the selection unit info Processor.
    /// </summary>
    /// <param name="objectName">Name of the object.</param>
    protected virtual IDbSelectionUnitInfoProcessor CreateSelectionUnitInfoCtrl(string objectName)
    {
        // Created non-persistent; overrides should return a processor that also fits the
        // IDbSelectionUnitInfoProcessor contract.
        IDbSelectionUnitInfoProcessor selectionUnitCtrl = CreateDbObjectController<IDbSelectionUnitInfoProcessor, IDbSelectionUnitInfo, DbSelectionUnitInfo>(objectName, DbObjectPersistencyDescription.None);
        return selectionUnitCtrl;
    }

    #endregion //ApplicationCoreModelContainer overrides


    #region Hooks

    protected virtual void OnAppCoreModelContainerPreInitialize()
    {
    }

    protected virtual void OnAppCoreModelContainerInitialize()
    {
    }

    protected virtual void OnAppCoreModelContainerActivate()
    {
    }

    protected virtual void OnAppCoreModelContainerDeactivate()
    {
    }

    protected virtual void OnAppCoreModelContainerPostDeactivate()
    {
    }

    protected virtual void OnAppCoreModelContainerPostUninitialize()
    {
    }

    protected virtual void OnAppCoreModelContainerPreActivate()
    {
    }

    protected virtual void OnAppCoreModelContainerUninitialize()
    {
    }

    #endregion

    #region IApplicationCoreDirectorInternalModelBrowser members

    #region IUnitSelectionModelBrowser members

    /// <summary>
    /// Gets the unit selection unit info identifier.
    /// </summary>
    /// <value>The unit selection unit info identifier.</value>
    IDbObjectID IUnitSelectionModelBrowser.DbSelectionUnitInfoID
    {
      get
      {
        // The ID is looked up by name on each call, not cached.
        return GetObjectID(m_dbSelectionUnitInfoName);
      }
    }

    /// <summary>
    /// Gets the unit selection unit info controller.
    /// </summary>
    /// <value>The unit selection unit info controller.</value>
    IDbSelectionUnitInfoProcessor IUnitSelectionModelBrowser.DbSelectionUnitInfoProcessor
    {
      get
      {
        return m_dbSelectionUnitInfoCtrl;
      }
    }

    /// <summary>
    /// Gets the unit selection model control.
    /// </summary>
    /// <value>The unit selection model control.</value>
    IDbUnitSelectionModelProcessor IUnitSelectionModelBrowser.UnitSelectionModelProcessor
    {
      get
      {
        return m_dbUnitSelectionModelCtrl;
      }
    }

    /// <summary>
    /// Gets the unit selection model identifier.
    /// </summary>
    /// <value>The unit selection model identifier.</value>
    public IDbObjectID UnitSelectionModelID
    {
      get
      {
        return GetObjectID(m_dbUnitSelectionModelName);
      }
    }

    /// <summary>
    /// Gets the selecion model listener registration.
    /// </summary>
    /// <value>The selecion model listener registration.</value>
    public ISelectionModelListenerRegistration SelectionModelListenerRegistration 
    { 
        get 
        {
            // A direct cast throws InvalidCastException if the controller lacks the interface, and
            // returns null before initialize or after uninitialize.
            return (ISelectionModelListenerRegistration)m_dbUnitSelectionModelCtrl;
        }
    }

    #endregion

    #region ISelectionModelBrowser members

    /// <summary>
    /// Gets the selection model child.
    /// </summary>
    /// <value>The selection model child.</value>
    ISelectionModelChild ISelectionModelBrowser.SelectionModelChild
    {
      get
      {
        return (ISelectionModelChild)m_dbUnitSelectionModelCtrl;
      }
    }

    /// <summary>
    /// Gets the selection model parent processor.
    /// </summary>
    /// <value>The selection model parent processor.</value>
    ISelectionModelParentProcessor ISelectionModelBrowser.SelectionModelParentProcessor
    {
      get
      {
        return (ISelectionModelParentProcessor)m_dbUnitSelectionModelCtrl;
      }
    }

    #endregion

    #region IScenarioActivatorStatusModelBrowser members

    /// <summary>
    /// Gets the scenario activator status media model identifier.
    /// </summary>
    IDbObjectID IScenarioActivatorStatusModelBrowser.ScenarioActivatorStatusID
    {
      get
      {
        return GetObjectID(m_dbActivatorStatusName);
      }
    }

    #endregion

    #region IScenarioActivationModelBrowser members

    /// <summary>
    /// Accessor for the IScenarioActivationModel
    /// </summary>
    IScenarioActivationModel IScenarioActivationModelBrowser.ScenarioActivationModel
    {
      get
      {
        return m_dbActivationProcessor;
      }
    }

    #endregion

    #region  IApplicationCoreDirectorInternalModelBrowser members

    /// <summary>
    /// Controlled access to the IApplicationCoreDirectorDbModelProcessorDependenciesCtrlAccess member
    /// </summary>
    IDbModelProcessorDependenciesController<IDbUnitSelectionModelDependenciesProvider>
      IApplicationCoreDirectorDbModelProcessorDependenciesCtrlAccess.DbUnitSelectionModelDependenciesController
    {
      get
      {
        // The presentation publisher calls ConnectModels/DisconnectModels through this, passing
        // itself as the provider.
        return (IDbModelProcessorDependenciesController<IDbUnitSelectionModelDependenciesProvider>)m_dbUnitSelectionModelCtrl;
      }
    }

    /// <summary>
    /// Controlled access to the IApplicationCoreDirectorDbModelProcessorDependenciesCtrlAccess member
    /// </summary>
    IDbModelProcessorDependenciesController<IDbApplicationScenarioActivatorStatusDependenciesProvider>
      IApplicationCoreDirectorDbModelProcessorDependenciesCtrlAccess.DbApplicationScenarioActivatorStatusDependenciesProvider
    {
      get
      {
        return (IDbModelProcessorDependenciesController<IDbApplicationScenarioActivatorStatusDependenciesProvider>)m_dbActivatorStatusCtrl;
      }
    }

    /// <summary>
    /// Gets the ApplicationScenarioActivation processor dependencies control.
    /// This is what allows us to connect the Processor to the various scenario processors, etc.
    /// </summary>
    public IDbModelProcessorDependenciesController<IDbApplicationScenarioActivationProcessorDependenciesProvider>
      DbApplicationScenarioActivationProcessorDependenciesProvider
    {
        get { return (IDbModelProcessorDependenciesController<IDbApplicationScenarioActivationProcessorDependenciesProvider>)m_dbActivationProcessor; }
    }

    /// <summary>
    /// Accessor for the IDbScenarioMountingProcessorContainerProcessor member.
    /// </summary>
    IDbScenarioMountingProcessorContainerProcessor IApplicationCoreDirectorInternalModelBrowser.ScenarioMountingProcessorContainerProcessor
    {
      get
      {
        return m_scenarioMountingProcessorContainer;
      }
    }

    /// <summary>
    /// Accesses the DbTestportalSnapshotProcessor member
    /// </summary>
    public IDbTestPortalSnapshotProcessor TestPortalSnapshotProcessor
    {
      get
      {
        return m_dbTestPortalSnapshotProcessor;
      }
    }

    /// <summary>
    /// Gets the suspend resume processor dependencies control.
    /// </summary>
    public IDbModelProcessorDependenciesController<ISuspendResumeModelProvider> SuspendResumeProcessorDependenciesController
    {
        get { return (IDbModelProcessorDependenciesController<ISuspendResumeModelProvider>)m_dbSuspendResumeProcessor; }
    }

    /// <summary>
    /// Gets the instrument failure processor dependencies control.
    /// </summary>
    public IDbModelProcessorDependenciesController<IInstrumentFailureModelProvider> InstrumentFailureProcessorDependenciesController
    {
        get { return (IDbModelProcessorDependenciesController<IInstrumentFailureModelProvider>)m_dbInstrumentFailureProcessor; }
    }

    /// <summary>
    /// Gets the test portal snapshot processor dependencies control.
    /// </summary>
    public IDbModelProcessorDependenciesController<IDbTestPortalSnapshotProcessorDependenciesProvider> TestPortalSnapshotProcessorDependenciesController
    {
        get { return (IDbModelProcessorDependenciesController<IDbTestPortalSnapshotProcessorDependenciesProvider>)m_dbTestPortalSnapshotProcessor; }
    }

    /// <summary>
    /// Accessor for the IDbMountedScenarioFinderProcessor
    /// </summary>
    public IDbMountedScenarioFinderProcessor MountedScenarioFinderProcessor
    {
      get
      {
        // The same mounting container object is returned here and through
        // ScenarioMountingProcessorContainerProcessor.
        return m_scenarioMountingProcessorContainer;
      }
    }

    /// <summary>
    /// Accessor for the IDbApplicationGlobalizationProcessor for objects that operate in this container
    /// </summary>
    public IDbApplicationGlobalizationProcessor ApplicationGlobalizationProcessor 
    { 
        get 
        { 
            // Resolved by name on each access, so it can be read after uninitialize, unlike the
            // nulled fields.
            return GetSharedObjectProcessor<IDbApplicationGlobalizationProcessor>(m_dbApplicationGlobalizationProcessorName);
        } 
    }


    #endregion

    #endregion
  }
}
