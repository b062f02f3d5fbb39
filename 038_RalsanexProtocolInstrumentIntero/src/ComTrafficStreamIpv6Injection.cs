namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamIpv6Injection.
    /// </summary>
    [ComImport, Guid("76E1A870-257A-4646-BC0C-2E2F841EECCD"), CoClass(typeof(ComTrafficStreamIpv6InjectionClass))]
    public interface ComTrafficStreamIpv6Injection : ITrafficStreamIpv6Injection, ITrafficStreamIpv6InjectionEvents_Event
    {
    }
}
