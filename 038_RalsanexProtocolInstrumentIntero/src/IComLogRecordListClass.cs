/*
 * Declares ComLogRecordListClass, a COM collection whose items are typed as ComLogRecord, with
 * Count, indexing and foreach for .NET code. All members are extern and forwarded to the COM
 * object.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// No class interface is generated. The listed interfaces and IEnumerable are how callers reach
    /// the members.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("078E6312-6282-4E3D-967F-265CA82E7C75")]
    public class ComLogRecordListClass : ILogRecordList, ComLogRecordList, System.Collections.IEnumerable
    {
        /// <summary>
        /// Bound to DispId -4. The marshaler adapts the IEnumVARIANT result into a managed
        /// IEnumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Unlike the object-typed lists, this indexer returns items already typed as ComLogRecord,
        /// so no cast is needed.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern ComLogRecord this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
