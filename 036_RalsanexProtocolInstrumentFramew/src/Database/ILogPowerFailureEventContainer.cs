/*
 * Power failure log event that adds a UInt64 count and a UInt32 duration to the common fields.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface ILogPowerFailureEventContainer : ILogEventContainer
    {
        #region members
        UInt64 Count { get; }
        UInt32 Duration { get; }
        #endregion members
    }
}
