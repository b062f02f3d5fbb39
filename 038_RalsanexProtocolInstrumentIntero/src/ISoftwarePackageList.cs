/*
 * Wraps an unmanaged collection whose items arrive as boxed VARIANTs, readable by index, by count
 * or through foreach.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
  using System;
  using System.Runtime.InteropServices;
  using System.Collections;
  
  
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [GuidAttribute("4383D2C5-6C59-4DD0-9D3E-12F06D1B9102")]
  public interface ISoftwarePackageList : IEnumerable {
    
    /// <summary>
    /// DispId -4 is the enumerator member, and the custom marshaler adapts its IEnumVARIANT to
    /// IEnumerator.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
    /// <summary>
    /// The default member, exposed as Item, precedes Count in vtable order.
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
