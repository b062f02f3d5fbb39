using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// A Command used to get or set Global Connector database configuration.
	/// </summary>
	public interface IDbElecConnConfigurationRxCommand
	{       
		/// <summary>
		/// This method creates the serialized command for Termination Mode
		/// </summary>
		/// <param name="terminationMode"> Termination Mode </param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateTerminationModeCommand(ElectricalTerminationMode terminationMode);
	}
}
