namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComTrafficStreamDataLinkLayerTypeListClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("0CBE8EDC-59C5-5904-95B8-FE9CB2B01EAB"), TypeLibType((short)4160)]
    public interface ITrafficStreamDataLinkLayerTypeList : System.Collections.IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(global::System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))] [global::System.Runtime.InteropServices.DispId(-4)]
        new global::System.Collections.IEnumerator GetEnumerator();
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
