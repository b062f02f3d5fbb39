namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamIpTrafficClassInjection.
    /// </summary>
    [ComImport, Guid("36B7F960-75E2-526C-90FB-2E58205ABD5A"), CoClass(typeof(ComTrafficStreamIpTrafficClassInjectionClass))]
    public interface ComTrafficStreamIpTrafficClassInjection : global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpTrafficClassInjection, global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpTrafficClassInjectionEvents_Event
    {
    }
}
