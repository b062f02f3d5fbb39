using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// A Command used to get or set Global Connector database configuration.
	/// </summary>
	public interface IDbElecConnConfigurationCoupledCommand
	{
		/// <summary>
		/// This method creates the serialized command for Line coding
		/// </summary>
		/// <param name="lineCoding"> Line Coding </param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateLineCodingCommand(ElectricalLineCoding lineCoding);
	}
}
