/*
 * Exposes a read-only COM collection of test tree node positions, found by the GUID on the class.
 * foreach, the Item indexer and Count each forward to the COM object, so every call sees the
 * collection as it is at that moment.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B58115EB-74DB-4E0E-8104-A6D61502F61C")]
    public class ComTestTreeNodePositionListClass : ITestTreeNodePositionList, ComTestTreeNodePositionList, IEnumerable
    {
        /// <summary>
        /// Dispatch ID -4 is the COM enumerator ID, and the custom marshaller wraps the
        /// IEnumVARIANT it returns as a managed IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
        [DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Items are returned as boxed objects that the caller must cast, and dispatch ID 0 makes
        /// Item the default member.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
