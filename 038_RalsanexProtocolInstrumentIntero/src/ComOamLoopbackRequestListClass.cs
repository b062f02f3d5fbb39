/*
 * Wraps a COM collection object so .NET code can count, index and enumerate it. Creating the class
 * with new makes the runtime ask COM for an instance of the class identified by the Guid
 * attribute. Each member call is then forwarded to that COM object, so no list data is held in
 * managed memory.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E9AC3D1E-AC62-414E-9646-794F5FCEC947"), ClassInterface(ClassInterfaceType.None)]
    public class ComOamLoopbackRequestListClass : IEnumerable, IOamLoopbackRequestList, ComOamLoopbackRequestList
    {
        /// <summary>
        /// DispId -4 is the standard enumeration member. The custom marshaler turns the COM
        /// enumerator it returns into an IEnumerator, which is what lets foreach walk the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes this indexer the default member, and IndexerName exposes it to COM as
        /// Item. Each item arrives as a plain object, so the caller must cast it.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
