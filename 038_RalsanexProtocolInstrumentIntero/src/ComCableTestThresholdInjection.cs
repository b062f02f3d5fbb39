namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of CableTestThresholdInjection.
    /// </summary>
    [ComImport, Guid("489388FB-E3FD-4FBA-8F21-6977CBF11D92"), CoClass(typeof(ComCableTestThresholdInjectionClass))]
    public interface ComCableTestThresholdInjection : ICableTestThresholdInjection, ICableTestThresholdInjectionEvents_Event
    {
    }
}
