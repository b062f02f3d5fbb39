/*
 * Declares the Rx and Tx connector model publishers. Each one combines the lifecycle bases
 * (initializable, activable), the shared configuration setters and a set of model provider
 * contracts into a single type. Instrument browsers are injected through set-only properties.
 * Models are built and torn down through paired methods that take the connector's interface
 * adaptive content, one pair for setup and cleanup and others for publishing and unpublishing
 * model IDs and processors. The Rx publisher also provides alarm and error models, including a
 * second-port alarm provider, while the Tx publisher provides laser models.
 */
using ConnectorsTypes = Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	/// <summary>
	/// IConnectorRxModelPublisher
	/// </summary>
	public interface IConnectorRxModelPublisher :
										IConnectorModelPublisher,
										Ralsanex.Protocol.Application.Core.IApplicationCoreModelPublisher,
										Ralsanex.Protocol.Client.Framework.IModelPublisher,
										Ralsanex.Protocol.Client.Framework.Types.IInitializable,
										Ralsanex.Protocol.Client.Framework.Types.IActivable,
										Ralsanex.Protocol.Application.Core.IAboutModelProvider,
										IConnectorModelPublisherConfiguration,
										IInterfaceConfigurationReportModelProvider,
										IDbConnectorsGlobalizationDependenciesModelProvider,
										IConnectorRxSetupModelProvider,
										IInterfaceAlarmsErrorsModelProvider,
										IInterfaceAlarmsModelProvider,
										IInterfaceDualRxPort2AlarmsModelProvider,
										IInterfaceErrorsModelProvider
	{
		#region Properties

		ConnectorsTypes.ITFConnectorSetupBrowser RxConnectorBrowser { set; }
		ConnectorsTypes.ITFInterfaceSetupBrowser RxInterfaceBrowser { set; }
		ConnectorsTypes.ITAElectricalConnectorRx RxElectricalBrowser { set; }
		ConnectorsTypes.ITAOpticalConnectorRx RxOpticalBrowser { set; }
		/// <summary>
		/// These are the second receive port browsers, which sit alongside IsDualRx from the
		/// configuration and the second-port alarm provider in the base list.
		/// </summary>
		ConnectorsTypes.ITAElectricalConnectorRx Rx2ElectricalBrowser { set; }
		ConnectorsTypes.ITAOpticalConnectorRx Rx2OpticalBrowser { set; }

		#endregion

		#region Methods

		/// <summary>
		/// The Rx publisher also declares setup and cleanup for Tx models. Each setup or publish
		/// call takes the interface adaptive content, which carries both the connector type and the
		/// interface type.
		/// </summary>
		void SetupConnectorRxModels(IConnectorInterfaceAdaptiveContent content);
		void CleanupConnectorRxModels();
		void SetupConnectorTxModels(IConnectorInterfaceAdaptiveContent content);
		void CleanupConnectorTxModels();
		void PublishConnectorRxModelIDs(IConnectorInterfaceAdaptiveContent content);
		void UnpublishConnectorRxModelIDs();
		void PublishConnectorRxProcessors(IConnectorInterfaceAdaptiveContent content);
		void UnpublishConnectorRxProcessors();

		#endregion
	}

	/// <summary>
	/// IConnectorTxModelPublisher
	/// </summary>
	public interface IConnectorTxModelPublisher :
										IConnectorModelPublisher,
										Ralsanex.Protocol.Application.Core.IApplicationCoreModelPublisher,
										Ralsanex.Protocol.Client.Framework.IModelPublisher,
										Ralsanex.Protocol.Client.Framework.Types.IInitializable,
										Ralsanex.Protocol.Client.Framework.Types.IActivable,
										Ralsanex.Protocol.Application.Core.IAboutModelProvider,
										IConnectorModelPublisherConfiguration,
										IInterfaceConfigurationReportModelProvider,
										IDbConnectorsGlobalizationDependenciesModelProvider,
										IConnectorTxSetupModelProvider,
										ILaserModelProvider
	{
		#region Properties

		/// <summary>
		/// Tx has electrical and optical browsers only, with no second-port pair.
		/// </summary>
		ConnectorsTypes.ITFConnectorSetupBrowser TxConnectorBrowser { set; }
		ConnectorsTypes.ITFInterfaceSetupBrowser TxInterfaceBrowser { set; }
		ConnectorsTypes.ITAElectricalConnectorTx TxElectricalBrowser { set; }
		ConnectorsTypes.ITAOpticalConnectorTx TxOpticalBrowser { set; }

		#endregion

		#region Methods

		/// <summary>
		/// Tx declares only the publish and unpublish pairs for model IDs and processors, with no
		/// setup or cleanup methods of its own.
		/// </summary>
		void PublishConnectorTxModelIDs(IConnectorInterfaceAdaptiveContent content);
		void UnpublishConnectorTxModelIDs();
		void PublishConnectorTxProcessors(IConnectorInterfaceAdaptiveContent content);
		void UnpublishConnectorTxProcessors();

		#endregion
	}
}
