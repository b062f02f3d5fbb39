namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of MacInjection.
    /// </summary>
    [ComImport, Guid("32DCBEA9-3F2F-459A-B336-9C7C961E6A95"), CoClass(typeof(ComMacInjectionClass))]
    public interface ComMacInjection : IMacInjection, IMacInjectionEvents_Event
    {
    }
}
