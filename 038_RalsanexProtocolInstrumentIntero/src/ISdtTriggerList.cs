/*
 * Wraps an unmanaged collection of integers so managed code can walk it with foreach or read it by
 * count and index.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
  using System;
  using System.Runtime.InteropServices;
  using System.Collections;
  
  
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [GuidAttribute("1B34A493-3C46-4CE4-8783-D93DAD0727DA")]
  public interface ISdtTriggerList : IEnumerable {
    
    /// <summary>
    /// DispId -4 marks the enumerator member, and the custom marshaler adapts the returned
    /// IEnumVARIANT to IEnumerator.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
    [System.Runtime.InteropServices.DispId(1)]
    int Count { get; }

    /// <summary>
    /// DispId 0 makes this the default member and IndexerName exposes it as Item; Count is declared
    /// first here, so its vtable slot comes first.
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
