namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of EthernetPortStatistic.
    /// </summary>
    [ComImport, Guid("16165C74-2BDA-4038-82F3-31EB0B3CCF85"), CoClass(typeof(ComEthernetPortStatisticClass))]
    public interface ComEthernetPortStatistic : IEthernetPortStatistic, IEthernetPortStatisticEvents_Event
    {
    }
}
