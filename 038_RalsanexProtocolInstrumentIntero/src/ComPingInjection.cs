namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of PingInjection.
    /// </summary>
    [ComImport, Guid("5A76FE36-04FB-41C4-B000-882EC7CF6700"), CoClass(typeof(ComPingInjectionClass))]
    public interface ComPingInjection : IPingInjection, IPingInjectionEvents_Event
    {
    }
}
