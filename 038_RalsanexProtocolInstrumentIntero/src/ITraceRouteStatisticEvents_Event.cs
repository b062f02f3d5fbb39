namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of ITraceRouteStatisticEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(ITraceRouteStatisticEvents), typeof(ITraceRouteStatisticEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface ITraceRouteStatisticEvents_Event
    {
        event ITraceRouteStatisticEvents_RecordAddedEventHandler RecordAdded;
        event ITraceRouteStatisticEvents_CreatedEventHandler Created;
        event ITraceRouteStatisticEvents_ClearedEventHandler Cleared;
    }
}
