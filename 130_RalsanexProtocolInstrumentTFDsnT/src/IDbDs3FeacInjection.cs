/*
 * Read-side Ds3 Feac injection settings: manual and continuous alarm choices, control and channel
 * loopback commands each paired with a byte range amount, and two operation states for manual
 * sends.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs3FeacInjection : IDbObject
    {
        IDbDataValidList<Ds3FeacAlarmType> ManualAlarmType { get; }
        IDbDataValidRange<byte> AmountOfManualAlarms { get; }

        IDbDataValidList<Ds3FeacAlarmType> ContinuousAlarmType { get; }
        IDbData<bool> ContinuousAlarmGenerationStatus { get; }

        IDbDataValidList<Ds3FeacControlLoopbackCmd> ControlLoopbackCmd { get; }
        IDbDataValidRange<byte> AmountOfControlLoopbackCmd { get; }

        IDbDataValidList<Ds3FeacChannelLoopbackCmd> ChannelLoopbackCmd { get; }
        IDbDataValidRange<byte> AmountOfChannelLoopbackCmd { get; }   



        /// <summary>
        /// Manual sends are reported as IOperationState values: one for alarms, the other for
        /// loopback control commands.
        /// </summary>
        IDbData<IOperationState> SendManualAlarmOperation { get; }
        IDbData<IOperationState> SendManualLoopbackControlOperation { get; }

    }
}
