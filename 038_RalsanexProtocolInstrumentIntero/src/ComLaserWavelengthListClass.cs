/*
 * Wraps a COM collection of int entries so that .NET code can read Count, index items and run
 * foreach over them. The runtime supplies every extern member by calling into the COM object whose
 * class Guid is given.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    /// <summary>
    /// ClassInterfaceType.None means there is no generated class interface; members are reached
    /// through the three interfaces listed. ComImport ties construction to COM activation of the
    /// Guid.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("81B566CA-1976-4C5D-A37E-ED48CF360016")]
    public class ComLaserWavelengthListClass : ILaserWavelengthList, ComLaserWavelengthList, System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 marks the standard enumerator. The custom marshaler converts the returned
        /// IEnumVARIANT into an IEnumerator, so foreach walks the server's items.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The default member under DispId 0, named Item for COM callers. The server handles any
        /// bounds checking.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
