namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// OAM errored symbol period event TLV.
    /// </summary>
    [ComImport, Guid("5AAAB316-2672-56EA-8ECC-51A32AA3041C"), TypeLibType((short)4160)]
    public interface IOamErroredSymbolPeriodTlv
    {
    }
}
