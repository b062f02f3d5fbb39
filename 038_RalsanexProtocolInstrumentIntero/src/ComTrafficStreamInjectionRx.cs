namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamInjectionRx.
    /// </summary>
    [ComImport, Guid("EA61464A-5E45-52D3-A204-B936C3FDE53C"), CoClass(typeof(ComTrafficStreamInjectionRxClass))]
    public interface ComTrafficStreamInjectionRx : global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjectionRx, global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjectionRxEvents_Event
    {
    }
}
