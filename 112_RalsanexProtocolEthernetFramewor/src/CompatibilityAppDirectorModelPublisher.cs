/*
 * Publishes the instrument models and shared processors that a director application needs, driven
 * by base lifecycle hooks. Each sealed override does its common work and then calls a matching
 * empty virtual OnApp hook, so derived classes extend a phase without replacing it. Initialize
 * reads processors and the selection unit ID from the director and shell model containers, and the
 * instrument-acquire hook stores the instrument. Activate then builds models for test number 1
 * from that instrument and connects this object to two dependency providers. Deactivate
 * disconnects and releases them, and the interface members only return the current field values.
 */
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.Interop;
using Meas = Ralsanex.Protocol.TestManager.Instrument.Ethernet;
using Pzn = Ralsanex.Protocol.TestCaseHandler.Instrument;
using Rsc = Ralsanex.Protocol.Rsc.Instrument;
using RscThirdParty = Ralsanex.Protocol.RscThirdParty.Instrument;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using System.Windows.Forms;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Ethernet.Framework {
  /// <summary>
  /// The explicit IRemoteSystemControlSettingsModelProvider members further down compile only
  /// because that interface reaches this class through one of the listed interfaces or the base
  /// class.
  /// </summary>
  internal class CompatibilityAppDirectorModelPublisher : BaseApplicationDirectorModelPublisher,
                                                      ICompatibilityAppDirectorModelProvider,
                                                      IProtocolInstrumentScenarioActivationProcessorDependenciesProvider,
                                                      IDbScenarioManagerAvailibilityCriteriaMonitoringProcessorModelProvider {

    //Private data members
    private ISimplifiedTestConfiguration m_simplifiedConfigurationModel;
    /// <summary>
    /// The model fields are set in OnBaseAppActivate and released and nulled in
    /// OnBaseAppDeactivate, so the interface getters return null whenever the publisher is not
    /// active.
    /// </summary>
    private ITestInjection m_testInjectionModel;
    private ITestState m_testStateModel;
    private IRscViewConfiguration m_rscViewConfigurationModel;
    private IRscViewStatistic m_rscViewStatisticModel;
    private IRscThirdPartyStatistic m_rscThirdPartyStatisticModel;
    /// <summary>
    /// This field is assigned during initialize and cleared on uninitialize, so unlike the model
    /// fields it survives repeated activate and deactivate cycles.
    /// </summary>
    private IDbDirectorConfigurationLoadOperationManagerProcessor m_dirConfigLoadOperationMgrProcessor;

    //Properties
    protected ProtocolInstrument Instrument { private get; set; }
    /// <summary>
    /// AcquireInstrument and ReleaseInstrument are called on this object from the matching acquire
    /// and cleanup hooks.
    /// </summary>
    protected ICompatibilityAppDirectorResources Resources { get; set; }

    //Constructors
    public CompatibilityAppDirectorModelPublisher(OrganizationID organizationID,
                                              ICompatibilityAppDirectorResourcesCtrl directorPresentationResources)
      : base(organizationID, directorPresentationResources) {
      // A null resources object is rejected here because every later instrument acquire and
      // release goes through Resources.
      Guard.ThrowIfParamNull(directorPresentationResources, "directorPresentationResources");
      Resources = directorPresentationResources;
    }

    //Base methods for Ethernet - Must call the derivated objects
    protected sealed override void OnBaseAppInitialize() {
      // The as casts in this method give null when a container lacks the interface, and the next
      // member access then throws NullReferenceException, so both containers must implement all
      // three interfaces.
      ICompatibilityAppDirectorModelsBrowser modelBrowser = DirectorModelContainer as ICompatibilityAppDirectorModelsBrowser;
      m_dirConfigLoadOperationMgrProcessor = modelBrowser.DirConfigLoadOperationMgrProcessor;

      // Client wants the SelectionUnitInfoID!
      IUnitSelectionModelBrowser unitSelectprocessors = DirectorModelContainer as IUnitSelectionModelBrowser;
      // The database selection unit ID is wrapped in a client model ID and kept until uninitialize
      // resets it.
      SelectionUnitInfoID = ClientModelPublicationFactory.CreateModelID(unitSelectprocessors.DbSelectionUnitInfoID);

      // DirectorTestExclusivity
      IApplicationCoreShellModelBrowser shellCoreModelsBrowser = ShellModelContainer as IApplicationCoreShellModelBrowser;
      DirectorTestExclusivityMonitorProcessor = shellCoreModelsBrowser.DirectorTestExclusivityMonitorProcessor;

      //Application specific code
      OnAppInitialize();
    }
    /// <summary>
    /// The derived hook runs first, while the processors are still set, and only then are the
    /// references assigned by OnBaseAppInitialize cleared.
    /// </summary>
    protected sealed override void OnBaseAppUninitialize() {
      //Application specific code
      OnAppUninitialize();

      //Director Test Exclusivity
      DirectorTestExclusivityMonitorProcessor = null;

      //Unit selection
      SelectionUnitInfoID = null;

      m_dirConfigLoadOperationMgrProcessor = null;
    }
    protected sealed override void OnBaseAppPostActivate() {
      //Application specific code
      OnAppPostActivate();
    }
    /// <summary>
    /// Every GetInstance call here reads Instrument, so
    /// OnBaseAppAcquireAndBrowseInstrumentResources must already have stored the acquired
    /// instrument.
    /// </summary>
    protected sealed override void OnBaseAppActivate() {
      //Allocate and Browse the Models

      //PME models

      m_simplifiedConfigurationModel = Meas.SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, Instrument);

      // Like the simplified configuration above, both test models are fetched for
      // FilterTestNumber.TestNumber1 only.
      m_testInjectionModel = Pzn.TestInjection.GetInstance(FilterTestNumber.TestNumber1, Instrument);
      m_testStateModel = Pzn.TestState.GetInstance(FilterTestNumber.TestNumber1, Instrument);

      //RSC
      m_rscViewConfigurationModel = Rsc.Instrument.RscViewConfiguration.GetInstance(Instrument);
      m_rscViewStatisticModel = Rsc.Instrument.RscViewStatistic.GetInstance(Instrument);
      m_rscThirdPartyStatisticModel = RscThirdParty.Instrument.RscThirdPartyStatistic.GetInstance(Instrument);

      // Scenario manager models
      IScenarioActivationProcessorDependenciesCtrlAccess activationDependencyCtrl = DirectorModelContainer as IScenarioActivationProcessorDependenciesCtrlAccess;
      // The models are fetched before this call, so a provider that reads them through this
      // object's interfaces when it connects finds instances rather than nulls.
      activationDependencyCtrl.DbApplicationScenarioActivationProcessorDependenciesProvider.ConnectModels(this);

      // Listening to scenario manager's availibility criteria monitoring progress changes.
      IDbScenarioManagerAvailibilityCriteriaMonitoringProcessorDependenciesCtrlAccess monitorCriteriaDbCtrl = DirectorModelContainer as IDbScenarioManagerAvailibilityCriteriaMonitoringProcessorDependenciesCtrlAccess;
      // This second connection supplies DirConfigLoadOperationMgrProcessor, which has been
      // available since initialize.
      monitorCriteriaDbCtrl.ScenarioManagerAvailibilityCriteriaMonitoringProcessorDependencyProvider.ConnectModels(this);

      //Application specific code
      OnAppActivate();
    }
    /// <summary>
    /// This reverses OnBaseAppActivate. The derived hook runs while the models are still live, and
    /// both providers are disconnected before the models they were given are released.
    /// </summary>
    protected sealed override void OnBaseAppDeactivate() {
      //Application specific code
      OnAppDeactivate();

      // Listening to scenario manager's availibility criteria monitoring progress changes.
      IDbScenarioManagerAvailibilityCriteriaMonitoringProcessorDependenciesCtrlAccess monitorCriteriaDbCtrl = DirectorModelContainer as IDbScenarioManagerAvailibilityCriteriaMonitoringProcessorDependenciesCtrlAccess;
      monitorCriteriaDbCtrl.ScenarioManagerAvailibilityCriteriaMonitoringProcessorDependencyProvider.DisconnectModels();

      IScenarioActivationProcessorDependenciesCtrlAccess activationDependencyCtrl = DirectorModelContainer as IScenarioActivationProcessorDependenciesCtrlAccess;
      activationDependencyCtrl.DbApplicationScenarioActivationProcessorDependenciesProvider.DisconnectModels();

      //Release All Models
      if (m_rscViewConfigurationModel != null) {
        // Every release is guarded by a null check and followed by nulling the field. A model that
        // was never obtained is therefore skipped, and a repeated deactivate releases nothing
        // twice.
        BaseObject.ReleaseInstance((BaseObject)m_rscViewConfigurationModel);
        m_rscViewConfigurationModel = null;
      }
      if (m_rscViewStatisticModel != null) {
        BaseObject.ReleaseInstance((BaseObject)m_rscViewStatisticModel);
        m_rscViewStatisticModel = null;
      }
      if (m_rscThirdPartyStatisticModel != null) {
        BaseObject.ReleaseInstance((BaseObject)m_rscThirdPartyStatisticModel);
        m_rscThirdPartyStatisticModel = null;
      }
      if (m_testStateModel != null) {
        BaseObject.ReleaseInstance((BaseObject)m_testStateModel);
        m_testStateModel = null;
      }
      if (m_testInjectionModel != null) {
        BaseObject.ReleaseInstance((BaseObject)m_testInjectionModel);
        m_testInjectionModel = null;
      }
      if (m_simplifiedConfigurationModel != null) {
        BaseObject.ReleaseInstance((BaseObject)m_simplifiedConfigurationModel);
        m_simplifiedConfigurationModel = null;
      }      
    }
    protected sealed override void OnBaseAppPostInitialize() {
      //Application specific code
      OnAppPostInitialize();
    }
    protected sealed override void OnBaseAppPreDeactivate() {
      //Application specific code
      OnAppPreDeactivate();
    }
    protected sealed override void OnBaseAppPostDeactivate() {
      //Application specific code
      OnAppPostDeactivate();
    }
    protected sealed override void OnBaseAppPostUninitialize() {
      //Application specific code
      OnAppPostUninitialize();
    }
    protected sealed override void OnBaseAppPreActivate() {
      //Application specific code
      OnAppPreActivate();
    }
    protected sealed override void OnBaseAppPreInitialize() {
      //Application specific code
      OnAppPreInitialize();
    }
    protected sealed override void OnBaseAppAcquireAndBrowseInstrumentResources() {
      // The instrument is stored before the derived hook runs, so overrides and the later activate
      // phase can use it.
      Instrument = Resources.AcquireInstrument();
      
      //Application specific code
      OnAppAcquireAndBrowseInstrumentResources();
    }
    protected sealed override void OnBaseAppAcquireAndBrowseClientResources() {
      //Application specific code
      OnAppAcquireAndBrowseClientResources();
    }
    protected sealed override void OnBaseAppCleanupAndReleaseInstrumentResources() {
      //Application specific code
      OnAppCleanupAndReleaseInstrumentResources();

      //Release connections
      Resources.ReleaseInstrument();
      // Derived cleanup runs before the release so overrides still see the connection. Nulling
      // Instrument afterwards keeps later phases from using a released instrument.
      Instrument = null;
    }
    protected sealed override void OnBaseAppCleanupAndReleaseClientResources() {
      //Application specific code
      OnAppCleanupAndReleaseClientResources();
    }

    //On Director Application methods - Must be implemented by the derivated objects
    protected virtual void OnAppInitialize() { }
    /// <summary>
    /// These hooks are empty by default, so a derived class overrides only the phases it needs.
    /// Each one is invoked from the OnBaseApp override of the same phase, either before or after
    /// that override's shared work.
    /// </summary>
    protected virtual void OnAppUninitialize() { }
    protected virtual void OnAppPostActivate() { }
    protected virtual void OnAppActivate() { }
    protected virtual void OnAppDeactivate() { }
    protected virtual void OnAppPostInitialize() { }
    protected virtual void OnAppPreDeactivate() { }
    protected virtual void OnAppPostDeactivate() { }
    protected virtual void OnAppPostUninitialize() { }
    protected virtual void OnAppPreActivate() { }
    protected virtual void OnAppPreInitialize() { }
    protected virtual void OnAppAcquireAndBrowseInstrumentResources() { }
    protected virtual void OnAppAcquireAndBrowseClientResources() { }
    protected virtual void OnAppCleanupAndReleaseInstrumentResources() { }
    protected virtual void OnAppCleanupAndReleaseClientResources() { }

    //ICompatibilityAppDirectorModelProvider
    ISimplifiedTestConfiguration ICompatibilityAppDirectorModelProvider.SimplifiedConfigurationModel { get {return m_simplifiedConfigurationModel;} }
    /// <summary>
    /// Both provider interfaces return the same fields, so the director model consumers and the
    /// scenario activation processor see identical instances.
    /// </summary>
    ITestInjection ICompatibilityAppDirectorModelProvider.TestInjectionModel { get { return m_testInjectionModel; } }

    //IProtocolInstrumentScenarioActivationProcessorDependenciesProvider Members
    ISimplifiedTestConfiguration IProtocolInstrumentScenarioActivationProcessorDependenciesProvider.SimplifiedConfigurationModel { get { return m_simplifiedConfigurationModel; } }
    ITestInjection IProtocolInstrumentScenarioActivationProcessorDependenciesProvider.TestInjectionModel { get { return m_testInjectionModel; } }
    ITestState IProtocolInstrumentScenarioActivationProcessorDependenciesProvider.TestStateModel { get { return m_testStateModel; } }

    //IDbScenarioManagerAvailibilityCriteriaMonitoringProcessorModelProvider Members
    public IDbDirectorConfigurationLoadOperationManagerProcessor DirConfigLoadOperationMgrProcessor { get { return m_dirConfigLoadOperationMgrProcessor; } }

    //IRemoteSystemControlSettingsModelProvider Members
    IRscViewConfiguration IRemoteSystemControlSettingsModelProvider.RscViewConfigurationModel { get { return m_rscViewConfigurationModel; } }
    /// <summary>
    /// The RSC getters are null until activate creates the RSC models, and null again after
    /// deactivate releases them.
    /// </summary>
    IRscViewStatistic IRemoteSystemControlSettingsModelProvider.RscViewStatisticModel { get { return m_rscViewStatisticModel; } }
    IRscThirdPartyStatistic IRemoteSystemControlSettingsModelProvider.RscThirdPartyStatisticModel { get { return m_rscThirdPartyStatisticModel; } }

    /// <summary>
    /// Both properties are written only by OnBaseAppInitialize and reset to null by
    /// OnBaseAppUninitialize.
    /// </summary>
    public IDbDirectorTestExclusivityMonitorProcessor DirectorTestExclusivityMonitorProcessor { get; private set; }
    public IModelID SelectionUnitInfoID { get; private set; }
  }
}
