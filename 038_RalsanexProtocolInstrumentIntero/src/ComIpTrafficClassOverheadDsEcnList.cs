namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of IpTrafficClassOverheadDsEcnList.
    /// </summary>
    [ComImport, Guid("10B04319-DAF4-41C7-B44B-B446CECD90FF"), CoClass(typeof(ComIpTrafficClassOverheadDsEcnListClass))]
    public interface ComIpTrafficClassOverheadDsEcnList : IIpTrafficClassOverheadDsEcnList
    {
    }
}
