/*
 * Declares the model provider contracts under which connector setup, statistic and frequency
 * models are published, plus the configuration setters and the model browser the publishers draw
 * on. The Rx and Tx setup providers each fold in a globalization processor, statistic IDs,
 * electrical and optical frequency dependencies and a frequency provider. They also add get-only
 * model IDs next to the operational controllers that change those models.
 * IConnectorModelPublisherConfiguration is write-only and receives browsers, direction,
 * capabilities and the dual-Rx flag. IConnectorModelBrowser is read-only and hands out database
 * object IDs, frequency and injection processors, and dependency controllers typed by the provider
 * interfaces they need.
 */
using ConnectorsComm = Ralsanex.Protocol.Instrument.TFConnectorTypes;
using ApplicationModelServices = Ralsanex.Protocol.Application.ModelServices;
    
namespace Ralsanex.Protocol.Client.Connectors
{
	/// <summary>
	/// IConnectorSetupModelProvider
	/// </summary>
	public interface IConnectorSetupModelProvider :
										Ralsanex.Protocol.Client.Framework.Types.IModelProvider
	{
		#region Properties

		/// <summary>
		/// This is the source of the interface name captions; the Rx and Tx setup providers both
		/// inherit it, so both directions share the same caption contract.
		/// </summary>
		IDbConnectorInterfaceNameGlobalizationProcessor
			InterfaceNameGlobalizationProcessor { get; }

		#endregion
	}

	/// <summary>
	/// IConnectorSignalAutoDetectRxModelProvider
	/// </summary>
	public interface IConnectorSignalAutoDetectRxModelProvider :
										Ralsanex.Protocol.Client.Framework.Types.IModelProvider
	{
		#region Properties

		/// <summary>
		/// Only an electrical ID is declared for signal auto-detect, with no optical counterpart;
		/// IConnectorRxSetupModelProvider inherits it, while the Tx setup provider does not.
		/// </summary>
		ApplicationModelServices.IModelID ElectricalConnectorSignalAutoDetectStatisticRxID { get; }

		#endregion
	}

	/// <summary>
	/// IConnectorRxSetupModelProvider
	/// </summary>
	public interface IConnectorRxSetupModelProvider :
										IConnectorSetupModelProvider,
										IConnectorRxStatisticModelProvider,
										IConnectorStatisticModelProvider,
										IDbElectFrequencyRxModelDependenciesProvider,
										IDbOptFrequencyRxModelDependenciesProvider,
										IFrequencyRxModelProvider,
									    IConnectorSignalAutoDetectRxModelProvider
	{
		#region Properties

		/// <summary>
		/// Each model is exposed as an IModelID and, where writes are allowed, a separate operation
		/// controller. Interface setup and connector setup both follow this ID plus controller
		/// pattern.
		/// </summary>
		ApplicationModelServices.IModelID InterfaceSetupRxID { get; }

		/// <summary>
		/// Operational Ctrl
		/// </summary>
		ConnectorsComm.IDbInterfaceSetupCtrl
			InterfaceSetupRxOperation { get; }

		/// <summary>
		/// The correlator is exposed only as an ID, with no controller.
		/// </summary>
		ApplicationModelServices.IModelID
			ConnectorInterfaceCorrelatorRxID { get; }

		/// <summary>
		/// Operational Ctrl
		/// </summary>
		ConnectorsComm.IDbConnectorSetupCtrl
			ConnectorSetupRxOperation { get; }

		ApplicationModelServices.IModelID ConnectorSetupRxID { get; }

		/// <summary>
		/// Electrical and optical setup IDs are declared side by side, each with its own
		/// configuration controller below, so the two are reached through separate ID and
		/// controller pairs.
		/// </summary>
		ApplicationModelServices.IModelID ElectricalConnectorSetupRxID { get; }

		ApplicationModelServices.IModelID OpticalConnectorSetupRxID { get; }

		/// <summary>
		/// Operational Ctrl
		/// </summary>
		ConnectorsComm.IDbElecConnConfigurationRxCtrl
			ElectricalConnectorSetupRxOperation { get; }

		/// <summary>
		/// Operational Ctrl
		/// </summary>
		ConnectorsComm.IDbOpConnConfigurationRxCtrl
			OpticalConnectorSetupRxOperation { get; }

        #endregion
    }

    /// <summary>
    /// This extends the Rx setup provider with a second frequency model ID; FrequencyRxID is still
    /// inherited through IFrequencyRxModelProvider.
    /// </summary>
    public interface IConnectorRx2SetupModelProvider :
                                        IConnectorRxSetupModelProvider 
    {
        #region Properties

        Ralsanex.Protocol.Application.ModelServices.IModelID FrequencyRx2ID { get; }

        #endregion
    }

	/// <summary>
	/// IConnectorTxSetupModelProvider
	/// </summary>
	public interface IConnectorTxSetupModelProvider :
										IConnectorSetupModelProvider,
										IConnectorRxStatisticModelProvider,
										IConnectorStatisticModelProvider,
										IDbElectFrequencyTxModelDependenciesProvider,
										IDbOptFrequencyTxModelDependenciesProvider,
										IFrequencyTxModelProvider
	{
		#region Properties

		/// <summary>
		/// This mirrors the Rx setup provider member for member with Tx IDs and controllers, and
		/// adds no auto-detect provider.
		/// </summary>
		ApplicationModelServices.IModelID InterfaceSetupTxID { get; }

		/// <summary>
		/// Operational Ctrl
		/// </summary>
		ConnectorsComm.IDbInterfaceSetupCtrl
			InterfaceSetupTxOperation { get; }

		ApplicationModelServices.IModelID
			ConnectorInterfaceCorrelatorTxID { get; }

		/// <summary>
		/// Operational Ctrl
		/// </summary>
		ConnectorsComm.IDbConnectorSetupCtrl
			ConnectorSetupTxOperation { get; }

		ApplicationModelServices.IModelID ConnectorSetupTxID { get; }

		ApplicationModelServices.IModelID ElectricalConnectorSetupTxID { get; }

		ApplicationModelServices.IModelID OpticalConnectorSetupTxID { get; }

		/// <summary>
		/// Operational Ctrl
		/// </summary>
		ConnectorsComm.IDbElecConnConfigurationTxCtrl
			ElectricalConnectorSetupTxOperation { get; }

		/// <summary>
		/// Operational Ctrl
		/// </summary>
		ConnectorsComm.IDbOpConnConfigurationTxCtrl
			OpticalConnectorTxSetupOperation { get; }

        #endregion
    }

	/// <summary>
	/// IConnectorRxStatisticModelProvider
	/// </summary>
	public interface IConnectorRxStatisticModelProvider :
										IConnectorStatisticModelProvider	
	{
		#region Properties

		/// <summary>
		/// These names also appear on the Db frequency dependency providers, so one implementing
		/// property can serve both interfaces.
		/// </summary>
		ApplicationModelServices.IModelID ElectricalConnectorStatisticRxID { get; }

		ApplicationModelServices.IModelID OpticalConnectorStatisticRxID { get; }

        #endregion
    }

	/// <summary>
	/// IConnectorTxStatisticModelProvider
	/// </summary>
	public interface IConnectorTxStatisticModelProvider :
										IConnectorStatisticModelProvider
	{
		#region Properties

		ApplicationModelServices.IModelID ElectricalConnectorStatisticTxID { get; }

		ApplicationModelServices.IModelID OpticalConnectorStatisticTxID { get; }

		#endregion
	}

	/// <summary>
	/// IConnectorModelPublisherConfiguration
	/// </summary>
	public interface IConnectorModelPublisherConfiguration
	{
		#region Properties

		/// <summary>
		/// All members are set-only, so configuration flows into the implementer and cannot be read
		/// back through this contract.
		/// </summary>
		IConnectorModelBrowser ConnectorModelBrowser { set; }

        ApplicationModelServices.DirectionConfiguration DirectionConfiguration { set; }

        Ralsanex.Protocol.Application.Core.IApplicationGlobalizationModelBrowser ApplicationGlobalizationModelBrowser { set; }

        Ralsanex.Protocol.Application.Core.IGlobalInjectionModelBrowser GlobalInjectionModelBrowser { set; }

        Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.ITATestCaseHandler TestCaseHandlerBrowser { set; }

        Ralsanex.Protocol.Instrument.TFInterfaceTypes.IInterfaceCapabilities InterfaceCapabilities { set; }

		/// <summary>
		/// This is set-only here; the get side is declared on
		/// IDbConnectorsGlobalizationDependenciesModelProvider.
		/// </summary>
		bool IsDualRx { set; }

        #endregion
    }

	/// <summary>
	/// IConnectorModelBrowser
	/// </summary>
	public interface IConnectorModelBrowser
	{
		#region Properties

		IDbConnectorInterfaceNameGlobalizationProcessor DbConnectorInterfaceNameGlobalizationProcessor { get; }

        /// <summary>
        /// Each frequency model appears as a database object ID followed by its processor.
        /// Electrical and optical Rx share IDbFrequencyRxCtrl, and both Tx processors use
        /// IDbFrequencyTxCtrl, so the type alone does not say which model a processor serves.
        /// </summary>
        Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID DbElectFreqRxID { get; }

		IDbFrequencyRxCtrl DbElectFrequencyRxProcessor { get; }

        Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID DbElectFreqTxID { get; }

		IDbFrequencyTxCtrl DbElectFrequencyTxProcessor { get; }

        Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID DbOptFreqRxID { get; }

		IDbFrequencyRxCtrl DbOptFrequencyRxProcessor { get; }

        Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID DbOptFreqTxID { get; }

		IDbFrequencyTxCtrl DbOptFrequencyTxProcessor { get; }

		/// <summary>
		/// The global injection processors follow the same pairing, with the ID listed after the
		/// processor.
		/// </summary>
		IDbGlobalElecConnInjectionProcessor GlobalElectricalConnectorInjectionProcessor { get; }

        Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID GlobalElectricalConnectorInjectionID { get; }

		IDbGlobalOptConnInjectionProcessor GlobalOpticalConnectorInjectionProcessor { get; }

        Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID GlobalOpticalConnectorInjectionID { get; }

		/// <summary>
		/// The IncDecSize setting controller accepts a double only through a set-only property; the
		/// valid range is read through IDbIncdecSizeObject.
		/// </summary>
		IDbIncDecSizeSettingCtrl IncDecSettingsOperation { get; }

        Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID IncDecSettingsID { get; }

        /// <summary>
        /// Each dependency controller is typed by the provider interface from DbSettingsTypes that
        /// supplies the processor's model IDs and controllers, so the Rx and Tx frequency
        /// processors get different dependency sets.
        /// </summary>
        ApplicationModelServices.IDbModelProcessorDependenciesController<IDbElectFrequencyRxModelDependenciesProvider> DbElectFrequencyRxModelDependenciesController { get; }

        ApplicationModelServices.IDbModelProcessorDependenciesController<IDbElectFrequencyTxModelDependenciesProvider> DbElectFrequencyTxModelDependenciesController { get; }

        ApplicationModelServices.IDbModelProcessorDependenciesController<IDbOptFrequencyRxModelDependenciesProvider> DbOptFrequencyRxModelDependenciesController { get; }

        ApplicationModelServices.IDbModelProcessorDependenciesController<IDbOptFrequencyTxModelDependenciesProvider> DbOptFrequencyTxModelDependenciesController { get; }

        /// <summary>
        /// The globalization controller uses the provider that carries IsDualRx and the interface
        /// capabilities.
        /// </summary>
        ApplicationModelServices.IDbModelProcessorDependenciesController<IDbConnectorsGlobalizationDependenciesModelProvider> GlobalizationProcessorDependenciesProvider { get; }

        ApplicationModelServices.IDbModelProcessorDependenciesController<IDbGlobalOptConnInjectionDependenciesModelProvider> GlobalOpticalConnectorInjectionProcessorDependenciesProvider { get; }

        ApplicationModelServices.IDbModelProcessorDependenciesController<IDbGlobalElecConnInjectionDependenciesModelProvider> GlobalElectricalConnectorInjectionProcessorDependenciesProvider { get; }

        #endregion
    }

	/// <summary>
	/// Data source for connectors frequency offset reports models.
	/// </summary>
	public interface IFrequencyResultsReportModelProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
	{
		#region Properties
		/// <summary>
		/// This declares the same FrequencyRxID as IFrequencyRxModelProvider, but the two
		/// interfaces are unrelated, so a class implementing both can satisfy them with one
		/// property.
		/// </summary>
		ApplicationModelServices.IModelID FrequencyRxID { get; }
        #endregion
	}

	public interface IFrequencyRxModelProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
	{
		#region Properties
		ApplicationModelServices.IModelID FrequencyRxID { get; }
		#endregion
	}

	/// <summary>
	/// The Tx frequency provider adds the write controller beside the ID, while the Rx one exposes
	/// only the ID.
	/// </summary>
	public interface IFrequencyTxModelProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
	{
		#region Properties
        ApplicationModelServices.IModelID FrequencyTxID { get; }
        IDbFrequencyTxCtrl FrequencyTxOperation { get; }
        #endregion Properties
	}
}
