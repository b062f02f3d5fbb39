namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IPingStatisticEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IPingStatisticEvents), typeof(IPingStatisticEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IPingStatisticEvents_Event
    {
        event IPingStatisticEvents_RecordAddedEventHandler RecordAdded;
        event IPingStatisticEvents_CreatedEventHandler Created;
        event IPingStatisticEvents_ClearedEventHandler Cleared;
    }
}
