/*
 * Declares a COM collection of test tree node positions, giving managed code enumeration, a
 * default Item indexer and Count.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("DA556EA9-B87D-43A1-BB4B-19704F973DB5"), TypeLibType((short) 0x1040), ComImport]
    public interface ITestTreeNodePositionList : IEnumerable
    {
        /// <summary>
        /// The custom marshaler wraps the native IEnumVARIANT returned under DispId -4 as an
        /// IEnumerator, so foreach works.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Entries come back as object, so callers cast them to the position type they expect.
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
