namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamIpv6StatisticTx.
    /// </summary>
    [ComImport, Guid("E099E565-218D-4A57-914C-99A4D9DAFE5C"), CoClass(typeof(ComTrafficStreamIpv6StatisticTxClass))]
    public interface ComTrafficStreamIpv6StatisticTx : ITrafficStreamIpv6StatisticTx, ITrafficStreamIpv6StatisticTxEvents_Event
    {
    }
}
