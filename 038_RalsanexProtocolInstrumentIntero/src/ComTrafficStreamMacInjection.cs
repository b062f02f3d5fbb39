namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamMacInjection.
    /// </summary>
    [ComImport, Guid("EE723DD2-9859-423A-B467-F41EA4AF4BF4"), CoClass(typeof(ComTrafficStreamMacInjectionClass))]
    public interface ComTrafficStreamMacInjection : ITrafficStreamMacInjection, ITrafficStreamMacInjectionEvents_Event
    {
    }
}
