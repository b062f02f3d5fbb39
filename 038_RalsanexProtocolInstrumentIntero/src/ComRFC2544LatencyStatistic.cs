namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544LatencyStatistic.
    /// </summary>
    [ComImport, Guid("7081EC65-85E8-4091-82FB-5C059E322B05"), CoClass(typeof(ComRFC2544LatencyStatisticClass))]
    public interface ComRFC2544LatencyStatistic : IRFC2544LatencyStatistic, IRFC2544LatencyStatisticEvents_Event
    {
    }
}
