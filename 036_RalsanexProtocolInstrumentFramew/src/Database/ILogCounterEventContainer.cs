/*
 * Counter log event built on ILogEventContainer. It adds state and duration, period and total
 * counts, a rate, a string identifier, a threshold value, unit and crossed flag, and a position.
 * This is the widest field set among the ILogEventContainer subtypes in this namespace.
 */
using System;
using ProtocolBaseApp = Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface ILogCounterEventContainer : ILogEventContainer
    {
        #region members
        Boolean State { get; }
        UInt32 Duration { get; }
        UInt64 TotalPeriodCount { get; }
        Double Rate { get; }
        String CSharpEventIdentifier { get; }
        Double ThresholdValue { get; }
        ThresholdUnit ThresholdUnit { get; }
        Boolean ThresholdCrossed { get; }
        UInt64 TotalCount { get; }
        ProtocolBaseApp.IPositionContainer Position { get; }
        #endregion members
    }
}
