namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of OamErroredFrameTlv.
    /// </summary>
    [ComImport, Guid("7FC1D693-899D-5802-878C-328E0E13A3FB")]
    public interface ComOamErroredFrameTlv : IOamErroredFrameTlv
    {
    }
}
