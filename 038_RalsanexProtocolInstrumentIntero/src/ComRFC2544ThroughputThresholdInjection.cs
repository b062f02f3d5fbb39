namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544ThroughputThresholdInjection.
    /// </summary>
    [ComImport, Guid("FE719E6B-E608-5164-A245-168E16249495"), CoClass(typeof(ComRFC2544ThroughputThresholdInjectionClass))]
    public interface ComRFC2544ThroughputThresholdInjection : global::Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputThresholdInjection, IRFC2544ThroughputThresholdInjectionEvents_Event
    {
    }
}
