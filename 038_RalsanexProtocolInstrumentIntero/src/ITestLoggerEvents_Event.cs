namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of ITestLoggerEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(ITestLoggerEvents), typeof(ITestLoggerEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface ITestLoggerEvents_Event
    {
        event ITestLoggerEvents_LogRecordAddedEventHandler LogRecordAdded;
        event ITestLoggerEvents_LogRecordUpdatedEventHandler LogRecordUpdated;
        event ITestLoggerEvents_LogClearedEventHandler LogCleared;
        event ITestLoggerEvents_LogCreatedEventHandler LogCreated;
        event ITestLoggerEvents_LogRecordDiscardedEventHandler LogRecordDiscarded;
    }
}
