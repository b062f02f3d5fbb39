/*
 * Exposes a read-only COM collection of test tree node data paths, found by the GUID on the class,
 * which is the list type a node's information object returns. Enumeration, indexing and Count each
 * call into the COM object rather than reading a managed copy.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("333C525E-5E72-4A58-8FF3-0247734376D2")]
    public class ComTestTreeNodeDataPathListClass : ITestTreeNodeDataPathList, ComTestTreeNodeDataPathList, IEnumerable
    {
        /// <summary>
        /// The custom marshaller converts the COM IEnumVARIANT behind dispatch ID -4 into an
        /// IEnumerator, so the list can be used in foreach.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Each item comes back boxed as object and must be cast; dispatch ID 0 makes Item the
        /// default member.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
