namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544BackToBackTestStatistic.
    /// </summary>
    [ComImport, Guid("AAF50607-445D-42C4-A7C7-087C6BBA3FF5"), CoClass(typeof(ComRFC2544BackToBackTestStatisticClass))]
    public interface ComRFC2544BackToBackTestStatistic : IRFC2544BackToBackTestStatistic, IRFC2544BackToBackTestStatisticEvents_Event
    {
    }
}
