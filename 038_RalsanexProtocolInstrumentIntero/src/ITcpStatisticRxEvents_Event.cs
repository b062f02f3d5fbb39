namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of ITcpStatisticRxEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(ITcpStatisticRxEvents), typeof(ITcpStatisticRxEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface ITcpStatisticRxEvents_Event
    {
    }
}
