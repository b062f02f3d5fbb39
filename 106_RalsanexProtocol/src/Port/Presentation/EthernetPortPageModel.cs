/*
 * Presents an instrument's Ethernet port, network and VLAN settings to the UI as observable model
 * elements, each bound to a member of an instrument wrapper. The constructor creates every element
 * with the base class's clone access key and, if a configuration loader is given, hands the page
 * to it. OnInitialize then pairs each editable element with a setter and attaches getter callbacks
 * for display state, value, selection and range. OnConnect registers five wrapper instances, three
 * of them with loaders that fill the choice lists. For four of the wrappers, reads go to a clone
 * when one exists and to the live wrapper otherwise, while every setter writes to the live
 * wrapper. Model-changed notifications go through the invokable when one is set.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Port.Presentation
{
    /// <summary>
    /// Base class for the Ethernet Port page model
    /// </summary>
    public class EthernetPortPageModel : InstrumentPageModel<IEthernetPortStringLoader, IEthernetPortInterfaceLoader>
    {
        #region Variablen

        /// <summary>
        /// IPv6 settings follow: IP version, link-local and global source addresses with their
        /// modes, the global prefix mask, the address coupling flag, and the IPv6 default gateway
        /// with its mode. All of them read from and write to the network configuration wrapper.
        /// </summary>
        private ListValueModelElement<EIpVersion> m_IpVersion;
        private readonly RangeValueModelElement<string> m_IpV6LinkAddress;
        private readonly RangeValueModelElement<string> m_IpV6GlobalAddress;
        private readonly RangeValueModelElement<string> m_IpV6PrefixMask;
        private ListValueModelElement<EIpv6LinkLocalAddressMode> m_linkLocalMode;
        private ListValueModelElement<EIpv6GlobalAddressMode> m_globalMode;
        private BoolModelElement m_interfaceIdStatus;
        private readonly RangeValueModelElement<string> m_ipv6DefaultGatewayAddress;
        private ListValueModelElement<EIpv6DefaultGatewayAddressMode> m_defaultGatewayAddressMode;
        /// <summary>
        /// The IPv6 address and neighbour states are display-only. They are read from the network
        /// statistic wrapper, and OnInitialize registers no setter for them.
        /// </summary>
        private ValueModelElement<EIpv6AddressState> m_IpV6LinkAddressStatus;
        private ValueModelElement<EIpv6AddressState> m_IpV6GlobalAddressStatus;
        private ValueModelElement<EIpv6NeighborState> m_IpV6DefaultGatewayStatus;
        /// <summary>
        /// Port id, interface type, clock mode and application type come from the simplified test
        /// configuration. That wrapper is always read live rather than through a clone.
        /// </summary>
        private ListValueModelElement<EInterfaceType> m_port1Type;
        private ListValueModelElement<EClockMode> m_clockMode;
        /// <summary>
        /// Configured link settings: the auto-negotiation flag, speed, auto speed, duplex, local
        /// clock and flow control. All of them map to the Ethernet port configuration wrapper.
        /// </summary>
        private BoolModelElement m_autoNegotiationStatus;
        private ListValueModelElement<ESpeed> m_speed;
        private ListValueModelElement<ESpeed> m_autoSpeed;
        private ListValueModelElement<EDuplex> m_duplex;
        /// <summary>
        /// m_autoDuplexStatus, m_negotiationStatus, m_flowControlStatus and m_autoSpeedStatus show
        /// the values reported by the Ethernet port statistic wrapper rather than the configured
        /// ones. They have getters only.
        /// </summary>
        private ValueModelElement<EDuplex> m_autoDuplexStatus;
        private ValueModelElement<EAutoNegotiationState> m_negotiationStatus;
        private ListValueModelElement<ELocalClock> m_localClock;
        private ListValueModelElement<EFlowControl> m_flowControl;
        private ValueModelElement<EFlowControl> m_flowControlStatus;
        private ValueModelElement<ESpeed> m_autoSpeedStatus;
        /// <summary>
        /// IPv4 and DHCP settings, all backed by the network configuration wrapper. The IP address,
        /// subnet mask, gateway address and MAC address are string range elements whose bounds also
        /// come from that wrapper.
        /// </summary>
        private BoolModelElement m_dhcpStatus;
        private RangeValueModelElement<string> m_IpAddress;
        private RangeValueModelElement<string> m_subnetMask;
        private RangeValueModelElement<string> m_gatewayAddress;
        private BoolModelElement m_gatewayStatus;
        /// <summary>
        /// The DHCP server address and the two lease times are display-only values. OnInitialize
        /// wires getters for them but registers no setter.
        /// </summary>
        private ValueModelElement<string> m_dhcpServerAddress;
        private DateTimeModelElement m_dhcpLeaseObtained;
        private DateTimeModelElement m_dhcpLeaseExpires;
        private RangeValueModelElement<string> m_macAddress;
        /// <summary>
        /// Three VLAN tags. The VLAN 1 elements map to the wrapper's unnumbered members (VlanId,
        /// VlanPriority, VlanCurrentType, VlanEligibleBit), while the VLAN 2 and 3 elements map to
        /// the numbered members.
        /// </summary>
        private BoolModelElement m_vlanStatus;
        private ListValueModelElement<EStackedVlan> m_stackedVlan;
        /// <summary>
        /// VLAN IDs are integer elements whose minimum and maximum come from the network
        /// configuration through MinGetterCallback and MaxGetterCallback.
        /// </summary>
        private Int32ModelElement m_vlan1Id;
        private Int32ModelElement m_vlan2Id;
        private Int32ModelElement m_vlan3Id;
        /// <summary>
        /// Priority choices come from a fixed list of the eight VlanPriority members built in
        /// LoadNetworkConfiguration, not from the instrument. The wrapper stores the chosen
        /// priority as an int.
        /// </summary>
        private ListValueModelElement<VlanPriority> m_vlan1Priority;
        private ListValueModelElement<VlanPriority> m_vlan2Priority;
        private ListValueModelElement<VlanPriority> m_vlan3Priority;
        /// <summary>
        /// VLAN type choices come from the network configuration's GetAvailableVlanType, fetched
        /// separately for each tag.
        /// </summary>
        private ListValueModelElement<EVlanTypes> m_vlan1Type;
        private ListValueModelElement<EVlanTypes> m_vlan2Type;
        private ListValueModelElement<EVlanTypes> m_vlan3Type;
        private BoolModelElement m_vlan1EligibleBitStatus;
        private BoolModelElement m_vlan2EligibleBitStatus;
        private BoolModelElement m_vlan3EligibleBitStatus;
        /// <summary>
        /// Selected port id. Its value at the moment LoadSimplifiedTestConfiguration runs decides
        /// which interface types m_port1Type offers.
        /// </summary>
        private ListValueModelElement<EPortId> m_portId;
        private ValueModelElement<EApplicationType> m_applicationType;
        /// <summary>
        /// Holds the test number last seen by OnRequest. OnConnect resets it to TestNumber1, and
        /// OnRequest reconnects when the number it computes differs from this one.
        /// </summary>
        private FilterTestNumber m_currentTestNumber = FilterTestNumber.TestNumber1;

        #endregion

        #region Construction, Destruction

         /// <summary>
        /// Creates an object with the given observer for exceptions occuring outside of user interaction.
        /// </summary>
        /// <param name="exceptionObserver">observer for exceptions occuring in non-UI contexts, cannot be null</param>
        /// <param name="pageModelID">Unique identifier for this page</param>
        /// <param name="stringLoader">String loader which loads the display strings</param>
        /// <param name="configurationLoader">Loader for the presentation configuration</param>
        /// <param name="interfaceLoader">Interface Loader for the interface objects</param>
        public EthernetPortPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID,
                                     IEthernetPortStringLoader stringLoader,
                                     IConfigurationLoader<EthernetPortPageModel, ProtocolInstrument> configurationLoader,
                                     IEthernetPortInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {

            // Every element is created here, before the configuration loader runs, so all of them
            // exist by the time the loader receives this page. Each one gets the same first
            // argument and the base class's m_cloneAccessKey.
            m_portId = new ListValueModelElement<EPortId>(true, m_cloneAccessKey);
            m_port1Type = new ListValueModelElement<EInterfaceType>(true, m_cloneAccessKey);

            m_clockMode = new ListValueModelElement<EClockMode>(true, m_cloneAccessKey);

            m_autoNegotiationStatus = new BoolModelElement(true, m_cloneAccessKey);

            m_speed = new ListValueModelElement<ESpeed>(true, m_cloneAccessKey);
            m_autoSpeed = new ListValueModelElement<ESpeed>(true, m_cloneAccessKey);
            m_duplex = new ListValueModelElement<EDuplex>(true, m_cloneAccessKey);
            m_localClock = new ListValueModelElement<ELocalClock>(true, m_cloneAccessKey);
            m_flowControl = new ListValueModelElement<EFlowControl>(true, m_cloneAccessKey);

            m_dhcpStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_IpAddress = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_subnetMask = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_gatewayAddress = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_gatewayStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_dhcpServerAddress = new ValueModelElement<string>(true, m_cloneAccessKey);
            m_dhcpLeaseObtained = new DateTimeModelElement(true, m_cloneAccessKey);
            m_dhcpLeaseExpires = new DateTimeModelElement(true, m_cloneAccessKey);
            m_macAddress = new RangeValueModelElement<string>(true, m_cloneAccessKey);

            m_vlanStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_stackedVlan = new ListValueModelElement<EStackedVlan>(true, m_cloneAccessKey);
            m_vlan1Id = new Int32ModelElement(true, m_cloneAccessKey);
            m_vlan2Id = new Int32ModelElement(true, m_cloneAccessKey);
            m_vlan3Id = new Int32ModelElement(true, m_cloneAccessKey);
            m_vlan1Priority = new ListValueModelElement<VlanPriority>(true, m_cloneAccessKey);
            m_vlan2Priority = new ListValueModelElement<VlanPriority>(true, m_cloneAccessKey);
            m_vlan3Priority = new ListValueModelElement<VlanPriority>(true, m_cloneAccessKey);
            m_vlan1Type = new ListValueModelElement<EVlanTypes>(true, m_cloneAccessKey);
            m_vlan2Type = new ListValueModelElement<EVlanTypes>(true, m_cloneAccessKey);
            m_vlan3Type = new ListValueModelElement<EVlanTypes>(true, m_cloneAccessKey);
            m_vlan1EligibleBitStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_vlan2EligibleBitStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_vlan3EligibleBitStatus = new BoolModelElement(true, m_cloneAccessKey);

            // The IPv6 elements are created in the same way. The two default gateway members are
            // the only pair split between a range element and a list element with different IPv6
            // types.
            m_IpVersion = new ListValueModelElement<EIpVersion>(true, m_cloneAccessKey);
            m_linkLocalMode = new ListValueModelElement<EIpv6LinkLocalAddressMode>(true, m_cloneAccessKey);
            m_globalMode = new ListValueModelElement<EIpv6GlobalAddressMode>(true, m_cloneAccessKey);
            m_interfaceIdStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_IpV6LinkAddress = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_IpV6GlobalAddress = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_IpV6PrefixMask = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_ipv6DefaultGatewayAddress = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_defaultGatewayAddressMode = new ListValueModelElement<EIpv6DefaultGatewayAddressMode>(true,m_cloneAccessKey);
            m_IpV6LinkAddressStatus = new ValueModelElement<EIpv6AddressState>(true, m_cloneAccessKey);
            m_IpV6GlobalAddressStatus = new ValueModelElement<EIpv6AddressState>(true, m_cloneAccessKey);
            m_IpV6DefaultGatewayStatus = new ValueModelElement<EIpv6NeighborState>(true, m_cloneAccessKey);
            // The status elements are created last. They are read-only from this page's side
            // because OnInitialize gives them getters only.
            m_autoSpeedStatus = new ValueModelElement<ESpeed>(true, m_cloneAccessKey);
            m_flowControlStatus = new ValueModelElement<EFlowControl>(true, m_cloneAccessKey);
            m_autoDuplexStatus = new ValueModelElement<EDuplex>(true, m_cloneAccessKey);
            m_negotiationStatus = new ValueModelElement<EAutoNegotiationState>(true, m_cloneAccessKey);
            m_applicationType = new ValueModelElement<EApplicationType>(true, m_cloneAccessKey);
            // The configuration loader is optional. When it is null, no configuration is applied
            // and the elements keep the state they were constructed with.
            if (configurationLoader != null)
            {
                // LoadConfiguration runs as the last constructor step, after the base constructor
                // and all element creation. Any new element must be created above this call for
                // the loader to see it.
                configurationLoader.LoadConfiguration(this);
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the application type
        /// </summary>
        public IValueModelElement<EApplicationType> ApplicationType
        {
            // Application type as reported by the simplified test configuration; this page never
            // writes it.
            get { return m_applicationType; }
        }

        /// <summary>
        /// Gets the negotiation status
        /// </summary>
        public IValueModelElement<EAutoNegotiationState> NegotiationStatus
        {
            // Negotiation state as reported by the Ethernet port statistic wrapper. This differs
            // from AutoNegotiationStatus, which is the configured on/off flag from the port
            // configuration.
            get { return m_negotiationStatus; }
        }

        /// <summary>
        /// Gets the auto duplex status
        /// </summary>
        public IValueModelElement<EDuplex> AutoDuplexStatus
        {
            // Duplex as reported by the statistic wrapper. The configured duplex is the separate
            // Duplex property.
            get { return m_autoDuplexStatus; }
        }

        /// <summary>
        /// Gets the auto flow control status
        /// </summary>
        public IValueModelElement<EFlowControl> AutoFlowControlStatus
        {
            // Flow control as reported by the statistic wrapper. The configured value is the
            // FlowControl property.
            get { return m_flowControlStatus; }
        }

        /// <summary>
        /// Gets the auto speed status
        /// </summary>
        public IValueModelElement<ESpeed> AutoSpeedStatus
        {
            // Speed as reported by the statistic wrapper's Speed member. SpeedTyped and
            // AutoSpeedTyped hold configured values from the port configuration instead.
            get { return m_autoSpeedStatus; }
        }

        /// <summary>
        /// Gets the ipv6 link local source address status
        /// </summary>
        public IValueModelElement<EIpv6AddressState> IPv6LinkLocalAddressStatus
        {
            // Link-local address state from the network statistic wrapper. The address itself is
            // IPv6LinkLocalAddress.
            get { return m_IpV6LinkAddressStatus; }
        }

        /// <summary>
        /// Gets the ipv6 default gateway status
        /// </summary>
        public IValueModelElement<EIpv6NeighborState> IPv6DefaultGatewayStatus
        {
            // Neighbour state of the IPv6 default gateway, read from the network statistic
            // wrapper.
            get { return m_IpV6DefaultGatewayStatus; }
        }

         /// <summary>
        /// Gets the ipv6 global source address status
        /// </summary>
        public IValueModelElement<EIpv6AddressState> IPv6GlobalAddressStatus
        {
            get { return m_IpV6GlobalAddressStatus; }
        }

        /// <summary>
        /// Gets the ipv6 default gateway address
        /// </summary>
        public IRangeValueModelElement<string> DefaultGatewayAddress
        {
            // This returns the IPv6 default gateway element, m_ipv6DefaultGatewayAddress. The IPv4
            // gateway address is the GatewayAddress property.
            get { return m_ipv6DefaultGatewayAddress; }
        }

        /// <summary>
        /// Gets the ipv6 global source prefix mask
        /// </summary>
        public IRangeValueModelElement<string> IPv6PrefixMaskAddress
        {
            // IPv6 global prefix mask. It is a string range element whose bounds come from the
            // Ipv6SourceGlobalPrefixMask member.
            get { return m_IpV6PrefixMask; }
        }

         /// <summary>
        /// Gets the ipv6 link local source address
        /// </summary>
        public IRangeValueModelElement<string> IPv6LinkLocalAddress
        {
            get { return m_IpV6LinkAddress; }
        }

        /// <summary>
        /// Gets the ipv6 global source address
        /// </summary>
        public IRangeValueModelElement<string> IPv6GlobalAddress
        {
            get { return m_IpV6GlobalAddress; }
        }

        /// <summary>
        /// Gets the port 1 observable value model element
        /// </summary>
        public IListValueModelElement Port1Type
        {
            // Returns the interface-type element. Its selection and its setter both address port
            // (EPortId)0.
            get { return m_port1Type; }
        }

         /// <summary>
        /// Gets the interface id status observable value model element
        /// </summary>
        public IRangeValueModelElement<string> InterfaceIDStatus
        {
            // Exposes the same BoolModelElement as InterfaceIDStatusTyped through its string range
            // interface. Both views share one object and therefore one value and one set of
            // callbacks.
            get { return m_interfaceIdStatus; }
        }

        /// <summary>
        /// Gets the interface id status observable value model element
        /// </summary>
        public IValueModelElement<bool> InterfaceIDStatusTyped
        {
            // Typed bool view of the interface ID element. It reads the network configuration's
            // Ipv6GlobalToLocalAddressCoupledStatus.
            get { return m_interfaceIdStatus; }
        }

        /// <summary>
        /// Gets the auto negotiation status observable value model element
        /// </summary>
        public IRangeValueModelElement<string> AutoNegotiationStatus
        {
            // Configured auto-negotiation flag, exposed through the string range view of a
            // BoolModelElement. The negotiated outcome is NegotiationStatus.
            get { return m_autoNegotiationStatus; }
        }

        /// <summary>
        /// Gets the speed 1 observable value model element
        /// </summary>
        public IListValueModelElement Speed
        {
            // Configured speed, exposed as an untyped list element; SpeedTyped returns the same
            // object.
            get { return m_speed; }
        }

         /// <summary>
        /// Gets the speed 1 observable value model element
        /// </summary>
        public IListValueModelElementTyped<ESpeed> SpeedTyped
        {
            // Same element as Speed, exposed with its ESpeed type for callers that need the typed
            // selection.
            get { return m_speed; }
        }

         /// <summary>
        /// Gets the auto speed observable value model element
        /// </summary>
        public IListValueModelElementTyped<ESpeed> AutoSpeedTyped
        {
            // Auto speed element with a selection getter reading the port configuration's
            // AutoSpeed. OnInitialize registers no setter for it, so this page does not write the
            // value through it.
            get { return m_autoSpeed; }
        }

        /// <summary>
        /// Gets the Duplex observable value model element
        /// </summary>
        public IListValueModelElement Duplex
        {
            // Configured duplex; the setter writes it to the live Ethernet port configuration.
            get { return m_duplex; }
        }

        /// <summary>
        /// Gets the Local Clock observable value model element
        /// </summary>
        public IListValueModelElement LocalClock
        {
            // Local clock selection; its choices come from GetAvailableLocalClocks during
            // LoadEthernetPortConfiguration.
            get { return m_localClock; }
        }

        /// <summary>
        /// Gets the Flow Control observable value model element
        /// </summary>
        public IListValueModelElement FlowControl
        {
            // Configured flow control. Its choices come from GetAvailableFlowControls on the port
            // configuration.
            get { return m_flowControl; }
        }

        /// <summary>
        /// Gets the DHCP status observable value model element
        /// </summary>
        public IRangeValueModelElement<string> DHCPStatus
        {
            // DHCP flag from the network configuration, exposed through the string range view of a
            // BoolModelElement.
            get { return m_dhcpStatus; }
        }

        /// <summary>
        /// Gets the gateway status observable value model element
        /// </summary>
        public IRangeValueModelElement<string> GatewayStatus
        {
            // Flag for whether the IPv4 gateway is used. It is a separate member from the gateway
            // address string.
            get { return m_gatewayStatus; }
        }

        /// <summary>
        /// Gets the ip address observable value model element
        /// </summary>
        public IRangeValueModelElement<string> IpAddress
        {
            // IPv4 address string. Its minimum and maximum strings come from the wrapper's
            // IpAddress bounds.
            get { return m_IpAddress; }
        }

        /// <summary>
        /// Gets the subnet mask observable value model element
        /// </summary>
        public IRangeValueModelElement<string> SubnetMask
        {
            get { return m_subnetMask; }
        }

        /// <summary>
        /// Gets the gateway address observable value model element
        /// </summary>
        public IRangeValueModelElement<string> GatewayAddress
        {
            // IPv4 gateway address. Whether the gateway is used is the separate GatewayStatus
            // flag.
            get { return m_gatewayAddress; }
        }

        /// <summary>
        /// Gets the Dhcp server address observable value model element
        /// </summary>
        public IValueModelElement<string> DhcpServerAddress
        {
            // DHCP server address. It is display-only and read from the DHCPServerIpAddress
            // member.
            get { return m_dhcpServerAddress; }
        }

        /// <summary>
        /// Gets the Dhcp end lease observable value model element
        /// </summary>
        public IValueModelElement<DateTime> DhcpLeaseExpiresTyped
        {
            // Lease end time as a DateTime. The getter explicitly casts the wrapper's
            // LeaseTimeEnd.
            get { return m_dhcpLeaseExpires; }
        }

        /// <summary>
        /// Gets the Dhcp start lease observable value model element
        /// </summary>
        public IValueModelElement<DateTime> DhcpLeaseObtainedTyped
        {
            // Lease start time. The getter explicitly casts the wrapper's LeaseTimeStart to
            // DateTime.
            get { return m_dhcpLeaseObtained; }
        }

        /// <summary>
        /// Gets the Mac address observable value model element
        /// </summary>
        public IRangeValueModelElement<string> MacAddress
        {
            // MAC address string. Like the IPv4 fields, it has wrapper-supplied minimum and
            // maximum strings.
            get { return m_macAddress; }
        }

        /// <summary>
        /// Gets the StackedVlan observable value model element
        /// </summary>
        public IListValueModelElement StackedVlan
        {
            // Stacked VLAN selection. It reads and writes the wrapper's CurrentStackedVlan.
            get { return m_stackedVlan; }
        }

         /// <summary>
        /// Gets the Vlan status observable value model element
        /// </summary>
        public IRangeValueModelElement<string> VlanStatus
        {
            // VlanStatus and VlanStatusTyped return the same element through its string and bool
            // range views.
            get { return m_vlanStatus; }
        }

         /// <summary>
        /// Gets the Vlan status observable value model element
        /// </summary>
        public IRangeValueModelElement<bool> VlanStatusTyped
        {
            get { return m_vlanStatus; }
        }

        /// <summary>
        /// Gets the Vlan1Id observable value model element
        /// </summary>
        public IRangeValueModelElement<string> Vlan1Id
        {
            // The Int32ModelElement is exposed through its string range view. Callers therefore
            // see the ID as text, while the registered setter receives an int.
            get { return m_vlan1Id; }
        }

        /// <summary>
        /// Gets the Vlan2Id observable value model element
        /// </summary>
        public IRangeValueModelElement<string> Vlan2Id
        {
            get { return m_vlan2Id; }
        }
        
        /// <summary>
        /// Gets the Vlan3Id observable value model element
        /// </summary>
        public IRangeValueModelElement<string> Vlan3Id
        {
            get { return m_vlan3Id; }
        }

        /// <summary>
        /// Gets the Vlan1Priority observable value model element
        /// </summary>
        public IListValueModelElement Vlan1Priority
        {
            // All three priority elements are filled from one shared eight-member list in
            // LoadNetworkConfiguration.
            get { return m_vlan1Priority; }
        }

        /// <summary>
        /// Gets the Vlan2Priority observable value model element
        /// </summary>
        public IListValueModelElement Vlan2Priority
        {
            get { return m_vlan2Priority; }
        }

        /// <summary>
        /// Gets the Vlan3Priority observable value model element
        /// </summary>
        public IListValueModelElement Vlan3Priority
        {
            get { return m_vlan3Priority; }
        }

        /// <summary>
        /// Gets the Vlan1Type observable value model element
        /// </summary>
        public IListValueModelElement Vlan1Type
        {
            // VLAN 1 type, backed by the wrapper's unnumbered VlanCurrentType member.
            get { return m_vlan1Type; }
        }

        /// <summary>
        /// Gets the Vlan2Type observable value model element
        /// </summary>
        public IListValueModelElement Vlan2Type
        {
            get { return m_vlan2Type; }
        }

        /// <summary>
        /// Gets the Vlan3Type observable value model element
        /// </summary>
        public IListValueModelElement Vlan3Type
        {
            get { return m_vlan3Type; }
        }

        /// <summary>
        /// Gets the Vlan1EligibleBit observable value model element
        /// </summary>
        public IRangeValueModelElement<string> Vlan1EligibleBitStatus
        {
            // VLAN 1's drop-eligible flag maps to the wrapper's VlanEligibleBit, which has no
            // number suffix.
            get { return m_vlan1EligibleBitStatus; }
        }

        /// <summary>
        /// Gets the Vlan2EligibleBit observable value model element
        /// </summary>
        public IRangeValueModelElement<string> Vlan2EligibleBitStatus
        {
            get { return m_vlan2EligibleBitStatus; }
        }

        /// <summary>
        /// Gets the Vlan3EligibleBit observable value model element
        /// </summary>
        public IRangeValueModelElement<string> Vlan3EligibleBitStatus
        {
            get { return m_vlan3EligibleBitStatus; }
        }

        /// <summary>
        /// Gets the IPVersion observable value model element
        /// </summary>
        public IListValueModelElement IPVersion
        {
            // IP version as an untyped list element; IPVersionTyped returns the same object.
            get { return m_IpVersion; }
        }

         /// <summary>
        /// Gets the IPVersion observable value model element
        /// </summary>
        public IListValueModelElementTyped<EIpVersion> IPVersionTyped
        {
            // Same element as IPVersion, exposed with its EIpVersion type.
            get { return m_IpVersion; }
        }

        /// <summary>
        /// Gets the ipv6 default gateway mode
        /// </summary>
        public IListValueModelElement DefaultGatewayAddressMode
        {
            // IPv6 default gateway mode. The untyped property and the typed one below return one
            // element.
            get { return m_defaultGatewayAddressMode; }
        }

         /// <summary>
        /// Gets the ipv6 default gateway mode
        /// </summary>
        public IListValueModelElementTyped<EIpv6DefaultGatewayAddressMode> DefaultGatewayAddressModeTyped
        {
            get { return m_defaultGatewayAddressMode; }
        }

         /// <summary>
        /// Gets the ipv6 link local source address mode
        /// </summary>
        public IListValueModelElement LinkLocalMode
        {
            // The link-local and global address modes share the AddressMode label set in
            // LoadStrings. The typed property below returns the same element.
            get { return m_linkLocalMode; }
        }

         /// <summary>
        /// Gets the ipv6 link local source address mode
        /// </summary>
        public IListValueModelElementTyped<EIpv6LinkLocalAddressMode> LinkLocalModeTyped
        {
            get { return m_linkLocalMode; }
        }

        /// <summary>
        /// Gets the ipv6 global source address mode
        /// </summary>
        public IListValueModelElement GlobalMode
        {
            // Global address mode. It maps to the wrapper's Ipv6SourceGlobalAddressMode.
            get { return m_globalMode; }
        }

        /// <summary>
        /// Gets the ipv6 global source address mode
        /// </summary>
        public IListValueModelElementTyped<EIpv6GlobalAddressMode> GlobalModeTyped
        {
            get { return m_globalMode; }
        }

        /// <summary>
        /// Gets the port id observable value model element
        /// </summary>
        public IListValueModelElement PortId
        {
            // Selected port id. Changing it writes PortId on the live simplified test
            // configuration.
            get { return m_portId; }
        }

         /// <summary>
        /// Gets the clock mode observable value model element
        /// </summary>
        public IListValueModelElement ClockMode
        {
            // Clock mode from the simplified test configuration. Its choices come from
            // GetAvailableClockModes.
            get { return m_clockMode; }
        }

        #endregion

        #region methods

        /// <summary>
        /// Fills the choice lists backed by the network configuration. OnConnect registers this
        /// method as that wrapper's load callback.
        /// </summary>
        private void LoadNetworkConfiguration()
        {
            // One instance is taken for every call below, so all the lists come from the same
            // clone, or from the live wrapper when no clone exists.
            INetworkConfiguration cloneNetworkConfigurationInstance = GetNetworkConfigurationClone();

            // The eight priorities are listed explicitly, VlanPriority0 through VlanPriority7,
            // rather than being asked from the instrument.
            List<VlanPriority> vlanPriorityList = new List<VlanPriority>();
            vlanPriorityList.Add(VlanPriority.VlanPriority0);
            vlanPriorityList.Add(VlanPriority.VlanPriority1);
            vlanPriorityList.Add(VlanPriority.VlanPriority2);
            vlanPriorityList.Add(VlanPriority.VlanPriority3);
            vlanPriorityList.Add(VlanPriority.VlanPriority4);
            vlanPriorityList.Add(VlanPriority.VlanPriority5);
            vlanPriorityList.Add(VlanPriority.VlanPriority6);
            vlanPriorityList.Add(VlanPriority.VlanPriority7);
            // The same list object is passed to all three priority elements.
            // StringLoader.GetVlanPriorityItem produces each entry's text.
            m_vlan1Priority.FillFromList(vlanPriorityList, StringLoader.GetVlanPriorityItem);
            m_vlan2Priority.FillFromList(vlanPriorityList, StringLoader.GetVlanPriorityItem);
            m_vlan3Priority.FillFromList(vlanPriorityList, StringLoader.GetVlanPriorityItem);

            // Stacked VLAN choices are whatever GetAvailableStackedVlan reports on the chosen
            // instance.
            m_stackedVlan.FillFromList(cloneNetworkConfigurationInstance.GetAvailableStackedVlan(), StringLoader.GetStackedVlanItem);

            // GetAvailableVlanType is called once per tag, so each type element is filled from its
            // own call's result.
            m_vlan1Type.FillFromList(cloneNetworkConfigurationInstance.GetAvailableVlanType(), StringLoader.GetVlanTypeItem);
            m_vlan2Type.FillFromList(cloneNetworkConfigurationInstance.GetAvailableVlanType(), StringLoader.GetVlanTypeItem);
            m_vlan3Type.FillFromList(cloneNetworkConfigurationInstance.GetAvailableVlanType(), StringLoader.GetVlanTypeItem);

            // IP version choices come from the network configuration, paired with the string
            // loader's GetIpVersionItem.
            m_IpVersion.FillFromList(cloneNetworkConfigurationInstance.GetAvailableIpVersion(), StringLoader.GetIpVersionItem);

            // The three IPv6 mode lists are filled in the same way, each with its own string
            // loader method.
            m_linkLocalMode.FillFromList(cloneNetworkConfigurationInstance.GetAvailableIpv6LinkLocalAddressMode(),StringLoader.GetIpv6LinkLocalAddressModeItem);
            m_globalMode.FillFromList(cloneNetworkConfigurationInstance.GetAvailableIpv6GlobalAddressMode(), StringLoader.GetIpv6GlobalAddressModeItem);
            m_defaultGatewayAddressMode.FillFromList(cloneNetworkConfigurationInstance.GetAvailableIpv6DefaultGatewayAddressMode(), StringLoader.GetDefaultGatewayAddressModeItem);
        }

        /// <summary>
        /// Fills the port id, interface type and clock mode lists. OnConnect registers this method
        /// as the simplified test configuration's load callback.
        /// </summary>
        private void LoadSimplifiedTestConfiguration()
        {
            // This instance is always the live wrapper, because
            // GetSimplifiedTestConfigurationClone does no clone lookup.
            ISimplifiedTestConfiguration cloneSimplifiedTestConfigurationInstance = GetSimplifiedTestConfigurationClone();
            m_portId.FillFromList(cloneSimplifiedTestConfigurationInstance.GetAvailablePortIds(),StringLoader.GetPortIdItem);
            // Interface types are requested for whatever PortId the wrapper holds when this runs.
            // The interface type selection getter and setter, by contrast, address port
            // (EPortId)0.
            m_port1Type.FillFromList(cloneSimplifiedTestConfigurationInstance.GetAvailableInterfaceTypes(cloneSimplifiedTestConfigurationInstance.PortId), StringLoader.GetPortTypeItem);
            m_clockMode.FillFromList(cloneSimplifiedTestConfigurationInstance.GetAvailableClockModes(), StringLoader.GetClockModeItem);
        }

        /// <summary>
        /// Fills the speed, auto speed, duplex, local clock and flow control lists. OnConnect
        /// registers this method as the Ethernet port configuration's load callback.
        /// </summary>
        private void LoadEthernetPortConfiguration()
        {
            IEthernetPortConfiguration cloneEthernetPortConfigurationInstance = GetEthernetPortConfigurationClone();
            m_speed.FillFromList(cloneEthernetPortConfigurationInstance.GetAvailableSpeeds(), StringLoader.GetSpeedItem);
            // m_autoSpeed receives the same speed choices as m_speed, from a second
            // GetAvailableSpeeds call.
            m_autoSpeed.FillFromList(cloneEthernetPortConfigurationInstance.GetAvailableSpeeds(), StringLoader.GetSpeedItem);
            m_duplex.FillFromList(cloneEthernetPortConfigurationInstance.GetAvailableDuplexs(), StringLoader.GetDuplexItem);
            m_localClock.FillFromList(cloneEthernetPortConfigurationInstance.GetAvailableLocalClocks(), StringLoader.GetLocalClockItem);
            m_flowControl.FillFromList(cloneEthernetPortConfigurationInstance.GetAvailableFlowControls(), StringLoader.GetFlowControlItem);
        }

        /// <summary>
        /// Loads the static strings.
        /// </summary>
        protected override void LoadStrings()
        {
            // The base labels load first, then each listed element takes its label from a
            // StringLoader property.
            base.LoadStrings();
            m_portId.SetLabel(StringLoader.PortId);
            m_port1Type.SetLabel(StringLoader.PortType);
            m_clockMode.SetLabel(StringLoader.ClockMode);

            m_autoNegotiationStatus.SetLabel(StringLoader.AutoNegotiation);

            m_interfaceIdStatus.SetLabel(StringLoader.InterfaceID);

            m_speed.SetLabel(StringLoader.Speed);
            m_duplex.SetLabel(StringLoader.Duplex);
            m_localClock.SetLabel(StringLoader.Clock);
            m_flowControl.SetLabel(StringLoader.FlowControl);
            m_dhcpStatus.SetLabel(StringLoader.DHCP);
            m_dhcpLeaseExpires.SetLabel(StringLoader.DHCPLeaseExpires);
            m_dhcpLeaseObtained.SetLabel(StringLoader.DHCPLeaseObtained);
            m_dhcpServerAddress.SetLabel(StringLoader.DHCPServerAddress);
            m_IpAddress.SetLabel(StringLoader.IpAddress);
            m_subnetMask.SetLabel(StringLoader.SubnetMask);
            // The gateway flag element carries the DefaultGateway label, and the MAC address
            // element follows it with its own label.
            m_gatewayStatus.SetLabel(StringLoader.DefaultGateway);
            m_macAddress.SetLabel(StringLoader.MacAddress);
            m_stackedVlan.SetLabel(StringLoader.VLAN);
            m_vlan1Id.SetLabel(StringLoader.VLAN1ID);
            m_vlan1Priority.SetLabel(StringLoader.Vlan1Priority);
            m_vlan1Type.SetLabel(StringLoader.Vlan1Type);
            m_vlan1EligibleBitStatus.SetLabel(StringLoader.Vlan1DropEligible);
            m_vlan2Id.SetLabel(StringLoader.VLAN2ID);
            m_vlan2Priority.SetLabel(StringLoader.Vlan2Priority);
            m_vlan2Type.SetLabel(StringLoader.Vlan2Type);
            m_vlan2EligibleBitStatus.SetLabel(StringLoader.Vlan2DropEligible);
            m_vlan3Id.SetLabel(StringLoader.VLAN3ID);
            m_vlan3Priority.SetLabel(StringLoader.Vlan3Priority);
            m_vlan3Type.SetLabel(StringLoader.Vlan3Type);
            m_vlan3EligibleBitStatus.SetLabel(StringLoader.Vlan3DropEligible);
            m_IpVersion.SetLabel(StringLoader.IpVersion);
            // Both IPv6 address mode elements share the AddressMode string, and both IPv6 address
            // elements share the Address string.
            m_linkLocalMode.SetLabel(StringLoader.AddressMode);
            m_globalMode.SetLabel(StringLoader.AddressMode);
            m_IpV6GlobalAddress.SetLabel(StringLoader.Address);
            m_IpV6LinkAddress.SetLabel(StringLoader.Address);
            m_IpV6PrefixMask.SetLabel(StringLoader.GlobalPrefixMask);
        }

        /// <summary>
        /// Each clone getter asks the base class for the clone tied to one live wrapper and falls
        /// back to that live wrapper when GetCloneForWrapper yields null. The result is therefore
        /// non-null whenever the loader's instance is non-null.
        /// </summary>
        private IEthernetPortStatistic GetEthernetPortStatisticClone()
        {
            var cloneInstance = GetCloneForWrapper<IEthernetPortStatistic>(InterfaceLoader.EthernetPortStatisticInstance);
            return (cloneInstance ?? InterfaceLoader.EthernetPortStatisticInstance);
        }

         private IEthernetPortConfiguration GetEthernetPortConfigurationClone()
        {
            var cloneInstance = GetCloneForWrapper<IEthernetPortConfiguration>(InterfaceLoader.EthernetPortConfigurationInstance);
            return (cloneInstance ?? InterfaceLoader.EthernetPortConfigurationInstance);
        }

        /// <summary>
        /// Used by most of the getters and by LoadNetworkConfiguration. The setters bypass it and
        /// write to InterfaceLoader.NetworkConfigurationInstance directly.
        /// </summary>
        private INetworkConfiguration GetNetworkConfigurationClone()
        {
            var cloneInstance = GetCloneForWrapper<INetworkConfiguration>(InterfaceLoader.NetworkConfigurationInstance);
            return (cloneInstance ?? InterfaceLoader.NetworkConfigurationInstance);
        }

        /// <summary>
        /// Supplies the IPv6 address and neighbour state getters, with the same clone-or-live
        /// fallback.
        /// </summary>
        private INetworkStatistic GetNetworkStatisticClone()
        {
            var cloneInstance = GetCloneForWrapper<INetworkStatistic>(InterfaceLoader.NetworkStatisticInstance);
            return (cloneInstance ?? InterfaceLoader.NetworkStatisticInstance);
        }

        /// <summary>
        /// Unlike the other four getters, this one returns the live simplified test configuration
        /// directly, with no clone lookup.
        /// </summary>
        private ISimplifiedTestConfiguration GetSimplifiedTestConfigurationClone()
        {
            return InterfaceLoader.SimplifiedTestConfigurationInstance;
        }

        #endregion
        
        #region event handling

        /// <summary>
        /// Initializes instrument connection
        /// </summary>
        protected override void OnInitialize()
        {
            // Base initialization runs first. Each editable element is then registered with the
            // setter that writes its value to a live wrapper.
            base.OnInitialize();
            // A registered setter receives ISetterArgs and casts it to SetterArgs of one value
            // type. An element must therefore be paired with a setter of matching type, or the
            // cast throws InvalidCastException.
            RegisterModelElement(m_interfaceIdStatus, SetInterfaceIdStatus);
            RegisterModelElement(m_autoNegotiationStatus, SetAutoNegotiationStatus);
            RegisterModelElement(m_port1Type, SetSelectedPortType);
            RegisterModelElement(m_portId, SetSelectedPortId);
            RegisterModelElement(m_clockMode, SetSelectedClockMode);
            RegisterModelElement(m_duplex, SetSelectedDuplex);
            RegisterModelElement(m_flowControl, SetSelectedFlowControl);
            RegisterModelElement(m_localClock, SetSelectedLocalClock);
            RegisterModelElement(m_speed, SetSelectedSpeed);
            RegisterModelElement(m_dhcpStatus, SetDhcpStatus);
            RegisterModelElement(m_IpAddress, SetIpAddress);
            RegisterModelElement(m_subnetMask, SetSubnetMask);
            RegisterModelElement(m_gatewayAddress, SetGatewayAddress);
            RegisterModelElement(m_gatewayStatus, SetGatewayStatus);
            RegisterModelElement(m_macAddress, SetMacAddress);
            RegisterModelElement(m_vlanStatus, SetVlanStatus);
            RegisterModelElement(m_stackedVlan, SetStackedVlan);
            RegisterModelElement(m_vlan1Id, SetVlan1Id);
            RegisterModelElement(m_vlan2Id, SetVlan2Id);
            RegisterModelElement(m_vlan3Id, SetVlan3Id);
            RegisterModelElement(m_vlan1Priority, SetVlan1Priority);
            RegisterModelElement(m_vlan2Priority, SetVlan2Priority);
            RegisterModelElement(m_vlan3Priority, SetVlan3Priority);
            RegisterModelElement(m_vlan1Type, SetVlan1Type);
            RegisterModelElement(m_vlan2Type, SetVlan2Type);
            RegisterModelElement(m_vlan3Type, SetVlan3Type);
            RegisterModelElement(m_vlan1EligibleBitStatus, SetVlan1EligibleBit);
            RegisterModelElement(m_vlan2EligibleBitStatus, SetVlan2EligibleBit);
            RegisterModelElement(m_vlan3EligibleBitStatus, SetVlan3EligibleBit);
            RegisterModelElement(m_IpVersion, SetSelectedIpVersion);
            RegisterModelElement(m_linkLocalMode, SetSelectedLinkLocalMode);
            RegisterModelElement(m_globalMode, SetSelectedGlobalMode);
            RegisterModelElement(m_IpV6LinkAddress, SetIpV6LinkAddress);
            RegisterModelElement(m_IpV6GlobalAddress, SetIpV6GlobalAddress);
            RegisterModelElement(m_IpV6PrefixMask, SetIpV6PrefixMask);
            RegisterModelElement(m_ipv6DefaultGatewayAddress, SetIpV6DefaultGatewayAddress);
            RegisterModelElement(m_defaultGatewayAddressMode, SetDefaultGatewayAddressMode);

            // Getter wiring: DisplayStateCallback asks the wrapper for a member's state, and
            // ValueGetterCallback or SelectedValueGetterCallback returns the current value.
            m_interfaceIdStatus.DisplayStateCallback = GetInterfaceIdStatusDisplayState;
            m_interfaceIdStatus.ValueGetterCallback = GetInterfaceIdStatus;

            m_autoNegotiationStatus.DisplayStateCallback = GetAutoNegotiationStatusDisplayState;
            m_autoNegotiationStatus.ValueGetterCallback = GetAutoNegotiationStatus;

            m_dhcpStatus.DisplayStateCallback = GetDhcpStatusDisplayState;
            m_dhcpStatus.ValueGetterCallback = GetDhcpStatus;

            m_vlanStatus.DisplayStateCallback = GetVlanStatusDisplayState;
            m_vlanStatus.ValueGetterCallback = GetVlanStatus;

            m_gatewayStatus.DisplayStateCallback = GetGatewayStatusDisplayState;
            m_gatewayStatus.ValueGetterCallback = GetGatewayStatus;

            m_vlan1EligibleBitStatus.DisplayStateCallback = GetVlan1EligibleBitStatusDisplayState;
            m_vlan1EligibleBitStatus.ValueGetterCallback = GetVlan1EligibleBitStatus;

            m_vlan2EligibleBitStatus.DisplayStateCallback = GetVlan2EligibleBitStatusDisplayState;
            m_vlan2EligibleBitStatus.ValueGetterCallback = GetVlan2EligibleBitStatus;

            m_vlan3EligibleBitStatus.DisplayStateCallback = GetVlan3EligibleBitStatusDisplayState;
            m_vlan3EligibleBitStatus.ValueGetterCallback = GetVlan3EligibleBitStatus;

            // The DHCP server and lease elements receive only getters. None of them appears in the
            // setter registrations above.
            m_dhcpServerAddress.DisplayStateCallback = GetDhcpServerAddressDisplayState;
            m_dhcpServerAddress.ValueGetterCallback = GetDhcpServerAddress;

            m_dhcpLeaseObtained.DisplayStateCallback = GetDhcpLeaseObtainedDisplayState;
            m_dhcpLeaseObtained.ValueGetterCallback = GetDhcpLeaseObtained;

            m_dhcpLeaseExpires.DisplayStateCallback = GetDhcpLeaseExpireDisplayState;
            m_dhcpLeaseExpires.ValueGetterCallback = GetDhcpLeaseExpire;

            // Range elements also get MinGetterCallback and MaxGetterCallback. These ask the
            // wrapper for the member's bounds using the same key as the display state.
            m_vlan1Id.DisplayStateCallback = GetVlan1IdDisplayState;
            m_vlan1Id.MaxGetterCallback = GetVlan1IdMax;
            m_vlan1Id.MinGetterCallback = GetVlan1IdMin;
            m_vlan1Id.ValueGetterCallback = GetVlan1Id;

            m_vlan2Id.DisplayStateCallback = GetVlan2IdDisplayState;
            m_vlan2Id.MaxGetterCallback = GetVlan2IdMax;
            m_vlan2Id.MinGetterCallback = GetVlan2IdMin;
            m_vlan2Id.ValueGetterCallback = GetVlan2Id;

            m_vlan3Id.DisplayStateCallback = GetVlan3IdDisplayState;
            m_vlan3Id.MaxGetterCallback = GetVlan3IdMax;
            m_vlan3Id.MinGetterCallback = GetVlan3IdMin;
            m_vlan3Id.ValueGetterCallback = GetVlan3Id;

            m_IpAddress.DisplayStateCallback = GetIpAddressDisplayState;
            m_IpAddress.MaxGetterCallback = GetIpAddressMax;
            m_IpAddress.MinGetterCallback = GetIpAddressMin;
            m_IpAddress.ValueGetterCallback = GetIpAddress;

            m_subnetMask.DisplayStateCallback = GetSubnetMaskDisplayState;
            m_subnetMask.MaxGetterCallback = GetSubnetMaskMax;
            m_subnetMask.MinGetterCallback = GetSubnetMaskMin;
            m_subnetMask.ValueGetterCallback = GetSubnetMask;

            m_gatewayAddress.DisplayStateCallback = GetGatewayAddressDisplayState;
            m_gatewayAddress.MaxGetterCallback = GetGatewayAddressMax;
            m_gatewayAddress.MinGetterCallback = GetGatewayAddressMin;
            m_gatewayAddress.ValueGetterCallback = GetGatewayAddress;

            m_macAddress.DisplayStateCallback = GetMacAddressDisplayState;
            m_macAddress.MaxGetterCallback = GetMacAddressMax;
            m_macAddress.MinGetterCallback = GetMacAddressMin;
            m_macAddress.ValueGetterCallback = GetMacAddress;

            // The port type element's selection is the interface type of port (EPortId)0.
            m_port1Type.DisplayStateCallback = GetPort1TypeDisplayState;
            m_port1Type.SelectedValueGetterCallback = GetInterfacetypeSelectedValue;

            m_portId.DisplayStateCallback = GetPortIdDisplayState;
            m_portId.SelectedValueGetterCallback = GetPortIdSelectedValue;

            m_clockMode.DisplayStateCallback = GetClockModeDisplayState;
            m_clockMode.SelectedValueGetterCallback = GetClockModeSelectedValue;

            m_duplex.DisplayStateCallback = GetDuplexDisplayState;
            m_duplex.SelectedValueGetterCallback = GetDuplexSelectedValue;

            m_flowControl.DisplayStateCallback = GetFlowControlDisplayState;
            m_flowControl.SelectedValueGetterCallback = GetFlowControlSelectedValue;

            m_localClock.DisplayStateCallback = GetLocalClockDisplayState;
            m_localClock.SelectedValueGetterCallback = GetLocalClockSelectedValue;

            m_speed.DisplayStateCallback = GetSpeedDisplayState;
            m_speed.SelectedValueGetterCallback = GetSpeedSelectedValue;

            // m_autoSpeed is given only a selection getter and no display-state callback.
            m_autoSpeed.SelectedValueGetterCallback = GetAutoSpeedSelectedValue;

            m_stackedVlan.DisplayStateCallback = GetStackedVlanDisplayState;
            m_stackedVlan.SelectedValueGetterCallback = GetStackedVlanSelectedValue;

            m_vlan1Priority.DisplayStateCallback = GetVlan1PriorityDisplayState;
            m_vlan1Priority.SelectedValueGetterCallback = GetVlan1PrioritySelectedValue;

            m_vlan2Priority.DisplayStateCallback = GetVlan2PriorityDisplayState;
            m_vlan2Priority.SelectedValueGetterCallback = GetVlan2PrioritySelectedValue;

            m_vlan3Priority.DisplayStateCallback = GetVlan3PriorityDisplayState;
            m_vlan3Priority.SelectedValueGetterCallback = GetVlan3PrioritySelectedValue;

            m_vlan1Type.DisplayStateCallback = GetVlan1TypeDisplayState;
            m_vlan1Type.SelectedValueGetterCallback = GetVlan1TypeSelectedValue;

            m_vlan2Type.DisplayStateCallback = GetVlan2TypeDisplayState;
            m_vlan2Type.SelectedValueGetterCallback = GetVlan2TypeSelectedValue;

            m_vlan3Type.DisplayStateCallback = GetVlan3TypeDisplayState;
            m_vlan3Type.SelectedValueGetterCallback = GetVlan3TypeSelectedValue;

            m_IpVersion.DisplayStateCallback = GetIpVersionDisplayState;
            m_IpVersion.SelectedValueGetterCallback = GetIpVersionSelectedValue;

            m_linkLocalMode.DisplayStateCallback = GetLinkLocalDisplayState;
            m_linkLocalMode.SelectedValueGetterCallback = GetLinkLocalSelectedValue;

            m_globalMode.DisplayStateCallback = GetGlobalModeDisplayState;
            m_globalMode.SelectedValueGetterCallback = GetGlobalModeSelectedValue;

            m_IpV6LinkAddress.DisplayStateCallback = GetIpV6LinkAddressDisplayState;
            m_IpV6LinkAddress.MaxGetterCallback = GetIpV6LinkAddressMax;
            m_IpV6LinkAddress.MinGetterCallback = GetIpV6LinkAddressMin;
            m_IpV6LinkAddress.ValueGetterCallback = GetIpV6LinkAddress;

            m_IpV6GlobalAddress.DisplayStateCallback = GetIpV6GlobalAddressDisplayState;
            m_IpV6GlobalAddress.MaxGetterCallback = GetIpV6GlobalAddressMax;
            m_IpV6GlobalAddress.MinGetterCallback = GetIpV6GlobalAddressMin;
            m_IpV6GlobalAddress.ValueGetterCallback = GetIpV6GlobalAddress;

            m_IpV6PrefixMask.DisplayStateCallback = GetIpV6PrefixMaskDisplayState;
            m_IpV6PrefixMask.MaxGetterCallback = GetIpV6PrefixMaskMax;
            m_IpV6PrefixMask.MinGetterCallback = GetIpV6PrefixMaskMin;
            m_IpV6PrefixMask.ValueGetterCallback = GetIpV6PrefixMask;

            m_ipv6DefaultGatewayAddress.DisplayStateCallback = GetIpV6DefaultGatewayDisplayState;
            m_ipv6DefaultGatewayAddress.MaxGetterCallback = GetIpV6DefaultGatewayMax;
            m_ipv6DefaultGatewayAddress.MinGetterCallback = GetIpV6DefaultGatewayMin;
            m_ipv6DefaultGatewayAddress.ValueGetterCallback = GetIpV6DefaultGateway;

            m_defaultGatewayAddressMode.DisplayStateCallback = GetDefaultAddressModeDisplayState;
            m_defaultGatewayAddressMode.SelectedValueGetterCallback = GetDefaultAddressModeSelectedValue;

            // The remaining status elements read the statistic wrappers or the simplified test
            // configuration, and they receive getters only.
            m_IpV6LinkAddressStatus.DisplayStateCallback = GetLinkAddressStatusDisplayState;
            m_IpV6LinkAddressStatus.ValueGetterCallback = GetLinkAddressStatusValue;

            m_IpV6GlobalAddressStatus.DisplayStateCallback = GetGlobalAddressStatusDisplayState;
            m_IpV6GlobalAddressStatus.ValueGetterCallback = GetGlobalAddressStatusValue;

            m_IpV6DefaultGatewayStatus.DisplayStateCallback = GetDefaultGatewayStatusDisplayState;
            m_IpV6DefaultGatewayStatus.ValueGetterCallback = GetDefaultGatewayStatusValue;

            m_autoSpeedStatus.DisplayStateCallback = GetAutoSpeedStatusDisplayState;
            m_autoSpeedStatus.ValueGetterCallback = GetAutoSpeedStatusValue;

            m_flowControlStatus.DisplayStateCallback = GetFlowControlStatusDisplayState;
            m_flowControlStatus.ValueGetterCallback = GetFlowControlStatusValue;

            m_autoDuplexStatus.DisplayStateCallback = GetDuplexStatusDisplayState;
            m_autoDuplexStatus.ValueGetterCallback = GetDuplexStatusValue;

            m_negotiationStatus.DisplayStateCallback = GetNegotiationStatusDisplayState;
            m_negotiationStatus.ValueGetterCallback = GetNegotiationStatusValue;

            m_applicationType.DisplayStateCallback = GetApplicationTypeDisplayState;
            m_applicationType.ValueGetterCallback = GetApplicationTypeValue;
           
        }

        /// <summary>
        /// Connection to the instrument is established
        /// </summary>
        protected override void OnConnect()
        {
            // Runs on each connection. It clears the test number back to TestNumber1 and then
            // registers the wrappers.
            base.OnConnect();

            // Reset current test number
            m_currentTestNumber = FilterTestNumber.TestNumber1;

            // The statistic wrappers are registered without a load callback because they back no
            // choice lists. Each configuration wrapper passes the method that fills its lists.
            RegisterWrapperInstance(InterfaceLoader.EthernetPortStatisticInstance);
            RegisterWrapperInstance(InterfaceLoader.NetworkConfigurationInstance, LoadNetworkConfiguration);
            // Registered ahead of the Ethernet port configuration. Its loader reads PortId to pick
            // the interface types to offer.
            RegisterWrapperInstance(InterfaceLoader.SimplifiedTestConfigurationInstance, LoadSimplifiedTestConfiguration);
            RegisterWrapperInstance(InterfaceLoader.EthernetPortConfigurationInstance, LoadEthernetPortConfiguration);
            RegisterWrapperInstance(InterfaceLoader.NetworkStatisticInstance);
        }

        /// <summary>
        /// Remote callback processing for the model.
        /// Overriden to reconnect when test number changes.
        /// </summary>
        /// <remarks>
        /// Called on non-GUI Thread
        /// </remarks>
        protected override void OnRequest()
        {
            // The test number for this request is fixed to TestNumber1 and compared with the
            // number stored at the last connect or change.
            FilterTestNumber filterTestNumber = FilterTestNumber.TestNumber1;
            // check filter test number.
            if (filterTestNumber != m_currentTestNumber)
            {
                // The new number is stored before reconnecting, so a later request carrying the
                // same number does not reconnect again.
                m_currentTestNumber = filterTestNumber;
                // Filter test number has changed
                Disconnect();
                // Disconnect then Connect on the same Instrument object drops and rebuilds this
                // page's connection.
                Connect(Instrument);
            }

            // Base request processing runs after any reconnect, so it works against the rebuilt
            // connection.
            base.OnRequest();
        }

        /// <summary>
        /// Raises the model changed event on the invokable, or directly when there is none.
        /// </summary>
        protected override void RaiseModelChanged()
        {
            // With an invokable, OnModelChanged is dispatched through
            // UISafeEvents.SendBlockingSafeEvents on that invokable. Without one, the handler runs
            // on the calling thread, which OnRequest's remarks say may be a non-GUI thread.
            if (Invokable != null)
            {
                UISafeEvents.SendBlockingSafeEvents(
                    Invokable, new UISafeEvents.ModelChangedEventHandler(OnModelChanged), EventArgs.Empty);
            }
            else
            {
                OnModelChanged(EventArgs.Empty);
            }
        }

        #endregion

        #region display state getter methods

        /// <summary>
        /// Each display-state getter asks a wrapper for a member's state by string key and casts
        /// the result to DisplayState. The compiler does not check the key, so it must match what
        /// the wrapper expects.
        /// </summary>
        private DisplayState GetInterfaceIdStatusDisplayState()
        {
            // The coupling flag between the global and link-local IPv6 addresses drives the
            // interface ID element.
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Ipv6GlobalToLocalAddressCoupledStatus"));
        }

        private bool GetInterfaceIdStatus()
        {
            return GetNetworkConfigurationClone().Ipv6GlobalToLocalAddressCoupledStatus;
        }

        /// <summary>
        /// The configured auto-negotiation flag is read from the port configuration, not from the
        /// statistic wrapper.
        /// </summary>
        private DisplayState GetAutoNegotiationStatusDisplayState()
        {
            return (DisplayState)(GetEthernetPortConfigurationClone().GetMemberState("AutoNegotiationStatus"));
        }

        private bool GetAutoNegotiationStatus()
        {
            return GetEthernetPortConfigurationClone().AutoNegotiationStatus;
        }

        private DisplayState GetDhcpStatusDisplayState()
        {
            // The DHCP flag's state key and property share the DHCPStatus name.
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("DHCPStatus"));
        }

        private bool GetDhcpStatus()
        {
            return GetNetworkConfigurationClone().DHCPStatus;
        }

        private DisplayState GetVlanStatusDisplayState()
        {
            // The VLAN on/off flag is read from the network configuration's VlanStatus.
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("VlanStatus"));
        }

        private bool GetVlanStatus()
        {
            return GetNetworkConfigurationClone().VlanStatus;
        }

        private DisplayState GetGatewayStatusDisplayState()
        {
            // The gateway flag uses the GatewayStatus key and property.
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("GatewayStatus"));
        }

        private bool GetGatewayStatus()
        {
            return GetNetworkConfigurationClone().GatewayStatus;
        }

        /// <summary>
        /// VLAN 1's eligible bit uses the unnumbered VlanEligibleBit key and property. VLAN 2 and 3
        /// use numbered ones.
        /// </summary>
        private DisplayState GetVlan1EligibleBitStatusDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("VlanEligibleBit"));
        }

        private bool GetVlan1EligibleBitStatus()
        {
            return GetNetworkConfigurationClone().VlanEligibleBit;
        }

        private DisplayState GetVlan2EligibleBitStatusDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Vlan2EligibleBit"));
        }

        private bool GetVlan2EligibleBitStatus()
        {
            return GetNetworkConfigurationClone().Vlan2EligibleBit;
        }

        private DisplayState GetVlan3EligibleBitStatusDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Vlan3EligibleBit"));
        }

        private bool GetVlan3EligibleBitStatus()
        {
            return GetNetworkConfigurationClone().Vlan3EligibleBit;
        }

        /// <summary>
        /// The state key DHCPServerIP differs from the property DHCPServerIpAddress read below.
        /// Both are kept as written.
        /// </summary>
        private DisplayState GetDhcpServerAddressDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("DHCPServerIP"));
        }

        private string GetDhcpServerAddress()
        {
            return GetNetworkConfigurationClone().DHCPServerIpAddress;
        }

        /// <summary>
        /// Lease state keys are DHCPLeaseStart and DHCPLeaseEnd, while the values come from
        /// LeaseTimeStart and LeaseTimeEnd.
        /// </summary>
        private DisplayState GetDhcpLeaseObtainedDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("DHCPLeaseStart"));
        }

        private DateTime GetDhcpLeaseObtained()
        {
            // LeaseTimeStart is cast explicitly to DateTime to match the DateTimeModelElement's
            // value type.
            return (DateTime)GetNetworkConfigurationClone().LeaseTimeStart;
        }

        private DisplayState GetDhcpLeaseExpireDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("DHCPLeaseEnd"));
        }

        private DateTime GetDhcpLeaseExpire()
        {
            return (DateTime)GetNetworkConfigurationClone().LeaseTimeEnd;
        }

        /// <summary>
        /// VLAN ID bounds are cast to int from GetMemberMaxValue and GetMemberMinValue for the
        /// VlanId key, the same key used for the display state.
        /// </summary>
        private int GetVlan1IdMax()
        {
            return (int)GetNetworkConfigurationClone().GetMemberMaxValue("VlanId");
        }

        private int GetVlan1IdMin()
        {
            return (int)GetNetworkConfigurationClone().GetMemberMinValue("VlanId");
        }

        private DisplayState GetVlan1IdDisplayState()
        {
            DisplayState state = (DisplayState)(GetNetworkConfigurationClone().GetMemberState("VlanId"));
            return state;
        }

        private int GetVlan1Id()
        {
            return GetNetworkConfigurationClone().VlanId;
        }

        /// <summary>
        /// VLAN 2 bounds, state and value all use the Vlan2Id key and property. VLAN 3 repeats the
        /// pattern with Vlan3Id.
        /// </summary>
        private int GetVlan2IdMax()
        {
            return (int)GetNetworkConfigurationClone().GetMemberMaxValue("Vlan2Id");
        }

        private int GetVlan2IdMin()
        {
            return (int)GetNetworkConfigurationClone().GetMemberMinValue("Vlan2Id");
        }

        private DisplayState GetVlan2IdDisplayState()
        {
            DisplayState state = (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Vlan2Id"));
            return state;
        }

        private int GetVlan2Id()
        {
            return GetNetworkConfigurationClone().Vlan2Id;
        }

        private int GetVlan3IdMax()
        {
            return (int)GetNetworkConfigurationClone().GetMemberMaxValue("Vlan3Id");
        }

        private int GetVlan3IdMin()
        {
            return (int)GetNetworkConfigurationClone().GetMemberMinValue("Vlan3Id");
        }

        private DisplayState GetVlan3IdDisplayState()
        {
            DisplayState state = (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Vlan3Id"));
            return state;
        }

        private int GetVlan3Id()
        {
            return GetNetworkConfigurationClone().Vlan3Id;
        }

        /// <summary>
        /// IPv4 bounds are strings. The cast hands the wrapper's minimum and maximum to the string
        /// range element.
        /// </summary>
        private string GetIpAddressMax()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMaxValue("IpAddress");
        }

        private string GetIpAddressMin()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMinValue("IpAddress");
        }

        private DisplayState GetIpAddressDisplayState()
        {
            DisplayState state = (DisplayState)(GetNetworkConfigurationClone().GetMemberState("IpAddress"));
            return state;
        }

        private string GetIpAddress()
        {
            return GetNetworkConfigurationClone().IpAddress;
        }

        /// <summary>
        /// Subnet mask bounds, state and value share the SubnetMask key and property.
        /// </summary>
        private string GetSubnetMaskMax()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMaxValue("SubnetMask");
        }

        private string GetSubnetMaskMin()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMinValue("SubnetMask");
        }

        private DisplayState GetSubnetMaskDisplayState()
        {
            DisplayState state = (DisplayState)(GetNetworkConfigurationClone().GetMemberState("SubnetMask"));
            return state;
        }

        private string GetSubnetMask()
        {
            return GetNetworkConfigurationClone().SubnetMask;
        }

        /// <summary>
        /// Gateway address bounds, state and value share the GatewayAddress key and property.
        /// </summary>
        private string GetGatewayAddressMax()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMaxValue("GatewayAddress");
        }

        private string GetGatewayAddressMin()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMinValue("GatewayAddress");
        }

        private DisplayState GetGatewayAddressDisplayState()
        {
            DisplayState state = (DisplayState)(GetNetworkConfigurationClone().GetMemberState("GatewayAddress"));
            return state;
        }

        private string GetGatewayAddress()
        {
            return GetNetworkConfigurationClone().GatewayAddress;
        }

        /// <summary>
        /// MAC address bounds, state and value share the MacAddress key and property.
        /// </summary>
        private string GetMacAddressMax()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMaxValue("MacAddress");
        }

        private string GetMacAddressMin()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMinValue("MacAddress");
        }

        private DisplayState GetMacAddressDisplayState()
        {
            DisplayState state = (DisplayState)(GetNetworkConfigurationClone().GetMemberState("MacAddress"));
            return state;
        }

        private string GetMacAddress()
        {
            return GetNetworkConfigurationClone().MacAddress;
        }

        private DisplayState GetPort1TypeDisplayState()
        {
            return (DisplayState)(GetSimplifiedTestConfigurationClone().GetMemberState(string.Format("PortType{0}", 0)));
        }

        private DisplayState GetInterfaceTypeDisplayState()
        {
            return (DisplayState)(GetSimplifiedTestConfigurationClone().GetMemberState(string.Format("InterfaceType{0}", 0)));
        }

        private EPortType GetPort1TypeSelectedValue()
        {
            return GetSimplifiedTestConfigurationClone().GetPortType((EPortId)0);
        }

        private DisplayState GetPortIdDisplayState()
        {
            return (DisplayState)(GetSimplifiedTestConfigurationClone().GetMemberState(string.Format("PortId", 0)));
        }

        /// <summary>
        /// Reads PortId from the live simplified test configuration. The same property chooses the
        /// interface type list in LoadSimplifiedTestConfiguration.
        /// </summary>
        private EPortId GetPortIdSelectedValue()
        {
            return GetSimplifiedTestConfigurationClone().PortId;
        }

        /// <summary>
        /// The selected interface type is always read for port (EPortId)0, whatever PortId is
        /// selected.
        /// </summary>
        private EInterfaceType GetInterfacetypeSelectedValue()
        {
            return GetSimplifiedTestConfigurationClone().GetInterfaceType((EPortId)0);
        }

        /// <summary>
        /// Clock mode state and value come from the live simplified test configuration.
        /// </summary>
        private DisplayState GetClockModeDisplayState()
        {
            return (DisplayState)(GetSimplifiedTestConfigurationClone().GetMemberState("ClockMode"));
        }

        private EClockMode GetClockModeSelectedValue()
        {
            return GetSimplifiedTestConfigurationClone().ClockMode;
        }

        /// <summary>
        /// Duplex state and value come from the port configuration. The reported duplex is read
        /// from the statistic wrapper in GetDuplexStatusValue.
        /// </summary>
        private DisplayState GetDuplexDisplayState()
        {
            return (DisplayState)(GetEthernetPortConfigurationClone().GetMemberState("Duplex"));
        }

        private EDuplex GetDuplexSelectedValue()
        {
            return GetEthernetPortConfigurationClone().Duplex;
        }

        /// <summary>
        /// Configured flow control is read from the port configuration, not from the statistic
        /// wrapper.
        /// </summary>
        private DisplayState GetFlowControlDisplayState()
        {
            return (DisplayState)(GetEthernetPortConfigurationClone().GetMemberState("FlowControl"));
        }

        private EFlowControl GetFlowControlSelectedValue()
        {
            return GetEthernetPortConfigurationClone().FlowControl;
        }

        /// <summary>
        /// Local clock state and value share the LocalClock key and property.
        /// </summary>
        private DisplayState GetLocalClockDisplayState()
        {
            return (DisplayState)(GetEthernetPortConfigurationClone().GetMemberState("LocalClock"));
        }

        private ELocalClock GetLocalClockSelectedValue()
        {
            return GetEthernetPortConfigurationClone().LocalClock;
        }

        /// <summary>
        /// The speed element's state key is Speed2, while its value is the port configuration's
        /// Speed property.
        /// </summary>
        private DisplayState GetSpeedDisplayState()
        {
            return (DisplayState)(GetEthernetPortConfigurationClone().GetMemberState("Speed2"));
        }

         private DisplayState GetAutoSpeedDisplayState()
        {
            return (DisplayState)(GetEthernetPortConfigurationClone().GetMemberState("AutoSpeed"));
        }

        private ESpeed GetSpeedSelectedValue()
        {
            return GetEthernetPortConfigurationClone().Speed;
        }

        /// <summary>
        /// Configured AutoSpeed from the port configuration, as opposed to the reported Speed from
        /// the statistic wrapper.
        /// </summary>
        private ESpeed GetAutoSpeedSelectedValue()
        {
            return GetEthernetPortConfigurationClone().AutoSpeed;
        }

        /// <summary>
        /// The stacked VLAN selection reads CurrentStackedVlan from the network configuration.
        /// </summary>
        private DisplayState GetStackedVlanDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("CurrentStackedVlan"));
        }

        private EStackedVlan GetStackedVlanSelectedValue()
        {
            return GetNetworkConfigurationClone().CurrentStackedVlan;
        }

        private DisplayState GetVlan1PriorityDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("VlanPriority"));
        }

        /// <summary>
        /// The wrapper keeps the VLAN priority as an int. Casting back to VlanPriority yields the
        /// member with that underlying value, and SetVlan1Priority performs the reverse cast, so a
        /// selection round-trips unchanged.
        /// </summary>
        private VlanPriority GetVlan1PrioritySelectedValue()
        {
            return (VlanPriority)GetNetworkConfigurationClone().VlanPriority;
        }

        private DisplayState GetVlan2PriorityDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Vlan2Priority"));
        }

        private VlanPriority GetVlan2PrioritySelectedValue()
        {
            return (VlanPriority)GetNetworkConfigurationClone().Vlan2Priority;
        }

        private DisplayState GetVlan3PriorityDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Vlan3Priority"));
        }

        private VlanPriority GetVlan3PrioritySelectedValue()
        {
            return (VlanPriority)GetNetworkConfigurationClone().Vlan3Priority;
        }

        /// <summary>
        /// VLAN 1's type maps to the unnumbered VlanCurrentType.
        /// </summary>
        private DisplayState GetVlan1TypeDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("VlanCurrentType"));
        }

        private EVlanTypes GetVlan1TypeSelectedValue()
        {
            return GetNetworkConfigurationClone().VlanCurrentType;
        }

        private DisplayState GetVlan2TypeDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Vlan2CurrentType"));
        }

        private EVlanTypes GetVlan2TypeSelectedValue()
        {
            return GetNetworkConfigurationClone().Vlan2CurrentType;
        }

        private DisplayState GetVlan3TypeDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Vlan3CurrentType"));
        }

        private EVlanTypes GetVlan3TypeSelectedValue()
        {
            return GetNetworkConfigurationClone().Vlan3CurrentType;
        }

        /// <summary>
        /// IP version state and value share the IpVersion key and property.
        /// </summary>
        private DisplayState GetIpVersionDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("IpVersion"));
        }

        private EIpVersion GetIpVersionSelectedValue()
        {
            return GetNetworkConfigurationClone().IpVersion;
        }

        /// <summary>
        /// The link-local and global mode getters read Ipv6SourceLinkLocalAddressMode and
        /// Ipv6SourceGlobalAddressMode, the same names as their state keys.
        /// </summary>
        private DisplayState GetLinkLocalDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Ipv6SourceLinkLocalAddressMode"));
        }

        private EIpv6LinkLocalAddressMode GetLinkLocalSelectedValue()
        {
            return GetNetworkConfigurationClone().Ipv6SourceLinkLocalAddressMode;
        }

        private DisplayState GetGlobalModeDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Ipv6SourceGlobalAddressMode"));
        }

        private EIpv6GlobalAddressMode GetGlobalModeSelectedValue()
        {
            return GetNetworkConfigurationClone().Ipv6SourceGlobalAddressMode;
        }

        /// <summary>
        /// The IPv6 address, prefix mask and gateway getters use one key for state, minimum and
        /// maximum, and read the property of that name.
        /// </summary>
        private DisplayState GetIpV6LinkAddressDisplayState()
        {
            DisplayState state = (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Ipv6SourceLinkLocalAddress"));
            return state;
        }

        private string GetIpV6LinkAddress()
        {
            return GetNetworkConfigurationClone().Ipv6SourceLinkLocalAddress;
        }

        private string GetIpV6LinkAddressMax()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMaxValue("Ipv6SourceLinkLocalAddress");
        }

        private string GetIpV6LinkAddressMin()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMinValue("Ipv6SourceLinkLocalAddress");
        }

        private DisplayState GetIpV6GlobalAddressDisplayState()
        {
            DisplayState state = (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Ipv6SourceGlobalAddress"));
            return state;
        }

        private string GetIpV6GlobalAddress()
        {
            return GetNetworkConfigurationClone().Ipv6SourceGlobalAddress;
        }

        private string GetIpV6GlobalAddressMax()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMaxValue("Ipv6SourceGlobalAddress");
        }

        private string GetIpV6GlobalAddressMin()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMinValue("Ipv6SourceGlobalAddress");
        }

        private DisplayState GetIpV6PrefixMaskDisplayState()
        {
            DisplayState state = (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Ipv6SourceGlobalPrefixMask"));
            return state;
        }

        private string GetIpV6PrefixMask()
        {
            return GetNetworkConfigurationClone().Ipv6SourceGlobalPrefixMask;
        }

        private string GetIpV6PrefixMaskMax()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMaxValue("Ipv6SourceGlobalPrefixMask");
        }

        private string GetIpV6PrefixMaskMin()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMinValue("Ipv6SourceGlobalPrefixMask");
        }

        /// <summary>
        /// The IPv6 default gateway state is read from the network configuration. Its neighbour
        /// state comes separately from the statistic wrapper.
        /// </summary>
        private DisplayState GetIpV6DefaultGatewayDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Ipv6DefaultGatewayAddress"));
        }

        private string GetIpV6DefaultGateway()
        {
            return GetNetworkConfigurationClone().Ipv6DefaultGatewayAddress;
        }

        private string GetIpV6DefaultGatewayMax()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMaxValue("Ipv6DefaultGatewayAddress");
        }

        private string GetIpV6DefaultGatewayMin()
        {
            return (string)GetNetworkConfigurationClone().GetMemberMinValue("Ipv6DefaultGatewayAddress");
        }

        /// <summary>
        /// The gateway mode state key and property are both named Ipv6DefaultGatewayAddressMode.
        /// </summary>
        private DisplayState GetDefaultAddressModeDisplayState()
        {
            return (DisplayState)(GetNetworkConfigurationClone().GetMemberState("Ipv6DefaultGatewayAddressMode"));
        }

        private EIpv6DefaultGatewayAddressMode GetDefaultAddressModeSelectedValue()
        {
            return GetNetworkConfigurationClone().Ipv6DefaultGatewayAddressMode;
        }

        /// <summary>
        /// IPv6 address and gateway states come from the network statistic wrapper rather than from
        /// the configuration.
        /// </summary>
        private DisplayState GetLinkAddressStatusDisplayState()
        {
            return (DisplayState)(GetNetworkStatisticClone().GetMemberState("Ipv6SourceLinkLocalAddressState"));
        }

        private EIpv6AddressState GetLinkAddressStatusValue()
        {
            return GetNetworkStatisticClone().Ipv6SourceLinkLocalAddressState;
        }

        private DisplayState GetGlobalAddressStatusDisplayState()
        {
            return (DisplayState)(GetNetworkStatisticClone().GetMemberState("Ipv6SourceGlobalAddressState"));
        }

        private EIpv6AddressState GetGlobalAddressStatusValue()
        {
            return GetNetworkStatisticClone().Ipv6SourceGlobalAddressState;
        }

        private DisplayState GetDefaultGatewayStatusDisplayState()
        {
            return (DisplayState)(GetNetworkStatisticClone().GetMemberState("Ipv6DefaultGatewayAddressState"));
        }

        private EIpv6NeighborState GetDefaultGatewayStatusValue()
        {
            return GetNetworkStatisticClone().Ipv6DefaultGatewayAddressState;
        }

        /// <summary>
        /// Reported link values come from the Ethernet port statistic wrapper. The speed state key
        /// is Speed2 here as well, while the value is the statistic's Speed.
        /// </summary>
        private DisplayState GetAutoSpeedStatusDisplayState()
        {
            return (DisplayState)(GetEthernetPortStatisticClone().GetMemberState("Speed2"));
        }

        private ESpeed GetAutoSpeedStatusValue()
        {
            return GetEthernetPortStatisticClone().Speed;
        }

        private DisplayState GetFlowControlStatusDisplayState()
        {
            return (DisplayState)(GetEthernetPortStatisticClone().GetMemberState("FlowControl"));
        }

        private EFlowControl GetFlowControlStatusValue()
        {
            return GetEthernetPortStatisticClone().FlowControl;
        }

        private DisplayState GetDuplexStatusDisplayState()
        {
            return (DisplayState)(GetEthernetPortStatisticClone().GetMemberState("Duplex"));
        }

        private EDuplex GetDuplexStatusValue()
        {
            return GetEthernetPortStatisticClone().Duplex;
        }

        /// <summary>
        /// The negotiation outcome uses the AutoNegotiationState key and property of the statistic
        /// wrapper.
        /// </summary>
        private DisplayState GetNegotiationStatusDisplayState()
        {
            return (DisplayState)(GetEthernetPortStatisticClone().GetMemberState("AutoNegotiationState"));
        }

        private EAutoNegotiationState GetNegotiationStatusValue()
        {
            return GetEthernetPortStatisticClone().AutoNegotiationState;
        }

        /// <summary>
        /// Application type is read live from the simplified test configuration.
        /// </summary>
        private DisplayState GetApplicationTypeDisplayState()
        {
            return (DisplayState)(GetSimplifiedTestConfigurationClone().GetMemberState("ApplicationType"));
        }

        private EApplicationType GetApplicationTypeValue()
        {
            return GetSimplifiedTestConfigurationClone().ApplicationType;
        }

        #endregion

        #region setter methods

        /// <summary>
        /// Each setter casts the incoming ISetterArgs to the element's typed SetterArgs and writes
        /// Value straight to the live wrapper from InterfaceLoader, not to the clone that the
        /// getters read.
        /// </summary>
        private void SetInterfaceIdStatus(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Ipv6GlobalToLocalAddressCoupledStatus = arg.Value;
        }

        /// <summary>
        /// Writes the auto-negotiation flag to the live Ethernet port configuration.
        /// </summary>
        private void SetAutoNegotiationStatus(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.EthernetPortConfigurationInstance.AutoNegotiationStatus = arg.Value;
        }

        /// <summary>
        /// Writing PortId changes the port on the simplified test configuration. The interface type
        /// list is filled from PortId only when LoadSimplifiedTestConfiguration runs.
        /// </summary>
        private void SetSelectedPortId(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<EPortId>)setterArgs;
            InterfaceLoader.SimplifiedTestConfigurationInstance.PortId = arg.Value;
        }

        /// <summary>
        /// The interface type is written for port (EPortId)0, matching the getter, regardless of
        /// the selected PortId.
        /// </summary>
        private void SetSelectedPortType(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<EInterfaceType>)setterArgs;
            InterfaceLoader.SimplifiedTestConfigurationInstance.SetInterfaceType((EPortId)0, arg.Value);
        }

        /// <summary>
        /// Clock mode goes to the live simplified test configuration.
        /// </summary>
        private void SetSelectedClockMode(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<EClockMode>)setterArgs;
            InterfaceLoader.SimplifiedTestConfigurationInstance.ClockMode = arg.Value;
        }

        /// <summary>
        /// Duplex, flow control, local clock and speed setters all write the live Ethernet port
        /// configuration.
        /// </summary>
        private void SetSelectedDuplex(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<EDuplex>)setterArgs;
            InterfaceLoader.EthernetPortConfigurationInstance.Duplex = arg.Value;
        }

         private void SetSelectedFlowControl(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<EFlowControl>)setterArgs;
            InterfaceLoader.EthernetPortConfigurationInstance.FlowControl = arg.Value;
        }

         private void SetSelectedLocalClock(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<ELocalClock>)setterArgs;
            InterfaceLoader.EthernetPortConfigurationInstance.LocalClock = arg.Value;
        }

        private void SetSelectedSpeed(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<ESpeed>)setterArgs;
            InterfaceLoader.EthernetPortConfigurationInstance.Speed = arg.Value;
        }

        /// <summary>
        /// DHCP and gateway flags are written as bools to the live network configuration.
        /// </summary>
        private void SetDhcpStatus(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.DHCPStatus = arg.Value;
        }

        /// <summary>
        /// The IPv4 address, subnet mask, gateway and MAC setters pass the string to the wrapper
        /// without parsing it here.
        /// </summary>
        private void SetIpAddress(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<string>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.IpAddress = arg.Value;
        }

        private void SetSubnetMask(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<string>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.SubnetMask = arg.Value;
        }

        private void SetGatewayAddress(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<string>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.GatewayAddress = arg.Value;
        }

        private void SetGatewayStatus(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.GatewayStatus = arg.Value;
        }

        private void SetMacAddress(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<string>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.MacAddress = arg.Value;
        }

        private void SetVlanStatus(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.VlanStatus = arg.Value;
        }

        /// <summary>
        /// Writes the stacked VLAN selection to CurrentStackedVlan.
        /// </summary>
        private void SetStackedVlan(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<EStackedVlan>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.CurrentStackedVlan = arg.Value;
        }

        /// <summary>
        /// VLAN IDs arrive as int because m_vlan1Id is an Int32ModelElement, even though the public
        /// property exposes it as a string range.
        /// </summary>
        private void SetVlan1Id(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<int>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.VlanId = arg.Value;
        }

        private void SetVlan2Id(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<int>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Vlan2Id = arg.Value;
        }

        private void SetVlan3Id(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<int>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Vlan3Id = arg.Value;
        }

        /// <summary>
        /// The enum is cast to int because the wrapper stores the priority as an int.
        /// GetVlan1PrioritySelectedValue performs the reverse cast.
        /// </summary>
        private void SetVlan1Priority(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<VlanPriority>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.VlanPriority = (int)arg.Value;
        }

        private void SetVlan2Priority(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<VlanPriority>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Vlan2Priority = (int)arg.Value;
        }

        private void SetVlan3Priority(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<VlanPriority>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Vlan3Priority = (int)arg.Value;
        }

        /// <summary>
        /// VLAN 1's type is written to VlanCurrentType, and VLAN 2 and 3 to their numbered members.
        /// </summary>
        private void SetVlan1Type(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<EVlanTypes>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.VlanCurrentType = arg.Value;
        }

        private void SetVlan2Type(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<EVlanTypes>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Vlan2CurrentType = arg.Value;
        }

        private void SetVlan3Type(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<EVlanTypes>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Vlan3CurrentType = arg.Value;
        }

        /// <summary>
        /// The eligible bit setters follow the same numbering split: VLAN 1 writes VlanEligibleBit,
        /// and VLAN 2 and 3 write their numbered members.
        /// </summary>
        private void SetVlan1EligibleBit(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.VlanEligibleBit = arg.Value;
        }

        private void SetVlan2EligibleBit(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Vlan2EligibleBit = arg.Value;
        }

        private void SetVlan3EligibleBit(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Vlan3EligibleBit = arg.Value;
        }

        /// <summary>
        /// The IP version goes to the network configuration, like every IPv6 setting below.
        /// </summary>
        private void SetSelectedIpVersion(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<EIpVersion>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.IpVersion = arg.Value;
        }

        /// <summary>
        /// The link-local and global address modes are written to separate members.
        /// </summary>
        private void SetSelectedLinkLocalMode(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<EIpv6LinkLocalAddressMode>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Ipv6SourceLinkLocalAddressMode = arg.Value;
        }

        private void SetSelectedGlobalMode(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<EIpv6GlobalAddressMode>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Ipv6SourceGlobalAddressMode = arg.Value;
        }

        /// <summary>
        /// The IPv6 address and prefix mask setters pass strings through unchanged.
        /// </summary>
        private void SetIpV6LinkAddress(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<string>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Ipv6SourceLinkLocalAddress = arg.Value;
        }

        private void SetIpV6GlobalAddress(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<string>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Ipv6SourceGlobalAddress = arg.Value;
        }

        private void SetIpV6PrefixMask(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<string>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Ipv6SourceGlobalPrefixMask = arg.Value;
        }

        /// <summary>
        /// The IPv6 default gateway address and its mode are separate members, each written on its
        /// own.
        /// </summary>
        private void SetIpV6DefaultGatewayAddress(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<string>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Ipv6DefaultGatewayAddress = arg.Value;
        }

        private void SetDefaultGatewayAddressMode(ISetterArgs setterArgs)
        {
            var arg = (SetterArgs<EIpv6DefaultGatewayAddressMode>)setterArgs;
            InterfaceLoader.NetworkConfigurationInstance.Ipv6DefaultGatewayAddressMode = arg.Value;
        }

        #endregion
    }
}
