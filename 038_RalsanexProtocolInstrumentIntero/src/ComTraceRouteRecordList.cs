namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TraceRouteRecordList.
    /// </summary>
    [ComImport, Guid("8384910E-4874-4F4C-8197-731D59E8DE59"), CoClass(typeof(ComTraceRouteRecordListClass))]
    public interface ComTraceRouteRecordList : ITraceRouteRecordList
    {
    }
}
