namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of PcsStatisticRx.
    /// </summary>
    [ComImport, Guid("1F7368B8-EE24-472C-9A8F-E5F0C0A304FA"), CoClass(typeof(ComPcsStatisticRxClass))]
    public interface ComPcsStatisticRx : IPcsStatisticRx, IPcsStatisticRxEvents_Event
    {
    }
}
