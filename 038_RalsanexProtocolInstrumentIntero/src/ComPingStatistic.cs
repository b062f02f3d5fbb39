namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of PingStatistic.
    /// </summary>
    [ComImport, Guid("8FCB0C7C-7E4A-4D05-B7D2-19D60EC3FFBD"), CoClass(typeof(ComPingStatisticClass))]
    public interface ComPingStatistic : IPingStatistic, IPingStatisticEvents_Event
    {
    }
}
