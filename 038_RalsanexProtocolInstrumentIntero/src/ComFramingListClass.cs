/*
 * Wraps a COM collection of framing values. It exposes a custom-marshaled enumerator, a count and
 * a default indexer. foreach goes through GetEnumerator, which turns the COM IEnumVARIANT into an
 * IEnumerator. Each entry is read as an int that the caller converts to the enum it needs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;


namespace Ralsanex.Protocol.Instrument.Interop {

    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("594009D2-1320-45FD-B035-5E8A772E4D9A")]
    public class ComFramingListClass : IFramingList, ComFramingList, System.Collections.IEnumerable {

        /// <summary>
        /// DispId -4 is the COM new-enum id. The named custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator of boxed items.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Count is fetched from the COM object on every read rather than cached.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The indexer is named Item with DispId 0, which makes it the default member. The COM
        /// object decides which indices are valid.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
