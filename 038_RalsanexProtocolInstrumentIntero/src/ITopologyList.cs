/*
 * Declares a COM collection of topology entries whose Item indexer yields plain int values rather
 * than objects.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("1E9ACDA7-334C-49C9-9450-402D1EB5A7E2"), ComImport, TypeLibType((short) 0x1040)]
    public interface ITopologyList : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Count is declared before the indexer here, so its vtable slot comes before Item, the
        /// reverse of the sibling lists. Keeping this order keeps each call on the right native
        /// slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
}
