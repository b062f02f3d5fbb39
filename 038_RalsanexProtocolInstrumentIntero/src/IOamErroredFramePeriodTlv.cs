namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// OAM errored frame period event TLV.
    /// </summary>
    [ComImport, Guid("4F1FFD41-8325-502D-91EB-07A71118D790"), TypeLibType((short)4160)]
    public interface IOamErroredFramePeriodTlv
    {
    }
}
