using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// A Command used to get or set Global Connector database configuration.
    /// </summary>
    public interface IDbMdioControlConfigurationCommand
    {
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
        /// This method creates the serialized command for Port Address
        /// </summary>
        /// <param name="portAddress"> Port Address supports 5-bit (0 - 31) </param>
        /// <returns>Returns the serializable command</returns>
        ISerializedCommand CreatePortAddressCommand(uint portAddress);

        /// <summary>
        /// This method creates the serialized command for Mdio device type
        /// </summary>
        /// <param name="mdioDeviceType"> Mdio device type. 
        ///                     CLAUSE45 = "45",
        ///                     Auto_Detect = "A"
        ///                     Never_ReadWrite = "Z" </param>
        /// <returns>Returns the serializable command</returns>
        ISerializedCommand CreateMdioDeviceTypeCommand(MdioDeviceTypeEnum mdioDeviceType);


        /// <summary>
        /// This method creates the serialized command for Mdio address.
        /// </summary>
        /// <param name="mdioAddress"> Mdio address supports 5-bit (0 - 31)</param>
        /// <returns>Returns the serializable command</returns>
        ISerializedCommand CreateMdioAddressCommand(uint mdioAddress);


        /// <summary>
        /// This method creates the serialized command for Mdio Data
        /// </summary>
        /// <param name="mdioData"> 16-Bit data value for trigger Write command</param>
        /// <returns>Returns the serializable command</returns>
        ISerializedCommand CreateMdioDataCommand(uint mdioData);

        /// <summary>
        /// This method creates the serialized command to trigger Read
        /// </summary>
        /// <returns> Returns the serializable command </returns>
        ISerializedCommand CreateTriggerReadCommand();

        /// <summary>
        /// This method creates the serialized command to trigger Write
        /// </summary>
        /// <returns> Returns the serializable command </returns>
        ISerializedCommand CreateTriggerWriteCommand();
    }
}
