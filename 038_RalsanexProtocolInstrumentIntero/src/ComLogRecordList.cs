namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of LogRecordList.
    /// </summary>
    [ComImport, Guid("44FBAC27-1753-44A7-90CB-A87A62AF8C59"), CoClass(typeof(ComLogRecordListClass))]
    public interface ComLogRecordList : ILogRecordList
    {
    }
}
