/*
 * Declares a COM collection of per-stream throughput data. Unlike most sibling lists, its Item
 * indexer is typed and returns ComThroughputData.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("13E1CC12-89A6-42ED-BE1B-B51D947B0C86"), ComImport, TypeLibType((short) 0x1040)]
    public interface IThroughputMultiStreamDataList : IEnumerable
    {
        /// <summary>
        /// DispId -4 with the custom marshaler exposes the native IEnumVARIANT as an IEnumerator
        /// for foreach.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Because the indexer is typed as ComThroughputData, no cast is needed where it is called.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        ComThroughputData this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }
    }
}
