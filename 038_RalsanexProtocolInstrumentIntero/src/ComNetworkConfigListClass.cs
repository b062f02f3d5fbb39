/*
 * Wraps a COM collection so that .NET code can treat it as an IEnumerable and read a count and int
 * items by index, with every member forwarded to COM.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Ralsanex.Protocol.Instrument.Interop {
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("66BFB3B6-8272-44AF-A31A-703E8391B8B4")]
    public class ComNetworkConfigListClass : INetworkConfigList, ComNetworkConfigList, IEnumerable {

        /// <summary>
        /// The custom marshaler turns the IEnumVARIANT returned under dispatch ID -4, the standard
        /// COM new-enum ID, into an IEnumerator, which is what lets foreach walk the list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// IndexerName exposes this indexer as Item, and dispatch ID 0 makes it the default member;
        /// the index goes to COM unchecked, so the valid range is decided there.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
