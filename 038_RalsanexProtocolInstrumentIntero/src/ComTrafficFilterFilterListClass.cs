/*
 * Exposes a read-only COM collection of traffic filters, found by the GUID on the class, which
 * GetAvailableFilterTypes on the receive filter configuration returns. foreach, Item and Count are
 * extern calls that read the COM object each time.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport]
    [Guid("8DAB7E51-C67F-4351-AF35-DD849BAAC109")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComTrafficFilterFilterListClass : ITrafficFilterFilterList, ComTrafficFilterFilterList, IEnumerable
    {
        /// <summary>
        /// Dispatch ID -4 is the COM enumerator ID, and the marshaller wraps the IEnumVARIANT it
        /// returns as a managed IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Items come back boxed as object and must be cast, and dispatch ID 0 makes Item the
        /// default member for late-bound callers.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
