namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// One MAC rate sample record.
    /// </summary>
    [ComImport, Guid("B8C614A4-DB1D-5F84-8E2E-30890F6D2D5C"), TypeLibType((short)4160)]
    public interface IMacRateRecord
    {
    }
}
