/*
 * Wraps an unmanaged collection whose items arrive as VARIANTs boxed into object. It can be read
 * by index, by count or through foreach.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
  using System;
  using System.Runtime.InteropServices;
  using System.Collections;
  
  
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [GuidAttribute("B720A89B-F577-4726-81E7-6854BF74F9BB")]
  public interface ISoftwareOptionList : IEnumerable {
    
    /// <summary>
    /// The custom marshaler adapts the IEnumVARIANT behind DispId -4 to IEnumerator.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
    /// <summary>
    /// Unlike the integer lists, this list declares the indexer before Count, which gives the
    /// indexer the earlier vtable slot, so keep this order.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("Item")]
    [System.Runtime.InteropServices.DispId(0)]
    object this[[System.Runtime.InteropServices.In] int Index]
    {
        [System.Runtime.InteropServices.DispId(0)]
        get;
    }
    [System.Runtime.InteropServices.DispId(1)]
    int Count { get; }
  }
}
