/*
 * Wraps a COM collection of framing types. Like the other list classes, it offers an enumerator
 * through a custom marshaler, a count and a default indexer returning int. foreach works through
 * GetEnumerator. Each entry is an int that the caller converts to the type it needs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace Ralsanex.Protocol.Instrument.Interop {

    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3088B180-DDD9-11DE-BFAC-0002A5D5C51B")]
    public class ComFramingTypeListClass : IFramingTypeList, ComFramingTypeList, System.Collections.IEnumerable {

        /// <summary>
        /// DispId -4 is the COM new-enum id. The custom marshaler turns the returned IEnumVARIANT
        /// into an IEnumerator of boxed items.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// The count is fetched from the COM object on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Named Item with DispId 0, making it the default member reachable through IDispatch
        /// without a name. The COM object checks the index.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
