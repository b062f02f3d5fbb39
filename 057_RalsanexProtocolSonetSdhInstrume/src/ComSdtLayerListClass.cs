/*
 * Wraps a COM collection of integers returned for SDT layers, which managed code can index, count
 * and enumerate.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("95D488FE-FA9E-427C-84B9-B55B3DD22CD9")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  public class ComSdtLayerListClass : ISdtLayerList, ComSdtLayerList, System.Collections.IEnumerable
  {
      /// <summary>
      /// DispId 0 marks the indexer as the default member for late-bound callers.
      /// </summary>
      public virtual extern int this[[In] int index] { [DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
      public virtual extern int Count { [DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// DispId -4 is the COM enumerator ID, and the custom marshaler adapts the returned
    /// IEnumVARIANT into an IEnumerator for foreach.
    /// </summary>
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern System.Collections.IEnumerator GetEnumerator();
  }
}
