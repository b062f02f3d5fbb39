namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of IpOverheadDsDscpCodePointList.
    /// </summary>
    [ComImport, Guid("8A93808B-109A-44FF-AF13-01397E03A18F"), CoClass(typeof(ComIpOverheadDsDscpCodePointListClass))]
    public interface ComIpOverheadDsDscpCodePointList : IIpOverheadDsDscpCodePointList
    {
    }
}
