/*
 * Wraps a COM collection of int values so that .NET code can count it, index it and loop over it
 * with foreach. Every member is extern, so the runtime forwards each call to the COM object
 * created for the Guid on the class.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// ComImport means instances are made through COM using this Guid. ClassInterfaceType.None
    /// means no class interface is generated, so callers reach the members through the implemented
    /// interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("3632716D-D91D-4E01-B9E6-3B12E60F0D12")]
    public class ComIpv6SourceDefaultGatewayAddressModeListClass : IIpv6SourceDefaultGatewayAddressModeList, ComIpv6SourceDefaultGatewayAddressModeList, System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enumerator ID. The custom marshaler turns the IEnumVARIANT
        /// that comes back into an IEnumerator, and that is what lets foreach work.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Index is passed to the server unchanged. There is no managed body, so any range check is
        /// done by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
