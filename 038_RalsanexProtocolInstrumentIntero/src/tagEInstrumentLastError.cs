/*
 * Lists the last error codes; NoError is 0, so a default-initialized value reads as no error.
 */
#pragma warning disable 1591

namespace Ralsanex.Protocol.Instrument.Interop
{
    public enum tagEInstrumentLastError
    {
        NoError = 0,
        NotEnoughPowerAC = 1,
        ModuleChanged = 2,
        ConnectionFailed = 3,
        DataSyncFailed = 4,
        UnsupportedLowPowerGP = 5,
        NotEnoughPowerDC = 6,
    }
}
