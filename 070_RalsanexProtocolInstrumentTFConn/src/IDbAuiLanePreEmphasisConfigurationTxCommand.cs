using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// A Command used to get or set Global Connector database configuration.
    /// </summary>
    public interface IDbAuiLanePreEmphasisConfigurationTxCommand
    {
        /// <summary>
        /// This method creates the serialized command for Vod
        /// </summary>
        /// <param name="vod">
        /// Output differential peak-peak voltage level from 0 to 15
        /// </param>
        /// <returns>Returns the serializable command</returns>
        ISerializedCommand CreateVodCommand(uint vod);


        /// <summary>
        /// This method creates the serialized command for PRE TAP 0
        /// </summary>
        /// <param name="preTap0">
        /// TX 3-Tap pre-emphasis control setting from 0.00 to 42.67
        /// </param>
        /// <returns>Returns the serializable command</returns>
        ISerializedCommand CreatePreTap0Command(uint preTap0);


        /// <summary>
        /// This method creates the serialized command for PRE TAP 1
        /// </summary>
        /// <param name="preTap1">
        /// TX 3-Tap pre-emphasis control setting from 0.00 to 10.67
        /// </param>
        /// <returns>Returns the serializable command</returns>
        ISerializedCommand CreatePreTap1Command(uint preTap1);


        /// <summary>
        /// This method creates the serialized command for PRE TAP 2
        /// </summary>
        /// <param name="preTap2">
        /// TX 3-Tap pre-emphasis control setting from 0.00 to 2.67
        /// </param>
        /// <returns>Returns the serializable command</returns>
        ISerializedCommand CreatePreTap2Command(uint preTap2);
    }
}
