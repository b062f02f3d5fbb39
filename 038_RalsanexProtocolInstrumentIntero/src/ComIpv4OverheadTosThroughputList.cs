namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Ipv4OverheadTosThroughputList.
    /// </summary>
    [ComImport, Guid("4B3ACD46-68C3-49A3-9A77-C8880C9F9145"), CoClass(typeof(ComIpv4OverheadTosThroughputListClass))]
    public interface ComIpv4OverheadTosThroughputList : IIpv4OverheadTosThroughputList
    {
    }
}
