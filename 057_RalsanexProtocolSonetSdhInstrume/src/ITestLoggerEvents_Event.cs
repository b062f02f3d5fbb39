namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface ITestLoggerEvents_Event
    {
        event ITestLoggerEvents_LogCreatedEventHandler LogCreated;
        event ITestLoggerEvents_LogClearedEventHandler LogCleared;
        event ITestLoggerEvents_LogRecordUpdatedEventHandler LogRecordUpdated;
        event ITestLoggerEvents_LogRecordAddedEventHandler LogRecordAdded;
    }
}
