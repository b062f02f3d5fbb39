namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544LatencyTestStatistic.
    /// </summary>
    [ComImport, Guid("455FAFD3-EFDC-4B51-A816-73A1FD95EE22"), CoClass(typeof(ComRFC2544LatencyTestStatisticClass))]
    public interface ComRFC2544LatencyTestStatistic : IRFC2544LatencyTestStatistic, IRFC2544LatencyTestStatisticEvents_Event
    {
    }
}
