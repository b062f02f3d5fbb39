namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComNetworkVlanTypeListClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("F88F59E0-4783-54DB-AFD2-6C403D90BE0D"), TypeLibType((short)4160)]
    public interface INetworkVlanTypeList : System.Collections.IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] [DispId(-4)]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
}
