namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComNetworkConfigurationClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("9A7FD06B-C160-545F-8665-E0CAC19B633E"), TypeLibType((short)4160)]
    public interface INetworkConfiguration : IBaseConfiguration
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
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(107)]
        ComNetworkIeee8023SnapOuiTypeList GetAvailableIeee8023SnapOuiType();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(110)]
        ComNetworkDataLinkLayerTypeList GetAvailableDataLinkLayerType();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(105)]
        ComIpv6SourceDefaultGatewayAddressModeList GetAvailableIpv6DefaultGatewayAddressMode();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(98)]
        ComIpv6SourceGlobalAddressModeList GetAvailableIpv6GlobalAddressMode();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(95)]
        ComIpv6SourceLinkLocalAddressModeList GetAvailableIpv6LinkLocalAddressMode();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(93)]
        ComIpVersionList GetAvailableIpVersion();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(77)]
        ComNetworkStackedVlanList GetAvailableStackedVlan();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(61)]
        ComNetworkVlanTypeList GetAvailableVlanType();
    }
}
