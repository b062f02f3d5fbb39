/*
 * Wraps a read-only COM collection of integers that managed code can count, index and enumerate
 * with foreach, while the COM object holds the items.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    [Guid("BB388E42-11B3-4A64-90F2-73E046A3C3D9")]
    [ClassInterface((short) 0)]
    [ComImport]
    public class ComPatternListClass : IPatternList, ComPatternList, System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enumerator identifier. The custom marshaler turns the COM
        /// enumerator into an IEnumerator, which lets foreach iterate the list.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
            "a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes Item the default member, and its getter returns an int. The managed code
        /// does not check the index against Count.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
