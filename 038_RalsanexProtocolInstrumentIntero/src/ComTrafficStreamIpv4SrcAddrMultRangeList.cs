namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamIpv4SrcAddrMultRangeList.
    /// </summary>
    [ComImport, Guid("7261E175-5781-57FE-922E-C97FAC5C0A26"), CoClass(typeof(ComTrafficStreamIpv4SrcAddrMultRangeListClass))]
    public interface ComTrafficStreamIpv4SrcAddrMultRangeList : global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpv4SrcAddrMultRangeList
    {
    }
}
