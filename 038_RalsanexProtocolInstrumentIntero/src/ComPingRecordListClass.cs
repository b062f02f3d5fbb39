/*
 * Presents a COM collection of ping records as a .NET enumerable. Callers can walk it with foreach
 * through GetEnumerator, or read entries by position through the Item indexer together with Count.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("4FDC7129-4957-470C-8E1A-5F69EFF7C56B"), ComImport]
    public class ComPingRecordListClass : IPingRecordList, ComPingRecordList, IEnumerable
    {
        /// <summary>
        /// Dispatch ID -4 is the standard ID for a COM collection enumerator. The custom marshaler
        /// wraps the returned IEnumVARIANT so that it behaves as an IEnumerator.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// IndexerName gives the indexer the name Item, and dispatch ID 0 makes it the default
        /// member for late-bound callers. Entries come back as object, so callers cast each one.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Count is read-only and reports how many records the COM list holds.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
