namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Member identifiers of an instrument object, read from 1 to Count (as 046 defines it for 8100G3).
    /// </summary>
    [ComImport, Guid("6D22B280-5412-4195-B62E-0271641B2FC9"), TypeLibType((short)4160)]
    public interface IMemberList : System.Collections.IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(-4)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        [DispId(0)]
        string this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
    }
}
