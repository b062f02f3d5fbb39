/*
 * Declares a COM-implemented collection of int items with a count, an Item indexer and
 * enumeration. There are no managed bodies: each member is an extern call that the runtime sends
 * to the COM object created from the class Guid.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// No class interface is generated because ClassInterfaceType.None is set. Code reaches the
    /// members through the interfaces listed, and IEnumerable gives foreach support.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("F610BC58-6028-48E3-B32E-8B6A77C39373")]
    public class ComLocalClockListClass : ILocalClockList, ComLocalClockList, System.Collections.IEnumerable
    {
        /// <summary>
        /// The standard enumerator DispId -4. The marshaler wraps the COM IEnumVARIANT so that a
        /// managed IEnumerator is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes Item the default member. Out-of-range handling for Index belongs to the
        /// COM server.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
