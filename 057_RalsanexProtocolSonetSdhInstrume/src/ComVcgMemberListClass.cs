/*
 * Imports a COM collection of strings as a managed class that supports indexing, a count and
 * foreach. The ComVcgInjectionRxClass method GetMembersWithInvalidExpectedSequenceIndicators
 * returns this type.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [ComImport, Guid("18349486-2484-4A75-B2F9-91B22565B7BD"), ClassInterface(ClassInterfaceType.None)]
    public class ComVcgMemberListClass : IVcgMemberList, ComVcgMemberList, IEnumerable
    {
        /// <summary>
        /// DispId 0 makes the indexer the default member. Each element arrives as a BSTR converted
        /// to a string.
        /// </summary>
        public virtual extern string this[[In] int index] { [DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern int Count { [DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId -4 is the standard new-enumerator id. The custom marshaler turns the COM
        /// IEnumVARIANT into an IEnumerator so foreach can walk the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        public virtual extern IEnumerator GetEnumerator();
    }
}
