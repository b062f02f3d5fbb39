namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ExpertModeInjection.
    /// </summary>
    [ComImport, Guid("8D8590F3-208D-5A18-BF91-D43EC9CA3C11"), CoClass(typeof(ComExpertModeInjectionClass))]
    public interface ComExpertModeInjection : IExpertModeInjection, IExpertModeInjectionEvents_Event
    {
    }
}
