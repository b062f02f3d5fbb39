namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SimplifiedTestSetupResult.
    /// </summary>
    [ComImport, Guid("0B823940-8291-5661-8679-32DB14C3C6AB"), CoClass(typeof(ComSimplifiedTestSetupResultClass))]
    public interface ComSimplifiedTestSetupResult : Ralsanex.Protocol.Instrument.Interop.ISimplifiedTestSetupResult, Ralsanex.Protocol.Instrument.Interop.ISimplifiedTestSetupResultEvents_Event
    {
    }
}
