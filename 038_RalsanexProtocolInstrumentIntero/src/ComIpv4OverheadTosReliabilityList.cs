namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Ipv4OverheadTosReliabilityList.
    /// </summary>
    [ComImport, Guid("7D5069DC-AD45-40C6-9D77-76B1ACF313FA"), CoClass(typeof(ComIpv4OverheadTosReliabilityListClass))]
    public interface ComIpv4OverheadTosReliabilityList : IIpv4OverheadTosReliabilityList
    {
    }
}
