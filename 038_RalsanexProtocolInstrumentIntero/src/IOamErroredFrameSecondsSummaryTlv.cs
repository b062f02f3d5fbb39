namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// OAM errored frame seconds summary event TLV.
    /// </summary>
    [ComImport, Guid("FF1CEB50-35D3-5ADE-84A8-4ABE04F4D16A"), TypeLibType((short)4160)]
    public interface IOamErroredFrameSecondsSummaryTlv
    {
    }
}
