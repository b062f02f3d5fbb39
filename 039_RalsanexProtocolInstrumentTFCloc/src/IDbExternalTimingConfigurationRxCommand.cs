using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSync
{
    /// <summary>
    /// Defines the interface to build serialize commands for the IDbExternalTimingConfigurationRx.
    /// </summary>
    public interface IDbExternalTimingConfigurationRxCommand
    {
        /// <summary>
        /// Construct a command to change the clock termination attribute.
        /// </summary>
        /// <param name="terminationMode"></param>
        /// <returns></returns>
        ISerializedCommand CreateTerminationModeCommand(ClockTermination terminationMode);
    }
}
