namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544BackToBackThresholdInjection.
    /// </summary>
    [ComImport, Guid("28BF6CE4-0A6F-436E-870E-C7FB91EA0D6F"), CoClass(typeof(ComRFC2544BackToBackThresholdInjectionClass))]
    public interface ComRFC2544BackToBackThresholdInjection : IRFC2544BackToBackThresholdInjection, IRFC2544BackToBackThresholdInjectionEvents_Event
    {
    }
}
