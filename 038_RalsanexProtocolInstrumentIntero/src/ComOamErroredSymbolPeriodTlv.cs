namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of OamErroredSymbolPeriodTlv.
    /// </summary>
    [ComImport, Guid("5AAAB316-2672-56EA-8ECC-51A32AA3041C")]
    public interface ComOamErroredSymbolPeriodTlv : IOamErroredSymbolPeriodTlv
    {
    }
}
