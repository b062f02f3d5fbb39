/*
 * Wraps the COM class behind ComNetworkIeee8023SnapOuiTypeList as an IEnumerable, with a Count and
 * an int-valued Item indexer that are both read from COM on each access.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Ralsanex.Protocol.Instrument.Interop {
    [ComImport, Guid("753BDDA9-44E8-479C-9447-012CA6A5DE4B"), ClassInterface(ClassInterfaceType.None)]
    public class ComNetworkIeee8023SnapOuiTypeListClass : INetworkIeee8023SnapOuiTypeList, ComNetworkIeee8023SnapOuiTypeList, IEnumerable {
        /// <summary>
        /// The EnumeratorToEnumVariantMarshaler converts the COM enumerator returned under the
        /// new-enum ID -4 into IEnumerator, so items reach foreach as boxed values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The index is passed to COM without any check, so what an out-of-range index does is
        /// decided by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
