using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Specialization of ApplicationCorePresentationModelPublisher (for CoreShell), for general use.
  /// </summary>
  public class ApplicationCoreDirectorPresentationModelPublisher : ApplicationCorePresentationModelPublisher,
      IApplicationCoreDirectorPresentationModelPublisher,
      IDbUnitSelectionModelDependenciesProvider, IDbApplicationScenarioActivatorStatusDependenciesProvider, IAboutModelProvider
  {
    /// <summary>
    /// Set only by AcquireAndBrowseClientResources, so it stays null for a presentation family that
    /// never acquired resources; the processor and model ID steps cast it without a null check and
    /// depend on acquisition having run first.
    /// </summary>
    private IApplicationCoreShellInternalModelBrowser m_shellInternalModelBrowser;
    /// <summary>
    /// Also set only by AcquireAndBrowseClientResources. It is cast to several browser interfaces,
    /// so the director model container must implement all of them or the casts throw
    /// InvalidCastException.
    /// </summary>
    private IApplicationCoreDirectorInternalModelBrowser m_directorInternalModelBrowser;
    /// <summary>
    /// Cached between processor initialization and uninitialization, and exposed only through the
    /// explicit IDbUnitSelectionModelDependenciesProvider.DbParentUnitSelectionModelProcessor
    /// implementation.
    /// </summary>
    private ISelectionModelParentProcessor m_selectionModelParentProcessor;

    /// <summary>
    /// The shell model container accessor.
    /// </summary>
    protected IModelContainer ShellModelContainer { get; private set; }

    /// <summary>
    /// The director model container accessor.
    /// </summary>
    protected IModelContainer DirectorModelContainer { get; private set; }

    /// <summary>
    /// The application globalization processor accessor.
    /// </summary>
    public IDbApplicationGlobalizationProcessor ApplicationGlobalizationOperation { get; private set; }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="organizationID">OrganizationID</param>
    /// <param name="presentationFamily">Unit presentation family</param>
    /// <param name="directorPresentationResources">Designated IBaseApplicationCoreDirectorResourcesCtrl</param>
    public ApplicationCoreDirectorPresentationModelPublisher(OrganizationID organizationID, ApplicationCoreUnitPresentationFamily presentationFamily,
        IBaseApplicationCoreDirectorResourcesCtrl directorPresentationResources)
      : base(organizationID, presentationFamily, directorPresentationResources)
    {
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationAcquireAndBrowseClientResources()
    {
      // Supply the acquired Client resources for this ApplicationCoreDirector presentation when this presentation group
      // represents a UI presentation
      if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
        AcquireAndBrowseClientResources();

      // Supply the acquired Client resources to the Director
      OnAppCoreDirectorAcquireAndBrowseClientResources();
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationCleanupAndReleaseClientResources()
    {
      // Release those Client resources supplied to the ApplicationCoreDirector presentation when this presentation group 
      // represents a UI presentation
      if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
        CleanupAndReleaseClientResources();

      // Release those Client resources supplied to the Director
      OnAppCoreDirectorCleanupAndReleaseClientResources();
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationAcquireAndBrowseInstrumentResources()
    {
      // Supply the Instrument resources to this ApplicationCoreDirector presentation when this presentation group
      // represents a Report presentation.
      if (PresentationFamily == ApplicationCoreUnitPresentationFamily.Report)
        AcquireAndBrowseClientResources();

      // Supply the Instrument resources to the Director
      OnAppCoreDirectorAcquireAndBrowseInstrumentResources();
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationCleanupAndReleaseInstrumentResources()
    {
      // Release those Instrument resources supplied to the Director
      OnAppCoreDirectorCleanupAndReleaseInstrumentResources();

      // Release those Instrument resources supplied to this ApplicationCoreDirector presentation when this 
      // presentation group represents a Report presentation
      if (PresentationFamily == ApplicationCoreUnitPresentationFamily.Report)
        CleanupAndReleaseClientResources();
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    /// <remarks>
    /// For UI presentations, initialize shell and service model IDs.
    /// OnAppCoreDirectorInitializeForModelIDs (virtual) then lets the specialized Director initialize its own model IDs.
    /// </remarks>
    protected sealed override void OnAppCorePresentationInitializeForModelIDs()
    {
      // Configure all of the service and shell related dynamic model publications based on this ApplicationCoreDirector
      // presentation group - but only when they represent UI presentations.
      if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
      {
        // The model IDs depend on the shell and director browsers, so this step must run after
        // AcquireAndBrowseClientResources has filled them for the UI family.
        DbActiveUnitMonitorID = ClientModelPublicationFactory.CreateModelID(((IActiveUnitMonitorBrowser)m_shellInternalModelBrowser).ActiveUnitMonitorID);
        // The scenario activator status ID comes from the director container rather than the
        // shell. DbUnitActivatorStatusID returns this same value, so the two IDs always match.
        ScenarioActivatorStatusID = ClientModelPublicationFactory.CreateModelID(((IScenarioActivatorStatusModelBrowser)m_directorInternalModelBrowser).ScenarioActivatorStatusID);

        // The processor step passes this ID to the shell's selection container. For a Report
        // presentation it is never set and stays null.
        DbSelectionUnitInfoID = ClientModelPublicationFactory.CreateModelID(((IUnitSelectionModelBrowser)m_directorInternalModelBrowser).DbSelectionUnitInfoID);
      }

      // Configure the specialized Director dynamic model publications (UI or Report presentation alike).
      OnAppCoreDirectorInitializeForModelIDs();
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationInitializeForProcessors()
    {
      // Some Shell related model processors need to be assigned _before_ those Director related
      // due to dependency relationships
      ActiveUnitMonitorOperation = ((IActiveUnitMonitorProcessorBrowser)m_shellInternalModelBrowser).ActiveUnitMonitorProcessor;
      // The selection info and unit selection processors are taken from the director container,
      // while the active unit monitor and the parent processor above and below come from the
      // shell.
      DbSelectionUnitInfoOperation =((IUnitSelectionModelBrowser)m_directorInternalModelBrowser).DbSelectionUnitInfoProcessor;
      // Set before ConnectModels(this) below, so the dependency controllers find it when they read
      // this provider.
      UnitSelectionModelOperation = ((IUnitSelectionModelBrowser)m_directorInternalModelBrowser).UnitSelectionModelProcessor;
      // The shell browser is used here before the null check further down. If it is null, this
      // line throws NullReferenceException first.
      m_selectionModelParentProcessor = ((ISelectionModelBrowser)m_shellInternalModelBrowser).SelectionModelParentProcessor;

      // The guard covers only the container registration. The casts above have already
      // dereferenced the shell browser.
      if (m_shellInternalModelBrowser != null)
      {
        // always connect to the shell processor parent so that it is always updated
        IDbSelectionUnitInfoContainerProcessor container = m_shellInternalModelBrowser.SelectionUnitInfoContainerProcessor;

        // The selection info is registered in the shell container under the parent organization
        // ID. The matching removal in uninitialization passes the same parent organization ID, so
        // the two keys match.
        container.AddSelectionUnitInfo(OrganizationID.Parent,
                                       DbSelectionUnitInfoID,
                                       ((IUnitSelectionModelBrowser)m_directorInternalModelBrowser).DbSelectionUnitInfoProcessor);
      }

      // These need to be connected before the Specialized director initializes for processors
      ((IApplicationCoreDirectorDbModelProcessorDependenciesCtrlAccess)m_directorInternalModelBrowser).DbApplicationScenarioActivatorStatusDependenciesProvider.ConnectModels(this);
      ((IApplicationCoreDirectorDbModelProcessorDependenciesCtrlAccess)m_directorInternalModelBrowser).DbUnitSelectionModelDependenciesController.ConnectModels(this);

      // Configure the specialized Director model processors.
      OnAppCoreDirectorInitializeForProcessors();
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationPreInitialize()
    {
      // Defer ApplicationCoreDirector specific pre-Initialization to the Specialized director 
      OnAppCoreDirectorPreInitialize();
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    /// <remarks>
    /// OnAppCoreDirectorUninitializeForModelIDs (virtual) first lets the specialized Director uninitialize its own model IDs.
    /// Next, for UI presentations, the shell and service model IDs are null'ed out.
    /// </remarks>
    protected sealed override void OnAppCorePresentationUninitializeForModelIDs()
    {
      // Defer ApplicationCoreDirector specific uninitialization to the Specialized director 
      OnAppCoreDirectorUninitializeForModelIDs();

      // Drop all of the service and shell related dynamic model publications based on this ApplicationCoreDirector
      // presentation group - but only when they represent UI presentations.
      if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
      {
        // Cleared only for UI, mirroring the assignment in initialization. The specialized
        // director has already uninitialized its own IDs above.
        DbActiveUnitMonitorID = null;
        // This also clears DbUnitActivatorStatusID, because that property reads this field.
        ScenarioActivatorStatusID = null;

        // Processor uninitialization runs RemoveSelectionUnitInfo without this ID, so clearing it
        // here does not affect that removal.
        DbSelectionUnitInfoID = null;
      }
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationUninitializeForProcessors()
    {
      // Call this first
      OnAppCoreDirectorUninitializeForProcessors();

      // Drop all of the service and shell related dynamic model processors
      ActiveUnitMonitorOperation = null;

      // These processors are dropped before the dependency controllers disconnect. Anything the
      // controllers read from this provider during DisconnectModels will see null.
      DbSelectionUnitInfoOperation = null;
      // Disconnection runs in the reverse order of connection: unit selection first, then the
      // scenario activator status.
      UnitSelectionModelOperation = null;
      // The parent processor reference is released here; the same field is cleared again after
      // DisconnectModels.
      m_selectionModelParentProcessor = null;

      ((IApplicationCoreDirectorDbModelProcessorDependenciesCtrlAccess)m_directorInternalModelBrowser).DbUnitSelectionModelDependenciesController.DisconnectModels();
      // This repeats the clear above and has no further effect.
      m_selectionModelParentProcessor = null;

      ((IApplicationCoreDirectorDbModelProcessorDependenciesCtrlAccess)m_directorInternalModelBrowser).DbApplicationScenarioActivatorStatusDependenciesProvider.DisconnectModels();

      // Some
      // Shell related model processors need to be removed _after_ those Director related
      // due to dependency relationships
      if (m_shellInternalModelBrowser != null)
      {
        // always disconnect shell processor parent 
        IDbSelectionUnitInfoContainerProcessor container = m_shellInternalModelBrowser.SelectionUnitInfoContainerProcessor;

        // Removal must come after the director-side disconnects, because the shell-side entries
        // are depended on by the director models.
        container.RemoveSelectionUnitInfo(OrganizationID.Parent);
      }

    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationActivateForModelIDs()
    {
      // Assign the shared global processors
      ApplicationGlobalizationOperation = ((IApplicationGlobalizationModelBrowser)m_directorInternalModelBrowser).ApplicationGlobalizationProcessor;

      // Defer ApplicationCoreDirector specific model ID activation to the Specialized director
      OnAppCoreDirectorActivateForModelIDs();
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationActivateForProcessors()
    {
      // Defer ApplicationCoreDirector specific processor activation to the Specialized director 
      OnAppCoreDirectorActivateForProcessors();
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationDeactivateForModelIDs()
    {
      // Defer ApplicationCoreDirector specific model ID deactivation to the Specialized director
      OnAppCoreDirectorDeactivateForModelIDs();

      // Drop any global processors previously supplied on which this presenter depends
      ApplicationGlobalizationOperation = null;
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationDeactivateForProcessors()
    {
      // Defer ApplicationCoreDirector specific processor deactivation to the Specialized director 
      OnAppCoreDirectorDeactivateForProcessors();
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationPostDeactivate()
    {
      // Defer ApplicationCoreDirector specific post-Deactivation to the Specialized director 
      OnAppCoreDirectorPostDeactivate();
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationPostUninitialize()
    {
      // Defer ApplicationCoreDirector specific post-Uninitialization to the Specialized director 
      OnAppCoreDirectorPostUninitialize();
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationPreActivate()
    {
      // Defer ApplicationCoreDirector specific pre-Activation to the Specialized director 
      OnAppCoreDirectorPreActivate();
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationPostActivate()
    {
      // Defer ApplicationCoreDirector specific post-Activation to the Specialized director 
      OnAppCoreDirectorPostActivate();
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationPostInitialize()
    {
      // Defer ApplicationCoreDirector specific post-Initialization to the Specialized director 
      OnAppCoreDirectorPostInitialize();
    }

    /// <summary>
    /// ApplicationCorePresentationModelPublisher method implemetation
    /// </summary>
    protected sealed override void OnAppCorePresentationPreDeactivate()
    {
      // Defer ApplicationCoreDirector specific pre-Deactivation to the Specialized director 
      OnAppCoreDirectorPreDeactivate();
    }

    /// <summary>
    /// Override by Director UI clients to add and assign OnAppCoreDirector* processors to be used by the associated Director UI clients.
    /// </summary>
    [CoverageExclude]
    protected virtual void   OnAppCoreDirectorInitializeForModelIDs()
    {
    }

    /// <summary>
    /// Override by Director UI clients to add and assign OnAppCoreDirector* processors to be used by the associated Director UI clients.
    /// </summary>
    [CoverageExclude]
    protected virtual void OnAppCoreDirectorInitializeForProcessors()
    {
    }

    /// <summary>
    /// Override by Director UI clients to introduce additional operations to implement after PresentationGroup activation is performed by the associated Director UI client.
    /// </summary>
    [CoverageExclude]
    protected virtual void   OnAppCoreDirectorPostActivate()
    {
    }

    /// <summary>
    /// Override by Director UI clients to add and assign OnAppCoreDirector* processors to be used by the associated Director UI clients.
    /// </summary>
    [CoverageExclude]
    protected virtual void OnAppCoreDirectorActivateForModelIDs()
    {
    }

    /// <summary>
    /// Override by Director UI clients to add and assign OnAppCoreDirector* processors to be used by the associated Director UI clients.
    /// </summary>
    [CoverageExclude]
    protected virtual void OnAppCoreDirectorActivateForProcessors()
    {
    }

    /// <summary>
    /// Override by Director UI clients to cleanup OnAppCoreDirector* processors previously provided to the associated Director UI clients.
    /// </summary>
    [CoverageExclude]
    protected virtual void OnAppCoreDirectorDeactivateForModelIDs()
    {
    }

    /// <summary>
    /// Override by Director UI clients to cleanup OnAppCoreDirector* processors previously provided to the associated Director UI clients.
    /// </summary>
    [CoverageExclude]
    protected virtual void OnAppCoreDirectorDeactivateForProcessors()
    {
    }

    /// <summary>
    /// Override by Director UI clients to introduce additional operations to implement after initialization is performed by the associated Director UI client.
    /// </summary>
    [CoverageExclude]
    protected virtual void   OnAppCoreDirectorPostInitialize()
    {
    }

    /// <summary>
    /// Override by Director UI clients to introduce additional operations to implement to initiate deactivation is performed by the associated Director UI client.
    /// </summary>
    [CoverageExclude]
    protected virtual void   OnAppCoreDirectorPreDeactivate()
    {
    }

    /// <summary>
    /// Override by Director UI clients to introduce additional operations to implement after deactivation is performed by the associated Director UI client.
    /// </summary>
    [CoverageExclude]
    protected virtual void   OnAppCoreDirectorPostDeactivate()
    {
    }

    /// <summary>
    /// Override by Director UI clients to introduce additional operations to implement after uninitialization is performed by the associated Director UI client.
    /// </summary>
    [CoverageExclude]
    protected virtual void   OnAppCoreDirectorPostUninitialize()
    {
    }

    /// <summary>
    /// Override by Director UI clients to introduce additional operations to implement to initiate activation is performed by the associated Director UI client.
    /// </summary>
    [CoverageExclude]
    protected virtual void   OnAppCoreDirectorPreActivate()
    {
    }

    /// <summary>
    /// Override by Director UI clients to introduce additional operations to implement to initiate initialization is performed by the associated Director UI client.
    /// </summary>
    [CoverageExclude]
    protected virtual void   OnAppCoreDirectorPreInitialize()
    {
    }

    /// <summary>
    /// Override by Director UI clients to cleanup OnAppCoreDirector* model IDs previously provided to the associated Director UI clients.
    /// </summary>
    [CoverageExclude]
    protected virtual void   OnAppCoreDirectorUninitializeForModelIDs()
    {
    }

    /// <summary>
    /// Override by Director UI clients to cleanup OnAppCoreDirector* processors previously provided to the associated Director UI clients.
    /// </summary>
    [CoverageExclude]
    protected virtual void   OnAppCoreDirectorUninitializeForProcessors()
    {
    }

    #region OnAppCoreDirectorAcquireAndBrowseInstrumentResources and OnAppCoreDirectorCleanupAndReleaseInstrumentResources

    /// <summary>
    /// Override by Director UI clients to supply additional Instrument resources to Director UI client presentation families and that 
    /// are needed for their OnAppCoreDirector* processor operations
    /// </summary>
    [CoverageExclude]
    protected virtual void OnAppCoreDirectorAcquireAndBrowseInstrumentResources()
    {
    }

    /// <summary>
    /// Override by Director UI clients to release additional Instrument resources supplied to Director UI client presentation families and that 
    /// are needed for their OnAppCoreDirector* processor operations
    /// </summary>
    [CoverageExclude]
    protected virtual void OnAppCoreDirectorCleanupAndReleaseInstrumentResources()
    {
    }

    #endregion  // OnAppCoreDirectorAcquireAndBrowseInstrumentResources and OnAppCoreDirectorCleanupAndReleaseInstrumentResources

    #region OnAppCoreDirectorAcquireAndBrowseClientResources and OnAppCoreDirectorCleanupAndReleaseClientResources

    /// <summary>
    /// Override by Director UI clients to supply additional client resources to Director UI client presentation families and that are
    /// needed for their OnAppCoreDirector* processor operations 
    /// </summary>
    [CoverageExclude]
    protected virtual void OnAppCoreDirectorAcquireAndBrowseClientResources()
    {
    }

    /// <summary>
    /// Override by Director UI clients to release additional client resources supplied to Director UI client presentation families and that 
    /// are needed for their OnAppCoreDirector* processor operations
    /// </summary>
    [CoverageExclude]
    protected virtual void OnAppCoreDirectorCleanupAndReleaseClientResources()
    {
    }

    #endregion  // OnAppCoreDirectorAcquireAndBrowseClientResources and OnAppCoreDirectorCleanupAndReleaseClientResources

    /// <summary>
    /// Implement for all UI Director Presentation Group families to access Client and Instrument resources, and to initialize
    /// IApplicationCoreDirector* instances in this presenter publisher
    /// </summary>
    private void AcquireAndBrowseClientResources()
    {
      // The shell browser is reached through the portal's ShellBrowser, and the director browser
      // is found by the parent organization.
      ShellModelContainer = ((IClientUnitBrowser)ClientModelPortal.ShellBrowser).ServiceAccess.ModelContainer;

      // The lookup is keyed by OrganizationID.Parent, the same key used when registering the
      // selection info in the shell container.
      DirectorModelContainer = ((IClientUnitBrowser)ClientModelPortal.GetDirectorBrowser(OrganizationID.Parent)).ServiceAccess.ModelContainer;

      // The "as" casts give null when a container does not implement the internal browser
      // interface. The null then surfaces later as a NullReferenceException in the processor
      // steps.
      m_directorInternalModelBrowser = DirectorModelContainer as IApplicationCoreDirectorInternalModelBrowser;
      // Only the shell browser is null-checked downstream, and only for the selection container.
      m_shellInternalModelBrowser = ShellModelContainer as IApplicationCoreShellInternalModelBrowser;
    }

    /// <summary>
    /// Implement for all UI Director Presentation Group families to release Client and Instrument resources, and
    /// to nullify the IApplicationCoreDirector* instances in this presenter publisher.
    /// </summary>
    private void CleanupAndReleaseClientResources()
    {
      // The browsers are cleared before the containers, the reverse of acquisition. Any later
      // lifecycle step that uses them will fail until resources are acquired again.
      m_directorInternalModelBrowser = null;
      m_shellInternalModelBrowser = null;

      ShellModelContainer = null;
      DirectorModelContainer = null;
    }

    /// <summary>
    /// The Director UI IDbUnitSelectionModelProcessor accessor.
    /// </summary>
    public IDbUnitSelectionModelProcessor UnitSelectionModelOperation { get; private set; }

    #region IDbUnitSelectionModelDependenciesProvider Members

    /// <summary>
    /// The UnitActivatorStatus accessor.
    /// </summary>
    public IModelID DbUnitActivatorStatusID { get { return ScenarioActivatorStatusID; } }

    /// <summary>
    /// The ScenarioActivatorStatus accessor.
    /// </summary>
    public IModelID ScenarioActivatorStatusID { get; private set; }

    /// <summary>
    /// The selection unit info accessor.
    /// </summary>
    public IModelID DbSelectionUnitInfoID { get; private set; }

    /// <summary>
    /// The selection unit info service operation accessor.
    /// </summary>
    public IDbSelectionUnitInfoProcessor DbSelectionUnitInfoOperation { get; private set; }

    #endregion

    /// <summary>
    /// The parent selection model processor accessor.
    /// </summary>
    ISelectionModelParentProcessor IDbUnitSelectionModelDependenciesProvider.DbParentUnitSelectionModelProcessor
    {
        // Gives the dependency controllers the parent processor cached during processor
        // initialization, or null outside the initialized window.
        get
        {
            return m_selectionModelParentProcessor;
        }
    }

    /// <summary>
    /// The active unit monitor processor accessor.
    /// </summary>
    public IModelID DbActiveUnitMonitorID { get; private set; }

    /// <summary>
    /// The active unit monitor processor accessor.
    /// </summary>
    public IDbActiveUnitMonitorProcessor ActiveUnitMonitorOperation { get; private set; }
  }
}
