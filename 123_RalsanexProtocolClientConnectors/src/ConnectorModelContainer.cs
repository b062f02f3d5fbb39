/*
 * Model container for the connector feature. On initialization it creates database object
 * controllers for electrical and optical Rx and Tx frequencies, the two global injection
 * processors, a shared globalization processor and a persistable inc/dec size setting object, and
 * registers binary and text formatters for TFConnectorPositionContainer. Uninitialization clears
 * the stored processors and unregisters those formatters. The properties expose object IDs looked
 * up by name, and the processors, some of them seen through dependency controller interfaces.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
  public class ConnectorModelContainer :
    ApplicationCoreModelContainer, IConnectorModelContainer, IConnectorModelBrowser
  {
    /// <summary>
    /// These names are used both as object keys when the controllers are created and for
    /// GetObjectID lookups below, so each pair has to match.
    /// </summary>
    private const string m_dbElectFreqRxName = "DbElectFreqRxID";
    private const string m_dbElectFreqTxName = "DbElectFreqTxID";
    private const string m_dbOptFreqRxName = "DbOptFreqRxID";
    private const string m_dbOptFreqTxName = "DbOptFreqTxID";

    /// <summary>
    /// These are only looked up through GetObjectID in the injection ID properties below.
    /// </summary>
    private const string m_dbGlobalElectricalConnectorInjectionName = "GlobalElectricalConnectorInjection";
    private const string m_dbGlobalOpticalConnectorInjectionName = "GlobalOpticalConnectorInjection";
    private const string m_dbIndDecSizeSettingsName = "IncDecSizeFreqSettingsName";
    private const string m_dbConnectorInterfaceNameGlobalizationProcessorName = "DbConnectorInterfaceNameGlobalizationProcessor";
    /// <summary>
    /// Set only by the three-argument constructor; both initialize and uninitialize dereference it.
    /// </summary>
    private readonly IPolymorphicFormatter m_polymorphicFormatter;

    /// <summary>
    /// Leaves the base state and the formatter unset.
    /// </summary>
    public ConnectorModelContainer() { }

    public ConnectorModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory, IPolymorphicFormatter polymorphicFormatter)
      : base(organizationID, factory)
    {
      m_polymorphicFormatter = polymorphicFormatter;
    }

    protected sealed override void OnModelContainerInitialize()
    {
      // The third argument is the component name registered by ConnectorFeatureInstaller and
      // selects the electrical or optical implementation of the shared controller interface;
      // frequency objects use persistency None.
      DbElectFrequencyRxProcessor = CreateDbObjectController<IDbFrequencyRxCtrl, IDbFrequencyRx, DbFrequencyRx>(
        m_dbElectFreqRxName, DbObjectPersistencyDescription.None, ConnectorFeatureInstaller.ElectFrequencyRxCtrl);
      DbElectFrequencyTxProcessor = CreateDbObjectController<IDbFrequencyTxCtrl, IDbFrequencyTx, DbFrequencyTx>(
        m_dbElectFreqTxName, DbObjectPersistencyDescription.None, ConnectorFeatureInstaller.ElectFrequencyTxCtrl);
      DbOptFrequencyRxProcessor = CreateDbObjectController<IDbFrequencyRxCtrl, IDbFrequencyRx, DbFrequencyRx>(
        m_dbOptFreqRxName, DbObjectPersistencyDescription.None, ConnectorFeatureInstaller.OptFrequencyRxCtrl);
      DbOptFrequencyTxProcessor = CreateDbObjectController<IDbFrequencyTxCtrl, IDbFrequencyTx, DbFrequencyTx>(
        m_dbOptFreqTxName, DbObjectPersistencyDescription.None, ConnectorFeatureInstaller.OptFrequencyTxCtrl);
      GlobalElectricalConnectorInjectionProcessor = CreateDbProcessor<IDbGlobalElecConnInjectionProcessor>();
      GlobalOpticalConnectorInjectionProcessor = CreateDbProcessor<IDbGlobalOptConnInjectionProcessor>();
      // Not stored in a property; it is fetched by name through GetSharedObjectProcessor on each
      // access.
      CreateSharedDbProcessor<IDbConnectorInterfaceAndAlarmAndErrorGlobalizationProcessor>(m_dbConnectorInterfaceNameGlobalizationProcessorName);
      // No component name is passed, because only one IDbIncDecSizeSettingCtrl implementation is
      // registered; unlike the frequency objects, this one is PersistableAndPortable.
      IncDecSettingsOperation =
        CreateDbObjectController<IDbIncDecSizeSettingCtrl, IDbIncdecSizeObject, DbIncdecSizeObject>(
          m_dbIndDecSizeSettingsName, DbObjectPersistencyDescription.PersistableAndPortable);

      // The primitive formatter factories are passed into the binary and text formatters for the
      // connector position container.
      var bf = new PrimitiveBinaryFormatterFactory();
      var tf = new PrimitiveTextFormatterFactory();
      m_polymorphicFormatter.RegisterFormatters(typeof(TFConnectorPositionContainer),
        new TFConnectorPositionContainerBinaryFormatter(bf),
        new TFConnectorPositionContainerTextFormatter(tf));
    }

    /// <summary>
    /// The shared globalization processor has no property to clear here.
    /// </summary>
    protected sealed override void OnModelContainerUninitialize()
    {
      DbElectFrequencyRxProcessor = null;
      DbElectFrequencyTxProcessor = null;
      DbOptFrequencyRxProcessor = null;
      DbOptFrequencyTxProcessor = null;
      GlobalElectricalConnectorInjectionProcessor = null;
      GlobalOpticalConnectorInjectionProcessor = null;
      // Undoes the formatter registration made in OnModelContainerInitialize.
      m_polymorphicFormatter.UnregisterFormatters(typeof(TFConnectorPositionContainer));
      IncDecSettingsOperation = null;
    }

    /// <summary>
    /// Each ID is resolved by name on every access rather than cached.
    /// </summary>
    public IDbObjectID DbElectFreqRxID { get { return GetObjectID(m_dbElectFreqRxName); } }
    public IDbFrequencyRxCtrl DbElectFrequencyRxProcessor { get; private set; }
    public IDbObjectID DbElectFreqTxID { get { return GetObjectID(m_dbElectFreqTxName); } }
    public IDbFrequencyTxCtrl DbElectFrequencyTxProcessor { get; private set; }
    public IDbObjectID DbOptFreqRxID { get { return GetObjectID(m_dbOptFreqRxName); } }
    public IDbFrequencyRxCtrl DbOptFrequencyRxProcessor { get; private set; }
    public IDbObjectID DbOptFreqTxID { get { return GetObjectID(m_dbOptFreqTxName); } }
    public IDbFrequencyTxCtrl DbOptFrequencyTxProcessor { get; private set; }
    public IDbGlobalElecConnInjectionProcessor GlobalElectricalConnectorInjectionProcessor { get; private set; }
    public IDbObjectID GlobalElectricalConnectorInjectionID { get { return GetObjectID(m_dbGlobalElectricalConnectorInjectionName); } }
    public IDbGlobalOptConnInjectionProcessor GlobalOpticalConnectorInjectionProcessor { get; private set; }
    public IDbObjectID GlobalOpticalConnectorInjectionID { get { return GetObjectID(m_dbGlobalOpticalConnectorInjectionName); } }

    /// <summary>
    /// Explicit cast; it throws InvalidCastException if the resolved controller does not implement
    /// this dependencies interface.
    /// </summary>
    public IDbModelProcessorDependenciesController<IDbElectFrequencyRxModelDependenciesProvider> DbElectFrequencyRxModelDependenciesController
    {
      get { return (IDbModelProcessorDependenciesController<IDbElectFrequencyRxModelDependenciesProvider>)DbElectFrequencyRxProcessor; }
    }

    public IDbModelProcessorDependenciesController<IDbConnectorsGlobalizationDependenciesModelProvider>
      GlobalizationProcessorDependenciesProvider
    {
      get { return GetSharedObjectProcessor<IDbConnectorInterfaceAndAlarmAndErrorGlobalizationProcessor>(m_dbConnectorInterfaceNameGlobalizationProcessorName); }
    }

    /// <summary>
    /// No cast is needed here, because the processor interface is assignable to the dependencies
    /// controller type at compile time.
    /// </summary>
    public IDbModelProcessorDependenciesController<IDbGlobalOptConnInjectionDependenciesModelProvider>
      GlobalOpticalConnectorInjectionProcessorDependenciesProvider
    {
      get { return GlobalOpticalConnectorInjectionProcessor; }
    }

    public IDbModelProcessorDependenciesController<IDbGlobalElecConnInjectionDependenciesModelProvider>
      GlobalElectricalConnectorInjectionProcessorDependenciesProvider
    {
      get { return GlobalElectricalConnectorInjectionProcessor; }
    }

    public IDbModelProcessorDependenciesController<IDbElectFrequencyTxModelDependenciesProvider> DbElectFrequencyTxModelDependenciesController
    {
      get { return (IDbModelProcessorDependenciesController<IDbElectFrequencyTxModelDependenciesProvider>)DbElectFrequencyTxProcessor; }
    }

    public IDbModelProcessorDependenciesController<IDbOptFrequencyRxModelDependenciesProvider> DbOptFrequencyRxModelDependenciesController
    {
      get { return (IDbModelProcessorDependenciesController<IDbOptFrequencyRxModelDependenciesProvider>)DbOptFrequencyRxProcessor; }
    }

    public IDbModelProcessorDependenciesController<IDbOptFrequencyTxModelDependenciesProvider> DbOptFrequencyTxModelDependenciesController
    {
      get { return (IDbModelProcessorDependenciesController<IDbOptFrequencyTxModelDependenciesProvider>)DbOptFrequencyTxProcessor; }
    }

    public IDbIncDecSizeSettingCtrl IncDecSettingsOperation { get; private set; }
    public IDbObjectID IncDecSettingsID { get { return GetObjectID(m_dbIndDecSizeSettingsName); } }
    /// <summary>
    /// The same shared processor as GlobalizationProcessorDependenciesProvider, seen through
    /// another interface.
    /// </summary>
    public IDbConnectorInterfaceNameGlobalizationProcessor DbConnectorInterfaceNameGlobalizationProcessor { get { return GetSharedObjectProcessor<IDbConnectorInterfaceAndAlarmAndErrorGlobalizationProcessor>(m_dbConnectorInterfaceNameGlobalizationProcessorName); } }
  }
}
