/*
 * Picks the near or far end; starting at 1 leaves the default of 0 without a name.
 */
#pragma warning disable 1591

namespace Ralsanex.Protocol.Instrument.Interop.PathConstants
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("1395B773-824A-4B17-A107-58629814A0DD")]
    public enum EEpmsEnd
    {
        EpmsEndNear = 1,
        EpmsEndFar = 2,
    }
}
