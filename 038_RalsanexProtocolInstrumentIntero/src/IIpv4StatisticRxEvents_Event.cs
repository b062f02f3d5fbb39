namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IIpv4StatisticRxEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IIpv4StatisticRxEvents), typeof(IIpv4StatisticRxEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IIpv4StatisticRxEvents_Event
    {
    }
}
