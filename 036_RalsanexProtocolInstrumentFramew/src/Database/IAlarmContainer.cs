/*
 * One alarm reading: a history AlarmState and a current AlarmState, plus a UInt32 Second count.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface IAlarmContainer
    {
        #region methods
        AlarmState  History    { get; }
        AlarmState  Current    { get; }
        UInt32      Second     { get; }
        #endregion methods
    }
}
