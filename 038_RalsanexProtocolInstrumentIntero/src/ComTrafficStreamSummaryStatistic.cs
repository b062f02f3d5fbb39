namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamSummaryStatistic.
    /// </summary>
    [ComImport, Guid("B10FEA32-9322-464B-B684-81148513222D"), CoClass(typeof(ComTrafficStreamSummaryStatisticClass))]
    public interface ComTrafficStreamSummaryStatistic : ITrafficStreamSummaryStatistic, ITrafficStreamSummaryStatisticEvents_Event
    {
    }
}
