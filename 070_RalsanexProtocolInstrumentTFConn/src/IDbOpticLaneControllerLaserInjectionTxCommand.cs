using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// A Command used to get or set Global Connector database configuration.
    /// </summary>
    public interface IDbOpticLaneControllerLaserInjectionTxCommand
    {
        /// <summary>
        /// This method creates the serialized command for apply laser status to all status
        /// </summary>
        /// <param name="applyLaserStatusToAllStatus">apply laser status to all status</param>
        /// <returns>Returns serializable command with config</returns>
        ISerializedCommand CreateApplyLaserStatusToAllStatusCommand(bool applyLaserStatusToAllStatus);

        /// <summary>
        /// This method creates the serialized command for laser status
        /// </summary>
        /// <param name="laserStatus">laser status</param>
        /// <returns>Returns serializable command with config</returns>
        ISerializedCommand CreateLaserStatusCommand(bool laserStatus);
    }
}
