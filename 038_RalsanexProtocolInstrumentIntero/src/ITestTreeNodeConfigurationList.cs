/*
 * Declares a COM collection of test tree node configurations, giving managed code enumeration, a
 * default Item indexer and Count.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("5432F2BA-F4D2-4DEC-B12B-EECF18F6C6E1"), TypeLibType((short) 0x1040), ComImport]
    public interface ITestTreeNodeConfigurationList : IEnumerable
    {
        /// <summary>
        /// The custom marshaler turns the native enumerator into an IEnumerator, so foreach walks
        /// the native list.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Item returns object, so callers have to cast each entry themselves.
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
