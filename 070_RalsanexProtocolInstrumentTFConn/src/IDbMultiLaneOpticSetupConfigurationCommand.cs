using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// A Command used to get or set Global Connector database configuration.
    /// </summary>
    public interface IDbMultiLaneOpticSetupConfigurationCommand
    {
        /// <summary>
        /// This method creates the serialized command for Gear Box.
        /// </summary>
        /// <param name="gearBox"> Gear Box </param>
        /// <returns>Returns the serializable command</returns>
        ISerializedCommand CreateGearBoxCommand(ConnectorLaneConfiguration gearBox);

        /// <summary>
        /// This method creates the serialized command for setting Transceiver Type.
        /// </summary>
        /// <param name="transceiverType">Transceiver Type</param>
        /// <returns>Returns Serializable command with config</returns>
        ISerializedCommand CreateTransceiverTypeCommand(MultiLaneOpticConnectorType transceiverType);

        /// <summary>
        /// This method creates the serialized command for setting Remote Cxp Transceiver Type.
        /// </summary>
        /// <param name="remoteCxpTransceiverType">Remote Cxp Transceiver Type</param>
        /// <returns>Returns Serializable command with config</returns>
        ISerializedCommand CreateRemoteCxpTransceiverTypeCommand(MultiLaneOpticConnectorType remoteCxpTransceiverType);
    }
}
