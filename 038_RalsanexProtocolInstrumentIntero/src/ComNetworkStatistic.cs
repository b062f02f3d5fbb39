namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of NetworkStatistic.
    /// </summary>
    [ComImport, Guid("6CF975C3-3FC4-54B4-AE04-B2B4346EBD86"), CoClass(typeof(ComNetworkStatisticClass))]
    public interface ComNetworkStatistic : INetworkStatistic, INetworkStatisticEvents_Event
    {
    }
}
