/*
 * Declares a COM dual collection interface over EepromApdGain items, exposing count, indexed
 * reads, add, remove by index, clear and enumeration. Its members are declared in vtable slot
 * order, which here puts Clear last, so reordering them would send early-bound calls to the wrong
 * method.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("A4D7BDDF-263D-4782-90AE-BA50E1E0757E")]
    public interface IEepromApdGainCollection : IEnumerable
    {
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 is the default member, so late-bound callers can index the collection directly;
        /// each item crosses as a COM interface pointer.
        /// </summary>
        [DispId(0)]
        EepromApdGain this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] EepromApdGain NewItem);
        /// <summary>
        /// DispId -4 is the standard enumerator slot; the custom marshaler turns the IEnumVARIANT
        /// it returns into an IEnumerator for foreach.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAt([In] int Index);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }
}
