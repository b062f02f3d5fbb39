/*
 * Wraps a COM integer list that callers count, index through the default DispId 0 member, or walk
 * with foreach.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("7246783D-689B-4438-8D84-D23839666758")]
    public partial interface ISdtLayerList : System.Collections.IEnumerable {

        /// <summary>
        /// The custom marshaler adapts the COM IEnumVARIANT behind DispId -4 to a managed
        /// IEnumerator, and new makes this declaration the one that is called.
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
