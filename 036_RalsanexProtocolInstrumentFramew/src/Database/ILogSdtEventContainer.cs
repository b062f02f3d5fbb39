/*
 * Sdt log event with a threshold value, unit and crossed flag, a state, and a UInt64 duration,
 * wider than the UInt32 durations of the other events.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface ILogSdtEventContainer : ILogEventContainer
    {
        #region members
        Double ThresholdValue { get; }
        ThresholdUnit ThresholdUnit { get; }
        Boolean ThresholdCrossed { get; }
        UInt64 Duration { get; }
        Boolean State { get; }
        #endregion members
    }
}
