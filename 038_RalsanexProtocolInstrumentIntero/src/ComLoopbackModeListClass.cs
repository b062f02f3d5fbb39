/*
 * Wraps a COM collection whose items come back as object rather than int, with a count, an indexer
 * and enumeration. Every extern member is forwarded by the runtime to the COM object activated
 * from the Guid.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// ComImport means construction goes through COM activation. ClassInterfaceType.None leaves the
    /// listed interfaces as the only way to reach the members.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("46B75A19-38B7-48E4-8654-609A2D548566")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComLoopbackModeListClass : ILoopbackModeList, ComLoopbackModeList, System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the new-enumerator slot. The custom marshaler makes the COM IEnumVARIANT
        /// usable as an IEnumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Items come back as object, so callers must cast each one to the type the server actually
        /// stores. DispId 0 marks it as the default member.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
