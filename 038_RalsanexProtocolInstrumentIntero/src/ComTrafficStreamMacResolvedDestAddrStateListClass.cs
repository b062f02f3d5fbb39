/*
 * Wraps a COM collection of ints that the transmit MAC statistic object returns, read through
 * Count, an Item indexer and foreach.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [Guid("0A109C6D-EF61-4446-99D6-E21FAFBCB945"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class ComTrafficStreamMacResolvedDestAddrStateListClass : ITrafficStreamMacResolvedDestAddrStateList, ComTrafficStreamMacResolvedDestAddrStateList, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the new-enum id, and the custom marshaler wraps the returned IEnumVARIANT
        /// as an IEnumerator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 marks Item as the default member, and the accepted Index values are the
        /// component's to define.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
