/*
 * Declares a COM dual collection interface over EepromPulse items, exposing count, indexed reads,
 * add, remove by index, clear and enumeration. Early-bound calls depend on declaration order
 * matching the object's vtable, so the sequence here must not change even though DispIds would
 * still match.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("0F281A17-986B-4DE4-BC6D-BABE664ED9DB")]
    public interface IEepromPulseCollection : IEnumerable
    {
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The indexer is the default member through DispId 0, so late-bound callers can index the
        /// collection directly.
        /// </summary>
        [DispId(0)]
        EepromPulse this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] EepromPulse NewItem);
        /// <summary>
        /// DispId -4 is the standard enumerator; the custom marshaler wraps the IEnumVARIANT it
        /// returns as an IEnumerator, which lets foreach run.
        /// </summary>
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAt([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clear();
    }
}
