namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Ipv4AddressList.
    /// </summary>
    [ComImport, Guid("E8BC8020-C363-4296-BDB5-90CC0AEA5D74"), CoClass(typeof(ComIpv4AddressListClass))]
    public interface ComIpv4AddressList : IIpv4AddressList
    {
    }
}
