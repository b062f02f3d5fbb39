namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544TestStatistic.
    /// </summary>
    [ComImport, Guid("C108D653-E6C2-4200-A70E-9B0D0A354BC8"), CoClass(typeof(ComRFC2544TestStatisticClass))]
    public interface ComRFC2544TestStatistic : IRFC2544TestStatistic, IRFC2544TestStatisticEvents_Event
    {
    }
}
