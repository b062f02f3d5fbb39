namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of IpTrafficClassOverheadDsDscpCodePointList.
    /// </summary>
    [ComImport, Guid("4C89B978-EBEB-4BCE-886D-A4CA4BCBB6DE"), CoClass(typeof(ComIpTrafficClassOverheadDsDscpCodePointListClass))]
    public interface ComIpTrafficClassOverheadDsDscpCodePointList : IIpTrafficClassOverheadDsDscpCodePointList
    {
    }
}
