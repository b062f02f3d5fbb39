namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of WisOhInjection.
    /// </summary>
    [ComImport, Guid("53B9A97B-BDFC-440E-8A74-D541995D83CA"), CoClass(typeof(ComWisOhInjectionClass))]
    public interface ComWisOhInjection : IWisOhInjection, IWisOhInjectionEvents_Event
    {
    }
}
