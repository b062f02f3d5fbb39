/*
 * Last error an instrument reports; NoError is 0, and 1 to 6 name AC or DC power shortfalls,
 * module change, connection or data sync failure.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("0D912A53-FCE2-47AE-B46E-5EC8151FDC73")]
    public enum EInstrumentLastError
    {
        NoError = 0,
        NotEnoughPowerAC = 1,
        ModuleChanged = 2,
        ConnectionFailed = 3,
        DataSyncFailed = 4,
        UnsupportedLowPowerGP = 5,
        NotEnoughPowerDC = 6
    };
}
