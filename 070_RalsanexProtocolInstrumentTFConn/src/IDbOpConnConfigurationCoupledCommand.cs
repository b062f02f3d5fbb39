using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// A Command used to get or set Global Connector database configuration.
	/// </summary>
	public interface IDbOpConnConfigurationCoupledCommand
	{
		/// <summary>
		/// This method creates the serialized command for Framing Type
		/// </summary>
		/// <param name="framingType"> Framing type </param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateFramingTypeCommand(OpticalFramingType framingType);
	}
}
