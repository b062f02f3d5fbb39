/*
 * Wraps a COM collection whose items are returned as object. It is the list type that
 * ComMacUtilizationSamplesClass returns for a range of sample records, and it supports Count,
 * indexing and foreach.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// Instances come from COM activation of the Guid. ClassInterfaceType.None means callers go
    /// through the listed interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("10C800A5-7F34-4027-B70A-DFE2C976C755")]
    public class ComMacRateRecordListClass : IMacRateRecordList, ComMacRateRecordList, System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 enumerator. The marshaler converts the COM IEnumVARIANT into a managed
        /// IEnumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Each item comes back as object, so callers cast it to the record type the server
        /// provides.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
