namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544ThroughputResult.
    /// </summary>
    [ComImport, Guid("0CEDAA19-8E3B-4891-B7E2-59DD47536C93"), CoClass(typeof(ComRFC2544ThroughputResultClass))]
    public interface ComRFC2544ThroughputResult : IRFC2544ThroughputResult
    {
    }
}
