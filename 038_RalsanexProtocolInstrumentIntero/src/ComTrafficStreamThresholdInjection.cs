namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamThresholdInjection.
    /// </summary>
    [ComImport, Guid("272584A8-E497-4219-84BC-A105F2BCB772"), CoClass(typeof(ComTrafficStreamThresholdInjectionClass))]
    public interface ComTrafficStreamThresholdInjection : ITrafficStreamThresholdInjection, ITrafficStreamThresholdInjectionEvents_Event
    {
    }
}
