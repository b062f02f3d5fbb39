/*
 * Receive-side Ds3 Feac status: current and previous values for the alarm, the control loopback
 * command and the channel loopback command, plus four activity flags for no activity, alarm,
 * unassigned and control.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs3FeacStatisticRx : IDbObject
    {
        IDbData<Ds3FeacAlarmType> Alarm { get; }
        IDbData<Ds3FeacAlarmType> PreviousAlarm { get; }

        IDbData<Ds3FeacControlLoopbackCmd> CurrentControlLoopbackCmd { get; }
        IDbData<Ds3FeacControlLoopbackCmd> PreviousControlLoopbackCmd { get; }

        IDbData<Ds3FeacChannelLoopbackCmd> CurrentChannelLoopbackCmd { get; }
        IDbData<Ds3FeacChannelLoopbackCmd> PreviousChannelLoopbackCmd { get; }

        IDbData<bool> NoActivityStatus { get; }
        IDbData<bool> AlarmActivityStatus { get; }
        IDbData<bool> UnassignedActivityStatus { get; }
        IDbData<bool> ControlActivityStatus { get; }
    }
}
