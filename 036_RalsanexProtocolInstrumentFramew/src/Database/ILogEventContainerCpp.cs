/*
 * Single record type that carries the union of log event fields: identifier, time, type, source
 * and event text, plus state, counts, rate, threshold data, object name and verdict. Every record
 * exposes all of these members whatever its Type. Besides Type it has a second LoggerEventType,
 * G3Type.
 */
using System;
using ProtocolBaseApp = Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface ILogEventContainerCpp
    {
        #region members
        // From eLog object
        UInt32 Identifier { get; }
        Int32 Time { get; }
        LoggerEventType Type { get; }
        String Source { get; }
        String Event { get; }

        // From protocol specific container
        Boolean State { get; }
        UInt64 TotalPeriodCount { get; }
        UInt32 Duration { get; }
        Double Rate { get; }
        String CSharpEventIdentifier { get; }
        Double ThresholdValue { get; }
        ThresholdUnit ThresholdUnit { get; }
        UInt64 TotalCount { get; }
        Boolean IsUpdateEvent { get; }
        LoggerEventType G3Type { get; }
        Boolean ThresholdCrossed { get; }
        String EventObjectName { get; }
        ProtocolBaseApp.Verdict GlobalVerdict { get; }
        #endregion members
    }
}
