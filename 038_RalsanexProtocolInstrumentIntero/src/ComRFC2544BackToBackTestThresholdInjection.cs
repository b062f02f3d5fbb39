namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544BackToBackTestThresholdInjection.
    /// </summary>
    [ComImport, Guid("597287F0-1A00-4A27-BBD8-909CF25591F1"), CoClass(typeof(ComRFC2544BackToBackTestThresholdInjectionClass))]
    public interface ComRFC2544BackToBackTestThresholdInjection : IRFC2544BackToBackTestThresholdInjection, IRFC2544BackToBackTestThresholdInjectionEvents_Event
    {
    }
}
