namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamIpv6SrcAddrMultRangeList.
    /// </summary>
    [ComImport, Guid("556DD0A9-5947-4783-81FE-4B497A2BFB8A"), CoClass(typeof(ComTrafficStreamIpv6SrcAddrMultRangeListClass))]
    public interface ComTrafficStreamIpv6SrcAddrMultRangeList : ITrafficStreamIpv6SrcAddrMultRangeList
    {
    }
}
