/*
 * Common fields of a log event: a UInt32 identifier, an Int32 time, the event type and an update
 * flag.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface ILogEventContainer
    {
        #region members
        // From eLog object
        UInt32 Identifier { get; }
        Int32 Time { get; }
        LoggerEventType EventType { get; }
        Boolean IsUpdateEvent { get; }
        #endregion members
    }
}
