namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544FrameLossTestThresholdInjection.
    /// </summary>
    [ComImport, Guid("F5A75593-6BAA-44A1-84B2-F955D33B7421"), CoClass(typeof(ComRFC2544FrameLossTestThresholdInjectionClass))]
    public interface ComRFC2544FrameLossTestThresholdInjection : IRFC2544FrameLossTestThresholdInjection, IRFC2544FrameLossTestThresholdInjectionEvents_Event
    {
    }
}
