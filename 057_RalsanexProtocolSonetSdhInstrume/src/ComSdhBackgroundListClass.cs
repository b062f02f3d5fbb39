/*
 * Wraps a COM collection of integers that managed code can index, count and walk with foreach.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("4F47880D-2FD3-4169-A631-3A17DA573D78")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  public class ComSdhBackgroundListClass : ISdhBackgroundList, ComSdhBackgroundList, System.Collections.IEnumerable
  {
      /// <summary>
      /// DispId 0 makes the indexer the default member, so late-bound callers reach it as the
      /// object's value.
      /// </summary>
      public virtual extern int this[[In] int index] { [DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
      public virtual extern int Count { [DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// DispId -4 marks the COM enumerator, and the custom marshaler wraps the returned IEnumVARIANT
    /// as an IEnumerator so that foreach works.
    /// </summary>
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern System.Collections.IEnumerator GetEnumerator();
  }
}
