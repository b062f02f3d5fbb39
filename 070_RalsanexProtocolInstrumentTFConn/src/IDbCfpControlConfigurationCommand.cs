using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// A Command used to get or set Global Connector database configuration.
	/// </summary>
	public interface IDbCfpControlConfigurationCommand
	{

		/// <summary>
		/// This method creates the serialized command for Power Rating selection signal
		/// </summary>
		/// <param name="connectorPowerRating"> Connector power rating </param>
		/// <returns> command to execute </returns>
		ISerializedCommand CreateConnectorPowerRatingCommand(CfpPowerRatingEnum connectorPowerRating);

		/// <summary>
		/// This method creates the serialized command for the Tx Disable signal status command.
		/// </summary>
		/// <param name="txDisableStatus"> transmitter disable signal status </param>
		/// <returns> command to execute </returns>
		ISerializedCommand CreateTxDisableStatusCommand(bool txDisableStatus);

		/// <summary>
		/// This method creates the serialized command for the Module LowPowerMode signal status command.
		/// </summary>
		/// <param name="moduleLowPowerModeStatus"> transceiver module low power mode signal status </param>
		/// <returns> command to execute </returns>
		ISerializedCommand CreateModuleLowPowerModeStatusCommand(bool moduleLowPowerModeStatus);

		/// <summary>
		/// This method creates the serialized command for the Module Reset signal status command.
		/// </summary>
		/// <param name="moduleResetStatus"> transceiver module reset signal status </param>
		/// <returns> command to execute </returns>
		ISerializedCommand CreateModuleResetStatusCommand(bool moduleResetStatus);

		/// <summary>
		/// This method creates the serialized command for the Cfp Power Shutdown signal status command.
		/// </summary>
		/// <param name="cfpPowerShutdownStatus"> transceiver module Power Shutdown signal status </param>
		/// <returns> command to execute </returns>
		ISerializedCommand CreateCfpPowerShutdownStatusCommand(bool cfpPowerShutdownStatus);

		/// <summary>
		/// This method creates the serialized command for the Tx and Rx IC reset signal status command.
		/// </summary>
		/// <param name="txAndRxIcResetStatus"> transceiver module Tx and Rx IC reset signal status </param>
		/// <returns> command to execute </returns>
		ISerializedCommand CreateTxAndRxIcResetStatusCommand(bool txAndRxIcResetStatus);

	}
}
