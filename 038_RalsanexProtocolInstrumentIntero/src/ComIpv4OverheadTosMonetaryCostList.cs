namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Ipv4OverheadTosMonetaryCostList.
    /// </summary>
    [ComImport, Guid("6A4C90CB-D10A-4CB6-8982-EF262B46D3BA"), CoClass(typeof(ComIpv4OverheadTosMonetaryCostListClass))]
    public interface ComIpv4OverheadTosMonetaryCostList : IIpv4OverheadTosMonetaryCostList
    {
    }
}
