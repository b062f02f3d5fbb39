namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IFaultMonitoringStatisticEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IFaultMonitoringStatisticEvents), typeof(IFaultMonitoringStatisticEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IFaultMonitoringStatisticEvents_Event
    {
    }
}
