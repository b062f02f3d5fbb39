using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// A Command used to get or set Global Connector database configuration.
	/// </summary>
	public interface IDbMdioControlBulkConfigurationCommand
	{
		
		/// <summary>
		/// This method creates the serialized command for Mdio start address used for mdio bulk read
		/// </summary>
		/// <param name="mdioStartAddress"> Mdio start address </param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateMdioStartAddressCommand(uint mdioStartAddress);

		/// <summary>
		/// This method creates the serialized command for Mdio end address
		/// </summary>
		/// <param name="mdioEndAddress"> Mdio end Address </param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateMdioEndAddressCommand(uint mdioEndAddress);

		/// <summary>
		/// This method creates the serialized command for Start Of Frame Code
		/// </summary>
		/// <param name="startOfFrameCode"> Start Of Frame Code with following value.
		/// 										Clause 22=00.
		/// 										Clause 45=01.
		/// 										Fast Auto-Detect = 10. </param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateStartOfFrameCodeCommand(MdioStartOfFrameCodeEnum startOfFrameCode);

		/// <summary>
		/// This method creates the serialized command to trigger bulk read
		/// </summary>
		/// <returns> Returns the serializable command </returns>
		ISerializedCommand CreateTriggerBulkReadCommand();
	}
}
