namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Error.
    /// </summary>
    [ComImport, Guid("E468773E-D2A4-50F1-A6A3-36886B22EA77")]
    public interface ComError : IError
    {
    }
}
