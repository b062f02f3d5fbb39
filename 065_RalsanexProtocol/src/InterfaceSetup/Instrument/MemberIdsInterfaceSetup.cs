/*
 * Holds the string ids that name members of the InterfaceSetup instrument, in groups for
 * addressing and VLAN tagging, DHCP, MPLS, MAC-in-MAC, IPv6, link settings and auto-negotiation
 * capabilities. Each id is a C# const, so its value is copied into every calling assembly when
 * that assembly is compiled, and a changed value here reaches a caller only after the caller is
 * rebuilt. The class has no state and no methods, so nothing depends on the order in which ids are
 * used.
 */
namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
  using Ralsanex.Kernos.Instrument;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Protocol.Design.Instrument;
  using DateTimes = Ralsanex.Kernos.Platform.DateTimes;

  /// <summary>
  /// Member Ids for the InterfaceSetup instrument.
  /// </summary>
  public class MemberIdsInterfaceSetup
  {
    /// <summary>
    /// Basic addressing and first VLAN tag ids; the Gateway and Vlan entries each have a Status id
    /// listed beside their value ids.
    /// </summary>
    public const string MacAddress = "MacAddress";
    public const string IpAddress = "IpAddress";
    public const string SubnetMask = "SubnetMask";
    public const string GatewayStatus = "GatewayStatus";
    public const string GatewayAddress = "GatewayAddress";
    public const string VlanStatus = "VlanStatus";
    public const string VlanId = "VlanId";
    public const string VlanPriority = "VlanPriority";
    public const string CurrentStackedVlan = "CurrentStackedVlan";
    /// <summary>
    /// The second and third stacked VLAN tags share one set of five suffixes, CurrentType,
    /// EligibleBit, Id, Priority and TypeUser, under the prefixes Vlan2 and Vlan3; the unprefixed
    /// first-tag forms of CurrentType, EligibleBit and TypeUser come right after them.
    /// </summary>
    public const string Vlan2CurrentType = "Vlan2CurrentType";
    public const string Vlan2EligibleBit = "Vlan2EligibleBit";
    public const string Vlan2Id = "Vlan2Id";
    public const string Vlan2Priority = "Vlan2Priority";
    public const string Vlan2TypeUser = "Vlan2TypeUser";
    public const string Vlan3CurrentType = "Vlan3CurrentType";
    public const string Vlan3EligibleBit = "Vlan3EligibleBit";
    public const string Vlan3Id = "Vlan3Id";
    public const string Vlan3Priority = "Vlan3Priority";
    public const string Vlan3TypeUser = "Vlan3TypeUser";
    public const string VlanCurrentType = "VlanCurrentType";
    public const string VlanEligibleBit = "VlanEligibleBit";
    public const string VlanTypeUser = "VlanTypeUser";
    public const string StackedVlan = "StackedVlan";
    public const string VlanType = "VlanType";
    /// <summary>
    /// DHCP ids: a status, the server address, and the start and end of the lease.
    /// </summary>
    public const string DHCPStatus = "DHCPStatus";
    public const string DHCPServerIP = "DHCPServerIP";
    public const string DHCPLeaseStart = "DHCPLeaseStart";
    public const string DHCPLeaseEnd = "DHCPLeaseEnd";
    /// <summary>
    /// MPLS has one status id and separate labels for transmit and receive.
    /// </summary>
    public const string MplsStatus = "MplsStatus";
    public const string MplsLabelTx = "MplsLabelTx";
    public const string MplsLabelRx = "MplsLabelRx";
    /// <summary>
    /// MAC-in-MAC ids: backbone MAC source and destination, the I-Tag service id with its priority
    /// and eligible bit, then a backbone VLAN with status, id, priority and eligible bit.
    /// </summary>
    public const string MacInMacStatus = "MacInMacStatus";
    public const string BMacSourceAddress = "BMacSourceAddress";
    public const string BMacDestinationAddress = "BMacDestinationAddress";
    public const string ITagSid = "ITagSid";
    public const string ITagPriority = "ITagPriority";
    public const string ITagEligibleBit = "ITagEligibleBit";
    public const string BVlanStatus = "BVlanStatus";
    public const string BVlanId = "BVlanId";
    public const string BVlanPriority = "BVlanPriority";
    public const string BVlanEligibleBit = "BVlanEligibleBit";
    /// <summary>
    /// IPv6 ids come as Mode and Address pairs for the link-local source, the global source and the
    /// default gateway; the matching State ids are listed further down, after DataLinkLayerType and
    /// CouplingStatus.
    /// </summary>
    public const string IpVersion = "IpVersion";
    public const string Ipv6SourceLinkLocalAddressMode = "Ipv6SourceLinkLocalAddressMode";
    public const string Ipv6SourceLinkLocalAddress = "Ipv6SourceLinkLocalAddress";
    public const string Ipv6SourceGlobalAddressMode = "Ipv6SourceGlobalAddressMode";
    public const string Ipv6SourceGlobalAddress = "Ipv6SourceGlobalAddress";
    public const string Ipv6SourceGlobalPrefixMask = "Ipv6SourceGlobalPrefixMask";
    public const string Ipv6GlobalToLocalAddressCoupledStatus = "Ipv6GlobalToLocalAddressCoupledStatus";
    public const string Ipv6DefaultGatewayAddressMode = "Ipv6DefaultGatewayAddressMode";
    public const string Ipv6DefaultGatewayAddress = "Ipv6DefaultGatewayAddress";

    public const string DataLinkLayerType = "DataLinkLayerType";
    public const string Ieee8023SnapOuiType = "Ieee8023SnapOuiType";
    public const string CouplingStatus = "CouplingStatus";
    public const string Ipv6SourceLinkLocalAddressState = "Ipv6SourceLinkLocalAddressState";
    public const string Ipv6SourceGlobalAddressState = "Ipv6SourceGlobalAddressState";
    public const string Ipv6DefaultGatewayAddressState = "Ipv6DefaultGatewayAddressState";
    public const string FlowControlStatus = "FlowControlStatus";
    public const string FlowControl = "FlowControl";
    public const string AutoNegotiationStatus = "AutoNegotiationStatus";
    public const string AutoNegotiationState = "AutoNegotiationState";
    /// <summary>
    /// The constant is named Speed but its id string is "Speed2", so code that builds an id from
    /// the member name instead of using this constant will not match it.
    /// </summary>
    public const string Speed = "Speed2";
    public const string Duplex = "Duplex";
    public const string LocalClock = "LocalClock";
    public const string AutoSpeed = "AutoSpeed";
    /// <summary>
    /// The Advertised ids repeat Speed, Duplex, FlowControl and LocalClock from just above, one
    /// Advertised id for each.
    /// </summary>
    public const string AdvertisedSpeed = "AdvertisedSpeed";
    public const string AdvertisedDuplex = "AdvertisedDuplex";
    public const string AdvertisedFlowControl = "AdvertisedFlowControl";
    public const string AdvertisedLocalClock = "AdvertisedLocalClock";
    public const string FaultInjectionType = "FaultInjectionType";
    public const string AutonegToolStatus = "AutonegToolStatus";

    /// <summary>
    /// Local capability ids cover six speed and duplex modes plus symmetric and asymmetric pause,
    /// eight in all; 1000BaseT and 1000BaseX appear here only as full duplex.
    /// </summary>
    public const string EnableLocalCapabilities = "EnableLocalCapabilities";
    public const string CopyToInterface = "CopyToInterface";
    public const string LocalCapability10BaseTHalfDuplex = "LocalCapability10BaseTHalfDuplex";
    public const string LocalCapability10BaseTFullDuplex = "LocalCapability10BaseTFullDuplex";
    public const string LocalCapability100BaseTxHalfDuplex = "LocalCapability100BaseTxHalfDuplex";
    public const string LocalCapability100BaseTxFullDuplex = "LocalCapability100BaseTxFullDuplex";
    public const string LocalCapability1000BaseTFullDuplex = "LocalCapability1000BaseTFullDuplex";
    public const string LocalCapability1000BaseXFullDuplex = "LocalCapability1000BaseXFullDuplex";
    public const string LocalCapabilitySymmetricPause = "LocalCapabilitySymmetricPause";
    public const string LocalCapabilityAsymmetricPause = "LocalCapabilityAsymmetricPause";
    public const string LocalCapabilityStatus = "LocalCapabilityStatus";
    public const string Negotiate = "Negotiate";
    public const string AutoNegLink = "AutoNegLink";
    public const string AutonegFaultType = "AutonegFaultType";
    public const string RemoteFaultState = "RemoteFaultState";
    public const string RemoteFault = "RemoteFault";
    /// <summary>
    /// Link partner capability ids hold every mode of the local list plus half duplex for both
    /// 1000BaseT and 1000BaseX, ten ids against the local list's eight.
    /// </summary>
    public const string LinkPartnerCapability10BaseTHalfDuplex = "LinkPartnerCapability10BaseTHalfDuplex";
    public const string LinkPartnerCapability10BaseTFullDuplex = "LinkPartnerCapability10BaseTFullDuplex";
    public const string LinkPartnerCapability100BaseTxHalfDuplex = "LinkPartnerCapability100BaseTxHalfDuplex";
    public const string LinkPartnerCapability100BaseTxFullDuplex = "LinkPartnerCapability100BaseTxFullDuplex";
    public const string LinkPartnerCapability1000BaseTFullDuplex = "LinkPartnerCapability1000BaseTFullDuplex";
    public const string LinkPartnerCapability1000BaseTHalfDuplex = "LinkPartnerCapability1000BaseTHalfDuplex";
    public const string LinkPartnerCapability1000BaseXFullDuplex = "LinkPartnerCapability1000BaseXFullDuplex";
    public const string LinkPartnerCapability1000BaseXHalfDuplex = "LinkPartnerCapability1000BaseXHalfDuplex";
    public const string LinkPartnerCapabilitySymmetricPause = "LinkPartnerCapabilitySymmetricPause";
    public const string LinkPartnerCapabilityAsymmetricPause = "LinkPartnerCapabilityAsymmetricPause";
    /// <summary>
    /// This id string begins with a lowercase letter, unlike its constant name and every other id
    /// in this class, so it must be used exactly as written here.
    /// </summary>
    public const string NumberOfAutoNegotiationPatches = "numberOfAutoNegotiationPatches";
    public const string LinkStatus = "LinkStatus";
  }
}
