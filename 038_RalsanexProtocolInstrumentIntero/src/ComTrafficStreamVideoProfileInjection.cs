namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamVideoProfileInjection.
    /// </summary>
    [ComImport, Guid("12B518A3-70F5-44F0-9FE5-43013439786D"), CoClass(typeof(ComTrafficStreamVideoProfileInjectionClass))]
    public interface ComTrafficStreamVideoProfileInjection : ITrafficStreamVideoProfileInjection, ITrafficStreamVideoProfileInjectionEvents_Event
    {
    }
}
