namespace Ralsanex.Protocol.Instrument.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

using Com = System.Runtime.InteropServices.ComTypes;

[ComImport]
[Guid("3774CE59-DDEE-40E1-9E3E-B331C21F52E3")]
[ClassInterface(ClassInterfaceType.None)]
public class ComTestModeListClass : ITestModeList, ComTestModeList, IEnumerable
{
  /// <summary>
  /// DispId -4 is the standard COM new-enumerator id; the custom marshaler wraps the IEnumVARIANT
  /// the COM object returns in a .NET IEnumerator, which is what lets foreach walk the list.
  /// </summary>
  [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
  public virtual extern IEnumerator GetEnumerator();
  [System.Runtime.InteropServices.DispId(1)]
  public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

  /// <summary>
  /// DispId 0 is the COM default member, and IndexerName("Item") makes the C# indexer appear as
  /// Item; the index is passed unchecked, so any range rule is enforced on the COM side.
  /// </summary>
  [System.Runtime.CompilerServices.IndexerName("Item")]
  [System.Runtime.InteropServices.DispId(0)]
  public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
}
