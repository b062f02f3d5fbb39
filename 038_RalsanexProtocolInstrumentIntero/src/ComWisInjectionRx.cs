namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of WisInjectionRx.
    /// </summary>
    [ComImport, Guid("0CAB1703-B00C-46E6-9E34-E623EC47D4B8"), CoClass(typeof(ComWisInjectionRxClass))]
    public interface ComWisInjectionRx : IWisInjectionRx, IWisInjectionRxEvents_Event
    {
    }
}
