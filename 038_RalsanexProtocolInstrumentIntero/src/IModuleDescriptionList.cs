namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComModuleDescriptionListClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("19CD3F14-87D9-5D06-9FDB-5B93D61F1B88"), TypeLibType((short)4160)]
    public interface IModuleDescriptionList : System.Collections.IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(-4)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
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
