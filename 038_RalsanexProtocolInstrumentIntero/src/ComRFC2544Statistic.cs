namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544Statistic.
    /// </summary>
    [ComImport, Guid("0C22C6E8-61E8-429F-A9A6-57FF857C039E"), CoClass(typeof(ComRFC2544StatisticClass))]
    public interface ComRFC2544Statistic : IRFC2544Statistic, IRFC2544StatisticEvents_Event
    {
    }
}
