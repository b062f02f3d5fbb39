/*
 * Declares a read-only COM collection of int values for IPv6 source address multiplicator ranges.
 * It can be walked with foreach, or read by Count and the Item indexer.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [ComImport,
     Guid("556DD0A9-5947-4783-81FE-4B497A2BFB8A"),
     TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITrafficStreamIpv6SrcAddrMultRangeList : IEnumerable
    {
        /// <summary>
        /// DispId -4 marks the new-enum member. The custom marshaler wraps the COM IEnumVARIANT as
        /// an IEnumerator.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// DispId 0 makes Item the default member. Bounds on Index are checked only by the COM
        /// server.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
}
