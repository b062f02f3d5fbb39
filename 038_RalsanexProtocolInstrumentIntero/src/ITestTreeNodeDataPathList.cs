/*
 * Declares a COM collection of data paths, of the type returned by the DatapathList property of
 * the node-information interface.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D4FE3C47-8AFB-4EBA-82FB-D4BD551C6D33"), TypeLibType((short) 0x1040)]
    public interface ITestTreeNodeDataPathList : IEnumerable
    {
        /// <summary>
        /// DispId -4 plus the custom marshaler turn the native IEnumVARIANT into an IEnumerator for
        /// foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// This default member returns untyped object, so callers cast each entry.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }
    }
}
