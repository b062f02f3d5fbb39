namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Ipv6SourceDefaultGatewayAddressModeList.
    /// </summary>
    [ComImport, Guid("2731D083-FE87-451C-A1F1-923E6ED3236A"), CoClass(typeof(ComIpv6SourceDefaultGatewayAddressModeListClass))]
    public interface ComIpv6SourceDefaultGatewayAddressModeList : IIpv6SourceDefaultGatewayAddressModeList
    {
    }
}
