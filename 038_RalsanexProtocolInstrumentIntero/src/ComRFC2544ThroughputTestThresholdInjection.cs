namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544ThroughputTestThresholdInjection.
    /// </summary>
    [ComImport, Guid("BC74BBBF-6175-5330-8979-C41D9A658B26"), CoClass(typeof(ComRFC2544ThroughputTestThresholdInjectionClass))]
    public interface ComRFC2544ThroughputTestThresholdInjection : global::Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestThresholdInjection, IRFC2544ThroughputTestThresholdInjectionEvents_Event
    {
    }
}
