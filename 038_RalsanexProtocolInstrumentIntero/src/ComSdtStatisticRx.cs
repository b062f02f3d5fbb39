namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SdtStatisticRx.
    /// </summary>
    [ComImport, Guid("324A00BA-313E-5506-A613-B533B1EE24F4"), CoClass(typeof(ComSdtStatisticRxClass))]
    public interface ComSdtStatisticRx : Ralsanex.Protocol.Instrument.Interop.ISdtStatisticRx, Ralsanex.Protocol.Instrument.Interop.ISdtStatisticRxEvents_Event
    {
    }
}
