using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSync
{
    /// <summary>
    /// Defines the interface to build serialize commands for the IDbExternalTimingConfigurationCoupled.
    /// </summary>
    public interface IDbExternalTimingConfigurationCoupledCommand
    {
        /// <summary>
        /// Construct a command to change the framing attribute.
        /// </summary>
        /// <param name="framing"></param>
        /// <returns></returns>
        ISerializedCommand CreateFramingCommand(ClockFraming framing);

        /// <summary>
        /// Construct a command to change the line coding.
        /// </summary>
        /// <param name="lineCoding"></param>
        /// <returns></returns>
        ISerializedCommand CreateLineCodingCommand(ClockLineCoding lineCoding);

        /// <summary>
        /// Construct a command to change the type of interface used.
        /// </summary>
        /// <param name="interfaceType"></param>
        /// <returns></returns>
        ISerializedCommand CreateInterfaceTypeCommand(ClockInterfaceType interfaceType);
    }
}
