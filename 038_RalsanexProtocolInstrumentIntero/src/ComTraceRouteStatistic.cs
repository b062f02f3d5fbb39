namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TraceRouteStatistic.
    /// </summary>
    [ComImport, Guid("7202419B-4F98-5CA2-82B5-07E385C7A308"), CoClass(typeof(ComTraceRouteStatisticClass))]
    public interface ComTraceRouteStatistic : ITraceRouteStatistic, ITraceRouteStatisticEvents_Event
    {
    }
}
