/*
 * Presents a COM list of port types as a .NET enumerable whose indexed entries are ints. It can be
 * walked with foreach or read through Count and the Item indexer.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [Guid("BF31C26A-50A6-40BB-83A5-E9B734520741"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ComPortTypeListClass : IPortTypeList, ComPortTypeList, IEnumerable
    {
        /// <summary>
        /// Dispatch ID -4 marks the collection enumerator, and the custom marshaler wraps the COM
        /// IEnumVARIANT as an IEnumerator.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Count is read-only and reports how many port types the COM list holds.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Item is the default member at dispatch ID 0 and returns an int for each index.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
