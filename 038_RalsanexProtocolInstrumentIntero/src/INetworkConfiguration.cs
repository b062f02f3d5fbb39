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
        [System.Runtime.InteropServices.DispId(111)]
        string MacAddress { get; set; }

        [System.Runtime.InteropServices.DispId(112)]
        string IpAddress { get; set; }

        [System.Runtime.InteropServices.DispId(113)]
        string SubnetMask { get; set; }

        [System.Runtime.InteropServices.DispId(114)]
        string DHCPServerIpAddress { get; }

        [System.Runtime.InteropServices.DispId(115)]
        object LeaseTimeStart { get; }

        [System.Runtime.InteropServices.DispId(116)]
        object LeaseTimeEnd { get; }

        [System.Runtime.InteropServices.DispId(117)]
        bool GatewayStatus { get; set; }

        [System.Runtime.InteropServices.DispId(118)]
        string GatewayAddress { get; set; }

        [System.Runtime.InteropServices.DispId(119)]
        bool VlanStatus { get; set; }

        [System.Runtime.InteropServices.DispId(120)]
        int VlanId { get; set; }

        [System.Runtime.InteropServices.DispId(121)]
        int VlanPriority { get; set; }

        [System.Runtime.InteropServices.DispId(122)]
        EStackedVlan CurrentStackedVlan { get; set; }

        [System.Runtime.InteropServices.DispId(123)]
        EVlanTypes Vlan2CurrentType { get; set; }

        [System.Runtime.InteropServices.DispId(124)]
        bool Vlan2EligibleBit { get; set; }

        [System.Runtime.InteropServices.DispId(125)]
        int Vlan2Id { get; set; }

        [System.Runtime.InteropServices.DispId(126)]
        int Vlan2Priority { get; set; }

        [System.Runtime.InteropServices.DispId(127)]
        int Vlan2TypeUser { get; set; }

        [System.Runtime.InteropServices.DispId(128)]
        EVlanTypes Vlan3CurrentType { get; set; }

        [System.Runtime.InteropServices.DispId(129)]
        bool Vlan3EligibleBit { get; set; }

        [System.Runtime.InteropServices.DispId(130)]
        int Vlan3Id { get; set; }

        [System.Runtime.InteropServices.DispId(131)]
        int Vlan3Priority { get; set; }

        [System.Runtime.InteropServices.DispId(132)]
        int Vlan3TypeUser { get; set; }

        [System.Runtime.InteropServices.DispId(133)]
        EVlanTypes VlanCurrentType { get; set; }

        [System.Runtime.InteropServices.DispId(134)]
        bool VlanEligibleBit { get; set; }

        [System.Runtime.InteropServices.DispId(135)]
        int VlanTypeUser { get; set; }

        [System.Runtime.InteropServices.DispId(136)]
        bool DHCPStatus { get; set; }

        [System.Runtime.InteropServices.DispId(137)]
        bool MplsStatus { get; set; }

        [System.Runtime.InteropServices.DispId(138)]
        int MplsLabelTx { get; set; }

        [System.Runtime.InteropServices.DispId(139)]
        int MplsLabelRx { get; set; }

        [System.Runtime.InteropServices.DispId(140)]
        bool MacInMacStatus { get; set; }

        [System.Runtime.InteropServices.DispId(141)]
        string BMacSourceAddress { get; set; }

        [System.Runtime.InteropServices.DispId(142)]
        string BMacDestinationAddress { get; set; }

        [System.Runtime.InteropServices.DispId(143)]
        int ITagSid { get; set; }

        [System.Runtime.InteropServices.DispId(144)]
        int ITagPriority { get; set; }

        [System.Runtime.InteropServices.DispId(145)]
        bool ITagEligibleBit { get; set; }

        [System.Runtime.InteropServices.DispId(146)]
        bool BVlanStatus { get; set; }

        [System.Runtime.InteropServices.DispId(147)]
        int BVlanId { get; set; }

        [System.Runtime.InteropServices.DispId(148)]
        int BVlanPriority { get; set; }

        [System.Runtime.InteropServices.DispId(149)]
        bool BVlanEligibleBit { get; set; }

        [System.Runtime.InteropServices.DispId(150)]
        EIpVersion IpVersion { get; set; }

        [System.Runtime.InteropServices.DispId(151)]
        EIpv6LinkLocalAddressMode Ipv6SourceLinkLocalAddressMode { get; set; }

        [System.Runtime.InteropServices.DispId(152)]
        string Ipv6SourceLinkLocalAddress { get; set; }

        [System.Runtime.InteropServices.DispId(153)]
        EIpv6GlobalAddressMode Ipv6SourceGlobalAddressMode { get; set; }

        [System.Runtime.InteropServices.DispId(154)]
        string Ipv6SourceGlobalAddress { get; set; }

        [System.Runtime.InteropServices.DispId(155)]
        string Ipv6SourceGlobalPrefixMask { get; set; }

        [System.Runtime.InteropServices.DispId(156)]
        bool Ipv6GlobalToLocalAddressCoupledStatus { get; set; }

        [System.Runtime.InteropServices.DispId(157)]
        EIpv6DefaultGatewayAddressMode Ipv6DefaultGatewayAddressMode { get; set; }

        [System.Runtime.InteropServices.DispId(158)]
        string Ipv6DefaultGatewayAddress { get; set; }

        [System.Runtime.InteropServices.DispId(159)]
        EDataLinkLayerType DataLinkLayerType { get; set; }

        [System.Runtime.InteropServices.DispId(160)]
        EIeee8023SnapOuiType Ieee8023SnapOuiType { get; set; }

        [System.Runtime.InteropServices.DispId(161)]
        bool CouplingStatus { get; set; }
    }
}
