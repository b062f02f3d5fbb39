namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of CableTestPairStatistic.
    /// </summary>
    [ComImport, Guid("085B9521-1971-4707-9ABA-A82EF9F7921D"), CoClass(typeof(ComCableTestPairStatisticClass))]
    public interface ComCableTestPairStatistic : ICableTestPairStatistic, Ralsanex.Protocol.Instrument.Interop.ICableTestPairStatisticEvents_Event
    {
    }
}
