namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamIpv4Injection.
    /// </summary>
    [ComImport, Guid("0A1C5357-CB2F-52B7-AB13-DEC945E76C53"), CoClass(typeof(ComTrafficStreamIpv4InjectionClass))]
    public interface ComTrafficStreamIpv4Injection : global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpv4Injection, global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpv4InjectionEvents_Event
    {
    }
}
