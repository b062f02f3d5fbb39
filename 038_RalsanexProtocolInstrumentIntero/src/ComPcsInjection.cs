namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of PcsInjection.
    /// </summary>
    [ComImport, Guid("AB8B400C-6177-4EC7-861A-C367C9DD31DF"), CoClass(typeof(ComPcsInjectionClass))]
    public interface ComPcsInjection : IPcsInjection, IPcsInjectionEvents_Event
    {
    }
}
