/*
 * Declares ISerializedCommand builders for test timer injection. Three take on/off flags for start
 * time, stop time and duration. Two take start and stop times as long counts of UTC seconds. One
 * takes a user duration as uint seconds, so it cannot be negative. One takes a predefined
 * duration, and the on/off builder takes nothing.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public interface IDbTestTimerInjectionCommand
    {
        ISerializedCommand CreateStartTimeStatusCommand(bool startTimeStatus);

        ISerializedCommand CreateStopTimeStatusCommand(bool stopTimeStatus);

        ISerializedCommand CreateDurationStatusCommand(bool durationStatus);

        ISerializedCommand CreateStartTimeInUTCSecondsCommand(long startTimeInUTCSeconds);

        ISerializedCommand CreateStopTimeInUTCSecondsCommand(long stopTimeInUTCSeconds);

        ISerializedCommand CreateUserDefinedDurationInSecondsCommand(uint userDefinedDurationInSeconds);

        ISerializedCommand CreateDurationCommand(TestTimerInjectionPredefinedDuration duration);

        ISerializedCommand CreateOnOffCommand();
    }
}
