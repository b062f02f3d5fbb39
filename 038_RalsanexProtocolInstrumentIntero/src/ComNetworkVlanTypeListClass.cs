/*
 * Wraps the COM class behind ComNetworkVlanTypeList as an enumerable list of int items with a
 * Count, forwarding each access to COM.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Ralsanex.Protocol.Instrument.Interop {
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("9A6A07E6-5A0B-48D6-BC56-D24C6BDBE3BF")]
    public class ComNetworkVlanTypeListClass : INetworkVlanTypeList, ComNetworkVlanTypeList, IEnumerable {
        /// <summary>
        /// The custom marshaler adapts the COM enumerator returned under dispatch ID -4 into
        /// IEnumerator, so foreach works over the list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The int item at the given index is read from COM under dispatch ID 0, with no bounds
        /// check on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
