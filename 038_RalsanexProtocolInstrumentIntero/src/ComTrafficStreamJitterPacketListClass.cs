/*
 * Wraps a COM collection of ints, exposed through Count, an Item indexer and an enumerator that
 * are all forwarded to the component.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [Guid("ED732657-5C13-42A7-ABCD-3984A5CCC808"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ComTrafficStreamJitterPacketListClass : ITrafficStreamJitterPacketList, ComTrafficStreamJitterPacketList, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the COM new-enum id, and the custom marshaler adapts the returned
        /// IEnumVARIANT to IEnumerator for foreach.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes Item the default member; valid Index values are the component's to
        /// define.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
