/*
 * Exposes a read-only COM collection of trace-route records, found by the GUID on the class; a
 * trace-route statistic's RecordList property returns this list's interface. foreach, Item and
 * Count each call into the COM object at the time of use.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("02777DD0-1709-4D9F-84CA-F7289BB494A7")]
    public class ComTraceRouteRecordListClass : ITraceRouteRecordList, ComTraceRouteRecordList, IEnumerable
    {
        /// <summary>
        /// Dispatch ID -4 is the COM enumerator ID, and the marshaller wraps the returned
        /// IEnumVARIANT as a managed IEnumerator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Records come back boxed as object and must be cast; dispatch ID 0 makes Item the default
        /// member.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
