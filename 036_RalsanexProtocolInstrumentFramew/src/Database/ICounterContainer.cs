/*
 * One counter reading: a total count and a count rate, both held as UInt64.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface ICounterContainer
    {
        #region methods
        UInt64 Counter                             { get; }    // UInt
        UInt64 CountRate                           { get; }    // UInt
        #endregion methods
    }
}
