namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TraceRouteInjection.
    /// </summary>
    [ComImport, Guid("FD86FEDC-BCDE-4F2F-B725-002668545122"), CoClass(typeof(ComTraceRouteInjectionClass))]
    public interface ComTraceRouteInjection : ITraceRouteInjection, ITraceRouteInjectionEvents_Event
    {
    }
}
