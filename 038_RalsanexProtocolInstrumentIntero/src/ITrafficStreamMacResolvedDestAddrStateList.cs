/*
 * Declares a read-only COM collection of int values for resolved destination address states. It
 * can be walked with foreach, or read by Count and the Item indexer.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [ComImport,
     Guid("02F2B137-7B38-479F-BE5F-6F9F0041F22B"),
     TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITrafficStreamMacResolvedDestAddrStateList : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the new-enum member. The custom marshaler wraps IEnumVARIANT as IEnumerator
        /// for foreach.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// DispId 0 makes Item the default member. The COM server checks Index.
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
