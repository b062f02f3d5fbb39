/*
 * Wraps a COM collection of flow-control values. It exposes an enumerator, a count and a default
 * indexer. foreach works through GetEnumerator, which a custom marshaler turns into a .NET
 * IEnumerator. The indexer returns plain int, so callers convert each entry to the enum they need.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;


namespace Ralsanex.Protocol.Instrument.Interop {

    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("480E1FF6-1896-44BC-9681-E38A20EBB973")]
    public class ComFlowControlListClass : IFlowControlList, ComFlowControlList, System.Collections.IEnumerable {

        /// <summary>
        /// DispId -4 is the standard COM id for a new enumerator. The custom marshaler wraps the
        /// COM IEnumVARIANT it returns as an IEnumerator, so items arrive as boxed objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Read through COM on each access, so the value is whatever the object holds at that
        /// moment.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// IndexerName "Item" with DispId 0 makes this the default member, which IDispatch clients
        /// reach without naming it. The valid index range is set by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
