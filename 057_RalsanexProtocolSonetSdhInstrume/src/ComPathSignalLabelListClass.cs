/*
 * Exposes a read-only COM list of int values, reached through an indexer, a Count property and
 * enumeration. Unlike the connector classes, it declares no event sources, so it raises no events.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("28AE5602-EAB5-404A-B232-E4820337FFA6")]
    public class ComPathSignalLabelListClass : IPathSignalLabelList, ComPathSignalLabelList, IEnumerable
    {
        /// <summary>
        /// DispId 0 makes the indexer the default COM member; the index goes straight to COM, and
        /// no range check is made on the managed side.
        /// </summary>
        public virtual extern int this[[In] int index] { [DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        public virtual extern int Count { [DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId -4 is the standard COM id for a new enumerator; the custom marshaler turns the
        /// returned IEnumVARIANT into an IEnumerator, so foreach works over the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
}
