namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void ITestLoggerEvents_LogRecordUpdatedEventHandler([In, MarshalAs(UnmanagedType.Interface)] ComLogRecord updatedLogRecord);
}
