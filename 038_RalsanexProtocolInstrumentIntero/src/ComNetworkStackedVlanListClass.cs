/*
 * Wraps the COM class behind ComNetworkStackedVlanList, letting managed code enumerate it or read
 * its int items by position, with each access forwarded to COM.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Ralsanex.Protocol.Instrument.Interop {
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("399DA3DB-C101-43BC-9CDD-E2243FB85AF0")]
    public class ComNetworkStackedVlanListClass : INetworkStackedVlanList, ComNetworkStackedVlanList, IEnumerable {

        /// <summary>
        /// Returning under dispatch ID -4 through this custom marshaler is what makes the COM list
        /// usable with foreach and other IEnumerable consumers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Named Item and given dispatch ID 0 so that it is the default member on both the .NET and
        /// the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
