namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComSatDTSConfigClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("0612C5CA-28F7-533C-9F23-69EF2FFC1B6D"), TypeLibType((short)4160)]
    public interface ISatDTSConfig : IBaseConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
        new EObjectState GetMemberState([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(51)]
        void Connect([In(), MarshalAs(UnmanagedType.BStr)] string remoteIpAddress);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)]
        void Disconnect([In(), MarshalAs(UnmanagedType.BStr)] string remoteIpAddress);
        [System.Runtime.InteropServices.DispId(53)]
        bool Satdtsstatus { get; }
    }
}
