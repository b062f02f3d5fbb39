/*
 * Wraps a COM collection of int items, the ComSdtLayerList type returned by GetAvailableLayers on
 * ComSdtConfigurationRxClass. A foreach loop goes through GetEnumerator, while Count and the Item
 * indexer give counted, direct access. Every member is forwarded to the COM object.
 */
namespace Ralsanex.Protocol.Instrument.Interop;

using Runtime = System.Runtime;
using InteropServices = System.Runtime.InteropServices;
using CompilerServices = System.Runtime.CompilerServices;

[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
[global::System.Runtime.InteropServices.Guid("D5F2FFD4-FB8A-485D-B6FA-08AAEEF282A4")]
public partial class ComSdtLayerListClass : ISdtLayerList, ComSdtLayerList, System.Collections.IEnumerable {
    
    /// <summary>
    /// Dispatch ID -4 marks the COM enumerator member. The custom marshaler turns the object's
    /// IEnumVARIANT into a .NET IEnumerator, which lets foreach walk the list.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshal" +
        "er, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f" +
        "11d50a3a")]
    public virtual extern System.Collections.IEnumerator GetEnumerator();
    /// <summary>
    /// Each read is a fresh call to the COM object, not a cached count.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Dispatch ID 0 makes this the default member, and IndexerName exposes it as Item to languages
    /// without indexers. It has a getter only.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("Item")]
    [System.Runtime.InteropServices.DispId(0)]
    public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
}
