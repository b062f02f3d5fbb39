namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Ipv6AddressList.
    /// </summary>
    [ComImport, Guid("130753B8-DBE8-4177-AF42-710DF7567FB8"), CoClass(typeof(ComIpv6AddressListClass))]
    public interface ComIpv6AddressList : IIpv6AddressList
    {
    }
}
