/*
 * Declares a COM dual collection interface over EepromFresnelCorrection items, exposing count,
 * indexed reads, add, remove by index, clear and enumeration. Members sit in vtable order, with
 * GetEnumerator before RemoveAt and Clear, and that order must be kept for early-bound calls.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("631930BE-38A4-4990-B9C0-FFA6E5BC593E")]
    public interface IEepromFresnelCorrectionCollection : IEnumerable
    {
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes the indexer the default member for late-bound access; items are marshaled
        /// as COM interface pointers both when read and when added.
        /// </summary>
        [DispId(0)]
        EepromFresnelCorrection this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] EepromFresnelCorrection NewItem);
        /// <summary>
        /// DispId -4 is the standard enumerator; the custom marshaler adapts the IEnumVARIANT it
        /// returns into an IEnumerator so foreach can walk the items.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAt([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clear();
    }
}
