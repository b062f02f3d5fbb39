/*
 * Declares a COM collection interface that lets managed code enumerate, index and count the
 * child-node availability entries held by a native object.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("FF55144E-4942-4360-81A8-2B4495D5071C"), TypeLibType((short) 0x1040), ComImport]
    public interface ITestTreeChildNodeAvailabilityList : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the COM new-enum id. The custom marshaler wraps the returned IEnumVARIANT
        /// as an IEnumerator, so foreach works.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 makes this the default member, and items come back untyped as object.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }
    }
}
