namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of MacRateRecord.
    /// </summary>
    [ComImport, Guid("B8C614A4-DB1D-5F84-8E2E-30890F6D2D5C")]
    public interface ComMacRateRecord : IMacRateRecord
    {
    }
}
