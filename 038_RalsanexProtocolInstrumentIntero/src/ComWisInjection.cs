namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of WisInjection.
    /// </summary>
    [ComImport, Guid("35C09247-3AB5-46B8-8D74-6AA2C308EE7C"), CoClass(typeof(ComWisInjectionClass))]
    public interface ComWisInjection : IWisInjection, IWisInjectionEvents_Event
    {
    }
}
