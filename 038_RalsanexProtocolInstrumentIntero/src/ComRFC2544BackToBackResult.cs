namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544BackToBackResult.
    /// </summary>
    [ComImport, Guid("B9D00AF9-DEE3-4471-9B8E-60C4EE8E575E"), CoClass(typeof(ComRFC2544BackToBackResultClass))]
    public interface ComRFC2544BackToBackResult : IRFC2544BackToBackResult
    {
    }
}
