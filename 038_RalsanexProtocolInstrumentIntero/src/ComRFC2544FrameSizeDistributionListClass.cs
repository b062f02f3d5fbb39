/*
 * Wraps a COM collection of ints so it can be read by index, counted and walked with foreach; it
 * has no events and no settable members.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Ralsanex.Protocol.Instrument.Interop
{
    [ComImport, ClassInterface((short)0), Guid("E97A61A0-51C7-48C9-89E0-CCB64CE6D122")]
    public class ComRFC2544FrameSizeDistributionListClass : IRFC2544FrameSizeDistributionList, ComRFC2544FrameSizeDistributionList, IEnumerable
    {
        /// <summary>
        /// DispId -4 marks the standard new-enum member. The custom marshaler turns the COM
        /// IEnumVARIANT it returns into a .NET IEnumerator, and that conversion is what lets
        /// foreach run over the COM list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes this indexer the default member, named Item for COM and late-bound
        /// callers. Which indexes are valid is up to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
