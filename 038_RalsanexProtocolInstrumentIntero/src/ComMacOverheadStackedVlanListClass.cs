/*
 * Declares a COM-backed read-only collection of int items that managed code can count, index and
 * enumerate. The runtime forwards every extern member to the COM object activated through the
 * Guid.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// Setting ClassInterfaceType.None means no class interface exists, so the listed interfaces
    /// carry all access to the members.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3DE22216-D365-449B-8C4E-914C60BC6369")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComMacOverheadStackedVlanListClass : IMacOverheadStackedVlanList, ComMacOverheadStackedVlanList, System.Collections.IEnumerable
    {
        /// <summary>
        /// Bound to DispId -4. The marshaler turns the COM IEnumVARIANT into an IEnumerator, which
        /// the IEnumerable implementation relies on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes this indexer the default member. Bounds on Index are enforced, if at all,
        /// by the COM server.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
