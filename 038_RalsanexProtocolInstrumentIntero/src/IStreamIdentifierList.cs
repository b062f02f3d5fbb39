namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Identifiers of the traffic streams, read from 1 to Count.
    /// </summary>
    [ComImport, Guid("674F8BA3-4768-5C9B-9060-B43160374848"), TypeLibType((short)4160)]
    public interface IStreamIdentifierList : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(0)]
        int this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
    }
}
