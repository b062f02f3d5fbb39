/*
 * One error reading: history and current AlarmState as in IAlarmContainer, plus a UInt64 count, a
 * Second count and a Double rate.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface IErrorContainer
    {
        #region methods
        AlarmState  History     { get; }
        AlarmState  Current     { get; }
        UInt64      Count       { get; }
        UInt32      Second      { get; }
        Double      Rate        { get; }
        #endregion methods
    }
}
