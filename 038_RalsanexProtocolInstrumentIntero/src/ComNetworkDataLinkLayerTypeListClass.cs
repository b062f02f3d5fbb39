/*
 * Wraps the COM class behind ComNetworkDataLinkLayerTypeList so that .NET code can count, index
 * and foreach over its int items; every member is an extern call into COM.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Ralsanex.Protocol.Instrument.Interop {
    [ComImport, Guid("39BE524B-E224-4D06-BC83-D9245AC0A496"), ClassInterface(ClassInterfaceType.None)]
    public class ComNetworkDataLinkLayerTypeListClass : INetworkDataLinkLayerTypeList, ComNetworkDataLinkLayerTypeList, IEnumerable {

        /// <summary>
        /// Dispatch ID -4 is the standard COM new-enum slot, and the marshaler adapts the result
        /// into IEnumerator, so each foreach asks COM for a new enumerator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Item sits at dispatch ID 0, the default member, and returns int, while Count at ID 1 is
        /// fetched again from COM on every read.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
