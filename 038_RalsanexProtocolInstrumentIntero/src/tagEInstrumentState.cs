/*
 * Lists the possible states; Uninitialized is 0, so default(tagEInstrumentState) and any fresh
 * field start there.
 */
#pragma warning disable 1591

namespace Ralsanex.Protocol.Instrument.Interop
{
    public enum tagEInstrumentState
    {
        Uninitialized = 0,
        InitializeInProgress = 1,
        Ready = 2,
        Busy = 3,
        Disconnected = 4,
        Defective = 5,
        Unconfigured = 6,
    }
}
