/*
 * Lets .NET count, index and foreach over a COM list object whose class is identified by the Guid
 * attribute. Each member is an extern stub, so every call goes to the COM object and nothing is
 * cached on the managed side.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("09903DFE-2AC4-486A-8C07-C6C7AC24D07F"), ClassInterface(ClassInterfaceType.None)]
    public class ComOamModeListClass : IEnumerable, IOamModeList, ComOamModeList
    {
        /// <summary>
        /// DispId -4 marks the enumeration member. The marshaler adapts the returned COM enumerator
        /// to IEnumerator so the list works with foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// As DispId 0, this is the default member; late-bound callers reach it as Item. The items
        /// are untyped objects.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
