/*
 * Declares the captions and value lookups for Ethernet port views. The properties give fixed
 * captions for physical settings (port, negotiation, speed, duplex, flow control, clock) and for
 * addressing (MAC, DHCP, IP, subnet, gateway). They also cover up to three VLAN tags and IPv6
 * addressing. The Get...Item methods take a raw setting value as a string and return its display
 * text.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Port.Presentation
{
    public interface IEthernetPortStringLoader : IStringLoader
    {
        string PortId { get; }
        string PortType { get; }
        string AutoNegotiation { get; }
        string Speed { get; }
        string Duplex { get; }
        string FlowControl { get; }
        string Clock { get; }
        string MacAddress { get; }
        string SourceMacAddress { get; }
        string DHCP { get; }
        string IpAddress { get; }
        string SourceIpAddress { get; }
        string SubnetMask { get; }
        string DefaultGateway { get; }
        string DHCPServerAddress { get; }
        string DHCPLeaseObtained { get; }
        string DHCPLeaseExpires { get; }
        string VLAN { get; }
        string StackedVlan { get; }
        /// <summary>
        /// Three numbered sets of ID, priority, type and drop eligible captions cover three VLAN
        /// tags; the tag number is part of each member name, not a parameter.
        /// </summary>
        string VLAN1ID { get; }
        string VLAN2ID { get; }
        string VLAN3ID { get; }
        string Vlan1Priority { get; }
        string Vlan2Priority { get; }
        string Vlan3Priority { get; }
        string Vlan1Type { get; }
        string Vlan2Type { get; }
        string Vlan3Type { get; }
        string Vlan1DropEligible { get; }
        string Vlan2DropEligible { get; }
        string Vlan3DropEligible { get; }
        string OnOff { get; }
        string None { get; }
        // for IPV6
        string IpVersion { get; }
        /// <summary>
        /// Captions for the IPv6 address block, following IpVersion.
        /// </summary>
        string IpGroupHeader { get; }
        string AddressMode { get; }
        string InterfaceID { get; }
        string LinkLocalAddress { get; }
        string GlobalAddress { get; }
        string Address { get; }
        string GlobalPrefixMask { get; }
        string InvalidPrefixMassk { get; }
        string ClockMode { get; }
        /// <summary>
        /// Each method from here on maps one raw setting value, passed as a string, to its display
        /// text.
        /// </summary>
        string GetPortTypeItem(string portType);
        string GetPortIdItem(string portId);
        string GetNegotiationStateItem(string negotiationState);
        string GetSpeedItem(string speed);
        string GetDuplexItem(string duplex);
        string GetLocalClockItem(string localClock);
        string GetFlowControlItem(string flowControl);
        string GetVlanTypeItem(string vlanType);
        string GetVlanPriorityItem(string vlanPriority);
        string GetStackedVlanItem(string stackedVlan);
        string GetIpVersionItem(string version);
        /// <summary>
        /// The three address mode lookups are split by global, link-local and default gateway
        /// address, each taking its own mode string.
        /// </summary>
        string GetIpv6GlobalAddressModeItem(string globalAddressMode);
        string GetIpv6LinkLocalAddressModeItem(string linkLocalAddressMode);
        string GetDefaultGatewayAddressModeItem(string defaultAddressMode);
        /// <summary>
        /// The status lookups take a status string; the parameter of GetAddressStatusItem is named
        /// for the link-local address.
        /// </summary>
        string GetAddressStatusItem(string linkLocalAddressStatus);
        string GetDefaultGatewayStatusItem(string defaultGatewayStatus);
        string GetClockModeItem(string clockType);
    }
}
