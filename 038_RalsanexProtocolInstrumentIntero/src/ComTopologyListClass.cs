/*
 * Exposes a read-only COM collection, found by the GUID on the class, whose items are plain
 * integers. Enumeration, indexing and Count are extern calls that read the COM object each time.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport]
    [Guid("416994E0-776C-4993-B902-E4D34E8D6D19")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComTopologyListClass : ITopologyList, ComTopologyList, IEnumerable
    {
        /// <summary>
        /// Dispatch ID -4 marks the COM enumerator, and the marshaller wraps the IEnumVARIANT it
        /// returns as a managed IEnumerator.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The indexer returns int rather than object, so items need no cast, and dispatch ID 0
        /// makes it the default member.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
