namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of ITrafficStreamIpv6StatisticTxEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(ITrafficStreamIpv6StatisticTxEvents), typeof(ITrafficStreamIpv6StatisticTxEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface ITrafficStreamIpv6StatisticTxEvents_Event
    {
    }
}
