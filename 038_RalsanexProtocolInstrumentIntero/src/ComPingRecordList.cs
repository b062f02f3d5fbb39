namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of PingRecordList.
    /// </summary>
    [ComImport, Guid("92B6E358-D2E2-4F5A-803D-ADAC6D4450DB"), CoClass(typeof(ComPingRecordListClass))]
    public interface ComPingRecordList : IPingRecordList
    {
    }
}
