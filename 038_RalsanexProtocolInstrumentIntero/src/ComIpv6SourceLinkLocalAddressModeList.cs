namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Ipv6SourceLinkLocalAddressModeList.
    /// </summary>
    [ComImport, Guid("BFAF3349-B55F-4278-948A-56EFA8283AF8"), CoClass(typeof(ComIpv6SourceLinkLocalAddressModeListClass))]
    public interface ComIpv6SourceLinkLocalAddressModeList : IIpv6SourceLinkLocalAddressModeList
    {
    }
}
