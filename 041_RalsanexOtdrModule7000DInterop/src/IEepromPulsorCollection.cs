/*
 * Declares a COM dual collection interface over EepromPulsor items, exposing count, indexed reads,
 * add, remove by index, clear and enumeration. Here the enumerator is declared after RemoveAt and
 * Clear, which gives it a different slot than in the sibling collections, so the declaration order
 * must match this interface's own vtable.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("C93DE9DA-9E58-4390-9B9E-F016BCA2EBFB")]
    public interface IEepromPulsorCollection : IEnumerable
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        /// <summary>
        /// DispId 0 makes the indexer the default member for late-bound callers, and each item
        /// crosses as a COM interface pointer.
        /// </summary>
        [DispId(0)]
        EepromPulsor this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] EepromPulsor NewItem);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void RemoveAt([In] int Index);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// DispId -4 is the standard enumerator; the custom marshaler converts the IEnumVARIANT it
        /// returns into an IEnumerator for foreach.
        /// </summary>
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
