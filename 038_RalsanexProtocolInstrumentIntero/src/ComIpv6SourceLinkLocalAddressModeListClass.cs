/*
 * Declares a COM-backed read-only list of int values that managed code can count, index and
 * enumerate. The runtime creates the object through COM from the class Guid and passes every
 * extern call straight to it.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// ComImport together with the Guid makes new create the object through COM. Because
    /// ClassInterfaceType.None is set, only the interfaces listed after the class name expose its
    /// members.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D7E289B0-BD95-45C3-BF74-F3A03BC3FACD")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComIpv6SourceLinkLocalAddressModeListClass : IIpv6SourceLinkLocalAddressModeList, ComIpv6SourceLinkLocalAddressModeList, System.Collections.IEnumerable
    {
        /// <summary>
        /// Bound to DispId -4, the standard enumerator ID. The custom marshaler adapts the
        /// IEnumVARIANT the server returns into an IEnumerator for foreach.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The server validates Index, since the getter has no managed code. It returns an int,
        /// unlike the lists whose items come back as object.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
