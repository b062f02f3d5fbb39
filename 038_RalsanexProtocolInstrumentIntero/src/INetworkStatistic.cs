namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComNetworkStatisticClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("6CF975C3-3FC4-54B4-AE04-B2B4346EBD86"), TypeLibType((short)4160)]
    public interface INetworkStatistic : IBaseStatistic
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(6)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(3)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(4)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(5)]
        new ComMemberList GetAvailableMembers();
        [System.Runtime.InteropServices.DispId(7)]
        EIpv6AddressState Ipv6SourceLinkLocalAddressState { get; set; }

        [System.Runtime.InteropServices.DispId(8)]
        EIpv6AddressState Ipv6SourceGlobalAddressState { get; set; }

        [System.Runtime.InteropServices.DispId(9)]
        EIpv6NeighborState Ipv6DefaultGatewayAddressState { get; set; }
    }
}
