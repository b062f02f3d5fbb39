/*
 * Declares a read-only COM collection of int values for IPv4 source address multiplicator ranges.
 * It can be walked with foreach, or read by Count and the Item indexer.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [ComImport,
     Guid("8DF011BD-FCBD-43F2-AAE2-EFAEE94420E8"),
     TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITrafficStreamIpv4SrcAddrMultRangeList : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enum member. The custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator so that foreach works.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// DispId 0 makes Item the default member for late-bound callers. The valid index range is
        /// decided by the COM server.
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
