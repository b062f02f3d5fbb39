namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Ipv4OverheadTosReservedBitList.
    /// </summary>
    [ComImport, Guid("1E2219E4-D2D6-4B8D-8A45-21B983B9CB28"), CoClass(typeof(ComIpv4OverheadTosReservedBitListClass))]
    public interface ComIpv4OverheadTosReservedBitList : IIpv4OverheadTosReservedBitList
    {
    }
}
