namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of IpTrafficClassOverheadTosReliabilityList.
    /// </summary>
    [ComImport, Guid("4CE32EBA-4756-4F6E-9F1D-BFA949D498A1"), CoClass(typeof(ComIpTrafficClassOverheadTosReliabilityListClass))]
    public interface ComIpTrafficClassOverheadTosReliabilityList : IIpTrafficClassOverheadTosReliabilityList
    {
    }
}
