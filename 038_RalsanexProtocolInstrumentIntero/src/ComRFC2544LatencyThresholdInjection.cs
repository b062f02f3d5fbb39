namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544LatencyThresholdInjection.
    /// </summary>
    [ComImport, Guid("482F18A0-ADAE-48F7-BC51-5A5F38BCACA6"), CoClass(typeof(ComRFC2544LatencyThresholdInjectionClass))]
    public interface ComRFC2544LatencyThresholdInjection : IRFC2544LatencyThresholdInjection, IRFC2544LatencyThresholdInjectionEvents_Event
    {
    }
}
