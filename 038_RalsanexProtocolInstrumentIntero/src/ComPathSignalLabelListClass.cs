/*
 * Wraps a COM list so .NET can count, index and enumerate it. Every call is forwarded to the COM
 * instance created for the class Guid, and no items are cached on the managed side.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("9F755B40-C113-4345-8E06-46F02E6A1EA2"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ComPathSignalLabelListClass : IEnumerable, IPathSignalLabelList, ComPathSignalLabelList
    {
        /// <summary>
        /// DispId -4 is the enumeration member. The custom marshaler adapts the COM enumerator to
        /// IEnumerator, so foreach works over the list.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Unlike the other list classes in this namespace, this default Item member returns int
        /// rather than object, so callers need no cast.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
