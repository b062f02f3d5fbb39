/*
 * Wraps an unmanaged collection of integers, readable by count and index or walked with foreach.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
  using System;
  using System.Runtime.InteropServices;
  using System.Collections;
  
  
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [GuidAttribute("ED47629B-36DE-4B04-ACB7-AD8E978A7DF8")]
  public interface ISpeedList : IEnumerable {
    
    /// <summary>
    /// The custom marshaler turns the IEnumVARIANT behind DispId -4 into IEnumerator.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
    [System.Runtime.InteropServices.DispId(1)]
    int Count { get; }

    /// <summary>
    /// DispId 0 makes this the default member, named Item, and it sits after Count in vtable order.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("Item")]
    [System.Runtime.InteropServices.DispId(0)]
    int this[[System.Runtime.InteropServices.In] int Index]
    {
        [System.Runtime.InteropServices.DispId(0)]
        get;
    }
  }
}
