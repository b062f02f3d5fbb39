using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// A Command used to get or set Global Connector database configuration.
	/// </summary>
	public interface IDbElecConnConfigurationTxCommand
	{       
		/// <summary>
		/// This method creates the serialized command for LBO
		/// </summary>
		/// <param name="lbo"> LBO </param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateLboCommand(ElectricalLbo lbo);
	}
}
