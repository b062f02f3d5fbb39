/*
 * Clock choice: local (0), remote (1) or automatic (2), with local as the default.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("9202B868-17FA-496C-BF1F-1AB46B9D2917")]
    public enum ELocalClock
    {
        LocalClockLocal = 0,
        LocalClockRemote = 1,
        LocalClockAutomatic = 2
    }
}
