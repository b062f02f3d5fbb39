namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of IpTrafficClassOverheadTosMonetaryCostList.
    /// </summary>
    [ComImport, Guid("EF111015-2ED1-4F5E-91A3-CB0C52B7770D"), CoClass(typeof(ComIpTrafficClassOverheadTosMonetaryCostListClass))]
    public interface ComIpTrafficClassOverheadTosMonetaryCostList : IIpTrafficClassOverheadTosMonetaryCostList
    {
    }
}
