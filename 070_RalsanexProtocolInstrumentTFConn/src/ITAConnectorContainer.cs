using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// This interface defines the connector container .
	/// Container for all methods of connector's modules in order to direct access and manage 
	/// the internal modules directly from the CLI.
	/// </summary>
	internal interface ITAConnectorContainer : ITestAppContainer
	{
		/// <summary>
		/// This method will be return Transmitter Optical Connector Instance 
		/// </summary>
		TAOpticalConnectorTx OpticalConnectorTx { get; }

		/// <summary>
		/// This method will be return Reciever Optical Connector Instance 
		/// </summary>
		TAOpticalConnectorRx OpticalConnectorRx { get; }

		/// <summary>
		/// This method will be return Transmitter Electrical Connector Instance 
		/// </summary>
		TAElectricalConnectorTx ElectricalConnectorTx { get; }

		/// <summary>
		/// This method will be return Reciever Electrical Connector Instance 
		/// </summary>
		TAElectricalConnectorRx ElectricalConnectorRx { get; }

		/// <summary>
		/// This method will be return Reciever Auxiliary Electrical Connector Instance 
		/// </summary>
		TAElectricalConnectorRx ElectricalConnectorAuxiliaryRx { get; }

		/// <summary>
		/// This method will be return Connector Transceiver control Instance
		/// </summary>
		TACfp Cfp { get; }

		/// <summary>
		/// This method will be return Mdio control Instance
		/// </summary>
		TAMdioControl Mdio { get; }

		/// <summary>
		/// This method will return list of Optical Lane Transmitter interfaces available in connector.
		/// </summary>
		List<TAOpticLaneTx> OpticLanesTx { get; }

		/// <summary>
		/// This method will return list of Optical Lane Receiver interfaces available in connector.
		/// </summary>
		List<TAOpticLaneRx> OpticLanesRx { get; }

		/// <summary>
		/// This method will be return Transmitter Optical Lane Controller Instance
		/// </summary>
		TAOpticLaneControllerTx OpticLaneControllerTx { get; }

		/// <summary>
		/// This method will be return Receiver Optical Lane Controller Instance
		/// </summary>
		TAOpticLaneControllerRx OpticLaneControllerRx { get; }

		/// <summary>
		/// This method will return list of AUI Lane Transmitter interfaces available in connector.
		/// </summary>
		List<TAAuiLaneTx> AuiLanesTx { get; }

		/// <summary>
		/// This method will return list of AUI Lane Receiver interfaces available in connector
		/// </summary>
		List<TAAuiLaneRx> AuiLanesRx { get; }

		/// <summary>
		/// This method will be return AUI Lane Controller Transmitter Instance
		/// </summary>
		TAAuiLaneControllerTx AuiLaneControllerTx { get; }

		/// <summary>
		/// This method will be return AUI Lane Controller Receiver Instance
		/// </summary>
		TAAuiLaneControllerRx AuiLaneControllerRx { get; }

		/// <summary>
		/// This method will be return Multi Lane Optic Setup Instance
		/// </summary>
		TAMultiLaneOpticSetup MultiLaneOpticSetup { get; }
	}
}
