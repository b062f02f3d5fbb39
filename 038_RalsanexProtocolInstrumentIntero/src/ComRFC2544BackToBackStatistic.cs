namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544BackToBackStatistic.
    /// </summary>
    [ComImport, Guid("93E66640-6598-4660-8512-F97F0D9B4D1B"), CoClass(typeof(ComRFC2544BackToBackStatisticClass))]
    public interface ComRFC2544BackToBackStatistic : IRFC2544BackToBackStatistic, IRFC2544BackToBackStatisticEvents_Event
    {
    }
}
