namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of PcsThresholdInjection.
    /// </summary>
    [ComImport, Guid("54246D5C-448B-4D86-A76C-EB0B956ADB52"), CoClass(typeof(ComPcsThresholdInjectionClass))]
    public interface ComPcsThresholdInjection : IPcsThresholdInjection, IPcsThresholdInjectionEvents_Event
    {
    }
}
