namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SdtInjectionRx.
    /// </summary>
    [ComImport, Guid("0E1A1E6A-4043-48B2-A3BE-8B64F5CD05B1"), CoClass(typeof(ComSdtInjectionRxClass))]
    public interface ComSdtInjectionRx : ISdtInjectionRx, ISdtinjectionRxEvents_Event
    {
    }
}
