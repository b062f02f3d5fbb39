/*
 * Exposes a read-only COM collection of test tree node configurations, found by the GUID on the
 * class; GetActiveChildren on a node returns this list's interface. foreach, the Item indexer and
 * Count each forward to the COM object, so contents are read at the time of each call.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("55FE2482-5353-43D2-9DAA-F2AF410BB652")]
    public class ComTestTreeNodeConfigurationListClass : ITestTreeNodeConfigurationList, ComTestTreeNodeConfigurationList, IEnumerable
    {
        /// <summary>
        /// Dispatch ID -4 marks the COM enumerator, and the marshaller wraps the returned
        /// IEnumVARIANT as a managed IEnumerator so that foreach works.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Items are typed object and must be cast to the expected interface. Dispatch ID 0 also
        /// makes this the default member for late-bound callers.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
