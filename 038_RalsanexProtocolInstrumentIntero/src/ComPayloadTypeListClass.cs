/*
 * Wraps a read-only COM collection of integers that offers Count, indexing through Item, and
 * foreach, with the same layout as ComPatternListClass.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    [Guid("587DE0D8-6D3A-41EE-8E74-A8C68296F772")]
    [ClassInterface((short) 0)]
    [ComImport]
    public class ComPayloadTypeListClass : IPayloadTypeList, ComPayloadTypeList, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// DispId -4 marks the new-enumerator member, and the custom marshaler adapts the COM
        /// enumerator to IEnumerator so that foreach can walk the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
            "a")]
        [DispId(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Item is the default member at DispId 0, and the index is passed to the COM object
        /// without any managed bounds check against Count.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
