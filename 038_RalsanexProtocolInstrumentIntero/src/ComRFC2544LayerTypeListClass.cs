/*
 * Wraps a COM collection of RFC 2544 layer types, created through its CLSID, so it can be counted,
 * indexed and enumerated from managed code. Count and the Item indexer read the COM object
 * directly, and GetEnumerator adapts the COM enumerator so foreach works.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("BB8F3D0E-9BA0-4BC3-ADCE-A67391A525F6")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ComRFC2544LayerTypeListClass : IRFC2544LayerTypeList, ComRFC2544LayerTypeList, System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard id for a COM new-enumerator. The
        /// EnumeratorToEnumVariantMarshaler turns the returned IEnumVARIANT into a managed
        /// IEnumerator, which is what lets the class implement IEnumerable.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(-4)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, C" +
            "ustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Count is read-only and is read from the COM object on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes this the default member for late-bound callers, and IndexerName exposes
        /// it under the name Item. Each element comes back as an int.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
