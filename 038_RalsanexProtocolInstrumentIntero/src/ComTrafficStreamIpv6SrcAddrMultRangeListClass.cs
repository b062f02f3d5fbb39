/*
 * Wraps a COM collection of ints that is read through Count, an Item indexer and foreach, all
 * forwarded to the component.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [ClassInterface(ClassInterfaceType.None), Guid("11C51924-498F-4283-823F-24C5539E9327"), ComImport]
    public class ComTrafficStreamIpv6SrcAddrMultRangeListClass : ITrafficStreamIpv6SrcAddrMultRangeList, ComTrafficStreamIpv6SrcAddrMultRangeList, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the COM new-enum id. The custom marshaler turns the returned IEnumVARIANT
        /// into an IEnumerator, so foreach works.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// IndexerName exposes the C# indexer as Item, and DispId 0 makes it the default member.
        /// Index values outside the component's range fail with the component's HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
