namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of IpTrafficClassOverheadTosThroughputList.
    /// </summary>
    [ComImport, Guid("868B647C-034A-4460-AEE6-BBE54FB116B0"), CoClass(typeof(ComIpTrafficClassOverheadTosThroughputListClass))]
    public interface ComIpTrafficClassOverheadTosThroughputList : IIpTrafficClassOverheadTosThroughputList
    {
    }
}
