namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of IpTrafficClassOverheadTosDelayList.
    /// </summary>
    [ComImport, Guid("947C808B-DA6A-4025-B1A4-77FE4FE63C46"), CoClass(typeof(ComIpTrafficClassOverheadTosDelayListClass))]
    public interface ComIpTrafficClassOverheadTosDelayList : IIpTrafficClassOverheadTosDelayList
    {
    }
}
