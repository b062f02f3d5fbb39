/*
 * Exposes a COM collection of int values, with a count, an indexed read and an enumerator, to .NET
 * callers. The class is only a declaration: the runtime routes every extern member to the COM
 * object behind the Guid.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// Members are reached through the listed interfaces, because ClassInterfaceType.None stops a
    /// class interface from being generated. IEnumerable is implemented here only through the
    /// marshaled GetEnumerator.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E7EFF1C2-F5F1-4BCD-9DAF-55B382F83974")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComIpv6SourceGlobalAddressModeListClass : IIpv6SourceGlobalAddressModeList, ComIpv6SourceGlobalAddressModeList, System.Collections.IEnumerable
    {
        /// <summary>
        /// The member is bound to the new-enumerator DispId -4. The returned IEnumVARIANT is
        /// wrapped by the custom marshaler, so managed code sees a plain IEnumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes this the default member for IDispatch callers. IndexerName keeps its COM
        /// name as Item.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
