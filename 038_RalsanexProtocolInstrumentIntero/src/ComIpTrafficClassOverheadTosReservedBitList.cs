namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of IpTrafficClassOverheadTosReservedBitList.
    /// </summary>
    [ComImport, Guid("65F6C5F2-008A-4F1A-BBB8-B24C2A9D6873"), CoClass(typeof(ComIpTrafficClassOverheadTosReservedBitListClass))]
    public interface ComIpTrafficClassOverheadTosReservedBitList : IIpTrafficClassOverheadTosReservedBitList
    {
    }
}
