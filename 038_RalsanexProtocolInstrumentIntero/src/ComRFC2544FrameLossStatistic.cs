namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544FrameLossStatistic.
    /// </summary>
    [ComImport, Guid("91202BD4-9E05-436C-89C0-8E67AA173EFD"), CoClass(typeof(ComRFC2544FrameLossStatisticClass))]
    public interface ComRFC2544FrameLossStatistic : IRFC2544FrameLossStatistic, IRFC2544FrameLossStatisticEvents_Event
    {
    }
}
