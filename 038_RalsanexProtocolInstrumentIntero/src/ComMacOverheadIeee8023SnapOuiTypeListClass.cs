/*
 * Wraps a COM collection of int values with a count, an indexer and enumeration for .NET callers.
 * Each extern member is passed by the runtime to the COM object built from the class Guid.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// ComImport and the Guid make construction a COM activation. With ClassInterfaceType.None,
    /// members are reached only through the interfaces listed.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("88B022C5-31C9-4FB4-9D10-61537A5EAE43")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComMacOverheadIeee8023SnapOuiTypeListClass : IMacOverheadIeee8023SnapOuiTypeList, ComMacOverheadIeee8023SnapOuiTypeList, System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard enumerator. The custom marshaler wraps the IEnumVARIANT reply
        /// as an IEnumerator so foreach works.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The default member, DispId 0, named Item. Index goes to the server unchecked and returns
        /// an int.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
