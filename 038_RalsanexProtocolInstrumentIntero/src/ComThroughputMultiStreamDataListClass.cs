/*
 * Exposes a read-only COM collection of throughput data, found by the GUID on the class, that can
 * be walked with foreach, indexed or counted. Each member is an extern call forwarded to the COM
 * object, so nothing is cached on the managed side.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport]
    [Guid("E24D8C1F-1C07-4EFF-A5BA-AB8833611044")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComThroughputMultiStreamDataListClass : IThroughputMultiStreamDataList, ComThroughputMultiStreamDataList, IEnumerable
    {
        /// <summary>
        /// The custom marshaller turns the IEnumVARIANT behind dispatch ID -4 into a managed
        /// IEnumerator, which foreach uses.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Unlike most lists here, this indexer is typed ComThroughputData, so an item can be used
        /// without a cast.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern ComThroughputData this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
