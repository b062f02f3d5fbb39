namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544LatencyTestThresholdInjection.
    /// </summary>
    [ComImport, Guid("B63D8478-61D9-41B6-964D-906BB134D889"), CoClass(typeof(ComRFC2544LatencyTestThresholdInjectionClass))]
    public interface ComRFC2544LatencyTestThresholdInjection : IRFC2544LatencyTestThresholdInjection, IRFC2544LatencyTestThresholdInjectionEvents_Event
    {
    }
}
