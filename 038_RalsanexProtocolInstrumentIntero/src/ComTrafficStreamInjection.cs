namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamInjection.
    /// </summary>
    [ComImport, Guid("57A91C9C-59E9-5B45-8B5B-5920C5F62F51"), CoClass(typeof(ComTrafficStreamInjectionClass))]
    public interface ComTrafficStreamInjection : global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjection, global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjectionEvents_Event
    {
    }
}
