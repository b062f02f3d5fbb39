/*
 * Wraps a native read-only list of layer types as a managed IEnumerable with a count and an
 * integer indexer.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Collections;
  using System.Runtime.InteropServices;

  [ComImport, Guid("6B4E3201-3B31-4120-81A5-564C981C1505"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
  public interface IRFC2544LayerTypeList : IEnumerable
  {
    /// <summary>
    /// DISPID_NEWENUM (-4) together with the custom marshaler turns the native enumerator into an
    /// IEnumerator, so foreach works over the list.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
    [System.Runtime.InteropServices.DispId(1)]
    int Count { get; }

    /// <summary>
    /// Dispatch ID 0 makes this the default member, exposed under the name Item.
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
