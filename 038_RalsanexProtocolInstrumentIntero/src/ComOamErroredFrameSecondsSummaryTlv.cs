namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of OamErroredFrameSecondsSummaryTlv.
    /// </summary>
    [ComImport, Guid("FF1CEB50-35D3-5ADE-84A8-4ABE04F4D16A")]
    public interface ComOamErroredFrameSecondsSummaryTlv : IOamErroredFrameSecondsSummaryTlv
    {
    }
}
