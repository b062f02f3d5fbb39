/*
 * Wraps a COM collection of ints that is exposed through Count, an Item indexer and an enumerator,
 * all forwarded to the component.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [ComImport, Guid("894654AD-3FD7-4624-A532-A7DA55681F4C"), ClassInterface(ClassInterfaceType.None)]
    public class ComTrafficStreamNetworkLayerTypeListClass : ITrafficStreamNetworkLayerTypeList, ComTrafficStreamNetworkLayerTypeList, IEnumerable
    {
        /// <summary>
        /// Marks the enumerator with the new-enum DispId -4, and the custom marshaler adapts
        /// IEnumVARIANT to IEnumerator so foreach works.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes Item the default member, and Index values outside the component's range
        /// fail with its HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
