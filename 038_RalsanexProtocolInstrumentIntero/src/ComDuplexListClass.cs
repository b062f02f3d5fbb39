/*
 * Wraps a COM list of integers that can be counted, indexed and walked with foreach.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Collections;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [ComImport()]
  [Guid("7BFDEA11-2D86-4708-9C81-B3CF37311151")]
  [ClassInterface(ClassInterfaceType.None)]
  public class ComDuplexListClass : IDuplexList, ComDuplexList, IEnumerable
  {
    /// <summary>
    /// Dispatch id -4 is the standard new-enumerator id. The custom marshaler turns the COM
    /// enumerator into an IEnumerator, which lets foreach work.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern IEnumerator GetEnumerator();
    /// <summary>
    /// Count is read-only and is fetched from the COM object on each read.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// IndexerName exposes this indexer as Item, and dispatch id 0 makes it the default member.
    /// Each element comes back as an int.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("Item")]
    [System.Runtime.InteropServices.DispId(0)]
    public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
  }
}
