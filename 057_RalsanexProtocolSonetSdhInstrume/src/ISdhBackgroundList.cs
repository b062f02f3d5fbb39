/*
 * Wraps a COM collection of integers that can be counted, indexed and enumerated with foreach.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("D7433419-DFA6-4AD7-878E-DC536EC551A9")]
    public partial interface ISdhBackgroundList : System.Collections.IEnumerable {

        /// <summary>
        /// DispId -4 is the COM new-enum member; the custom marshaler turns the IEnumVARIANT it
        /// returns into a managed IEnumerator, and new hides the inherited declaration.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        [DispId(0)]
        int this[[In] int index] { get; }
        [DispId(1)]
        int Count { get; }
    }

}
