namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544LatencyThresholdStatistic.
    /// </summary>
    [ComImport, Guid("84F0CB93-90EA-4C1C-81E4-78929DA2693A"), CoClass(typeof(ComRFC2544LatencyThresholdStatisticClass))]
    public interface ComRFC2544LatencyThresholdStatistic : IRFC2544LatencyThresholdStatistic, IRFC2544LatencyThresholdStatisticEvents_Event
    {
    }
}
