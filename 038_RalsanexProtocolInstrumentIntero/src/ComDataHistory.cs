namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of DataHistory.
    /// </summary>
    [ComImport, Guid("381BFE2A-713F-5C2E-906C-DDA04257044E")]
    public interface ComDataHistory : IDataHistory
    {
    }
}
